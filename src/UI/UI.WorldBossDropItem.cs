/*
 * Shows an item description while the attached object is pressed: Init stores the item id, a press
 * opens the description popup 40 units above the object, and release hides it.
 */
using UnityEngine;

namespace UI
{
    public class WorldBossDropItem : MonoBehaviour
    {

        private int itemId;

        public void Init(int a_itemId)
        {
            itemId = a_itemId;
        }

        void OnPress(bool a_state)
        {
            if (a_state)
            {
                DescManager.defultDesc.CallItemDesc(gameObject.transform, new Vector3(0, 40, 0), UIEquipment.GetEquipById(itemId));
            }
            else
            {
                DescManager.defultDesc.HideDesc();
            }
        }
    }
}
