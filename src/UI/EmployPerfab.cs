/*
 * A hire card bound to a UIEmploy. Init and UpdateUI(data) store the data and fill the labels,
 * then UpdateUI(bool) reapplies the selection mask. SetEmployText sets the tip from a language
 * text. The alias properties read Employ, so they need data to have been set.
 */
using UnityEngine;

namespace UI
{
    // A card of the hire list: the hired hero, its owner and whether it is picked.
    public class EmployPerfab : MonoBehaviour
    {
        public enum EmployText { NONE, HERO_IS_MAN, CAN_NOT_EMPLOY }

        public UIEmploy Employ;
        public UILabel nameLabel;
        public UILabel levelLabel;
        public UILabel tipLabel;
        public GameObject selectMask;
        public int currentid;
        public bool isSelected;
        public EmployText employText;
        /// <summary>
        /// ࡃ and fok read Employ.HeroId and Employ.ObjId, the same values as Id and FriendObject.
        /// </summary>
        public int ࡃ { get { return Employ.HeroId; } }
        public long fok { get { return Employ.ObjId; } }

        public UIEmploy m_curEmployData { get { return Employ; } set { Employ = value; } }
        public UIEmploy m_employ { get { return Employ; } }
        public UIEmploy Info { get { return Employ; } }
        public int Id { get { return Employ.HeroId; } }
        public long FriendObject { get { return Employ.ObjId; } }

        public void Init(UIEmploy data)
        {
            Employ = data;
            UpdateUI(data);
        }

        public void UpdateUI(UIEmploy data)
        {
            Employ = data;
            if (nameLabel != null)
                nameLabel.text = data.mName;
            if (levelLabel != null)
                levelLabel.text = data.mLevel.ToString();
            // Reapplies the current isSelected, so new data keeps the card's selection state.
            UpdateUI(isSelected);
        }

        public void UpdateUI(bool selected)
        {
            isSelected = selected;
            if (selectMask != null)
                selectMask.SetActive(selected);
        }

        public void SetEmployText(EmployText text)
        {
            employText = text;
            if (tipLabel != null)
                tipLabel.text = text == EmployText.NONE ? string.Empty : LanguageTools.GetText(text == EmployText.HERO_IS_MAN ? 4629 : 4626);
        }
    }
}
