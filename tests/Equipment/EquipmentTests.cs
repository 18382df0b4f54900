/*
 * Checks that the crafting top bar keeps the tab ids it is given and lays one arrow between
 * neighbouring tabs, with none when the list is empty.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Equipment
{
    public class EquipmentTests
    {
        static EquipCraftTopBar NewTopBar(string name)
        {
            // A fresh equipment table holding goods 11 to 13, so each tab id the bar receives has
            // an item behind it.
            StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
            foreach (int id in new[] { 11, 12, 13 })
            {
                StaticData.equipments.Add(id, new UIEquipment(new DictGoods { GoodsId = id, GTId = (int)EquipmentType.EQUIPMENT, GQId = 2, ResourceName = "icon" + id }));
            }
            GameObject page = (GameObject)Resources.Load("UI/" + name);
            return page.GetComponent<EquipCraftTopBar>();
        }

        [Fact]
        public void CraftTabs_OneArrowBetweenEachTabAndNoneWithoutTabs()
        {
            EquipCraftTopBar bar = NewTopBar("CraftBar");
            bar.Init(new List<int> { 11, 12, 13 });
            // A frame runs before counting, so the arrows built or destroyed by Init are in place:
            // three tabs give two arrows.
            PlayerLoop.RunFrame();
            Assert.Equal(new List<int> { 11, 12, 13 }, bar.TabList);
            Assert.Equal(2, bar.ArrowGrid.transform.childCount);
            bar.Init(new List<int>());
            PlayerLoop.RunFrame();
            Assert.Empty(bar.TabList);
            Assert.Equal(0, bar.ArrowGrid.transform.childCount);
        }
    }
}
