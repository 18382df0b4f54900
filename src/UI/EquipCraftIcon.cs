/*
 * Shows an equipment's icon, border and count. Awake wires the button so that clicks are forwarded
 * to whatever OnButtonClick holds.
 */
using UnityEngine;

namespace UI
{
    public class EquipCraftIcon : MonoBehaviour
    {
        public UISprite icon;
        public UISprite border;
        public UILabel numLabel;
        public GameObject button;
        public UIEventListener.VoidDelegate OnButtonClick;
        private int equipId;

        void Awake()
        {
            // OnButtonClick is read when the click happens, so it can be set or replaced after
            // Awake; a null delegate ignores the click.
            UIEventListener.Get(button).onClick = go =>
            {
                if (OnButtonClick != null)
                {
                    OnButtonClick(go);
                }
            };
        }

        public void Init(UIEquipment equipment, bool clickable, bool showNum)
        {
            equipId = equipment.EquipId;
            icon.spriteName = equipment.Icon;
            border.spriteName = equipment.QualityIconName;
            // NGUI clicks need the collider, so disabling it makes the icon unclickable.
            button.GetComponent<Collider>().enabled = clickable;
            numLabel.gameObject.SetActive(showNum);
            // The count is written even when the label is hidden, so it is already correct if the
            // label is shown later.
            numLabel.text = equipment.Count.ToString();
        }

        public void Init(UIEquipment equipment, bool clickable, bool showNum, int have, int need)
        {
            Init(equipment, clickable, showNum);
            // Overwrites the count with have/need, for example "3/10".
            numLabel.text = have + "/" + need;
        }

        public void HideNum()
        {
            numLabel.gameObject.SetActive(false);
        }

        public int GetEquipId()
        {
            return equipId;
        }
    }
}
