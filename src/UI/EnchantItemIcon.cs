/*
 * Shows one item with a "chosen/owned" counter. Item clicks raise the chosen count and remove
 * clicks lower it, never below zero. Init resets the count.
 */
using UnityEngine;

namespace UI
{
    public class EnchantItemIcon : MonoBehaviour
    {
        public UISprite icon;
        public UISprite border;
        public UILabel countLabel;
        public GameObject removeButton;
        public int goodsId;
        public int kbq { get { return goodsId; } }
        /// <summary>
        /// Kept by this icon only and reset to 0 by Init.
        /// </summary>
        private int chosen;

        public void Init(int id)
        {
            goodsId = id;
            chosen = 0;
            UIEquipment equipment = UIEquipment.GetEquipById(id);
            icon.spriteName = equipment.Icon;
            border.spriteName = equipment.QualityIconName;
            Refresh();
        }

        public void Refresh()
        {
            // For example, 2 chosen of an item with Count 5 shows "2/5".
            countLabel.text = chosen + "/" + UIEquipment.GetEquipById(goodsId).Count;
            // The remove button shows only while at least one item is chosen.
            removeButton.SetActive(chosen > 0);
        }

        public void OnItemClick(GameObject go)
        {
            chosen++;
            Refresh();
        }

        public void OnRemoveClick(GameObject go)
        {
            if (chosen > 0)
            {
                chosen--;
            }
            Refresh();
        }
    }
}
