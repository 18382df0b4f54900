/*
 * Holds the crafting window's top bar, craft view and chosen equipment, all set up from one list
 * of ids.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI
{
    public class EquipCraftWindow : MonoBehaviour
    {
        public EquipCraftTopBar topBar;
        public EquipCraftView equipCraftView;
        public UIEquipment equipment;

        public List<int> GetCurrentTopBarIdList()
        {
            return topBar.TabList;
        }

        public void Init(List<int> titleTopBarList)
        {
            topBar.Init(titleTopBarList);
            // The list must not be empty: the last id goes to the craft view and the first id
            // picks the equipment.
            equipCraftView.Init(titleTopBarList[titleTopBarList.Count - 1]);
            equipment = UIEquipment.GetEquipById(titleTopBarList[0]);
        }
    }
}
