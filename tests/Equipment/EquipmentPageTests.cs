using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.Communication;
using Tests.Heroes;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Equipment
{
	public class EquipmentPageTests : HeroPageTest
	{
		const string Detail = "PageManager/EquipDetailPage/equipDetailWindow/";
		const string Crafting = "PageManager/EquipDetailPage/equipCraftWindow/equipCraftView/MyEquipCraftController/CraftingIcon";

		// The hero page's slot opens the item's page; equipping it shows the rise on the hero page once, when it comes back.
		[Fact]
		public void EquipDetailPage_ShowsTheSlotsItemAndEquipsIt()
		{
			OpenHero(1);
			Click("PageManager/HeroDetailInfo/main_window/equipIconList2/equipIcon");
			string shown = Program.Show();
			Assert.Contains("equipmentName  label=\"布衣\"", shown);
			Assert.Contains("布衣：附魔一后锋芒更盛。", shown);
			Click(Detail + "btn");
			Pump(() => IsOpen("HeroDetailInfo"), "the equip reply");
			Assert.Equal(EquipmentState.DRESSED, UIHero.GetHeroById(1).Equipments[1].State);
			Assert.Equal(0, UIEquipment.GetEquipById(2002).Count);
			Assert.Contains(" + ", Program.Show());
			Assert.Empty(StaticData.equipReport);
			Assert.Contains(Saved().heroEquip, e => e.HeroId == 1 && e.EquipLocation == 1 && e.GoodsId == 2002);
			// Worn now, the slot's page names the item's own enchant level for its quality.
			Click("PageManager/HeroDetailInfo/main_window/equipIconList2/equipIcon");
			Assert.Equal("未附魔", Label(Detail + "enchantStateLabel"));
		}

		[Fact]
		public void TotalEquips_DressesTheSlotsFromTheServersReply()
		{
			UIHero hero = UIHero.GetHeroById(1);
			StaticData.DressEquipIndex.Add(1);
			UIHero.TotalEquipsToHero(1, false, UIHero.OnlyTotalEquipToHeroCallBack);
			Pump(() => hero.Equipments[1].State == EquipmentState.DRESSED, "the equip reply");
			Assert.Empty(StaticData.DressEquipIndex);
		}

		[Fact]
		public void TotalEquips_RefusedForASlotAlreadyFilled()
		{
			StaticData.DressEquipIndex.Add(0);
			bool? accepted = null;
			UIHero.TotalEquipsToHero(1, false, (reply, ok) => { accepted = ok; UIHero.OnlyTotalEquipToHeroCallBack(reply, ok); });
			Pump(() => accepted == false, "the refusal");
			Assert.Equal(new List<int> { 0 }, StaticData.DressEquipIndex);
		}

		// A hero the player lacks the chips for opens, from the list, on its soul stones against the summon's need.
		[Fact]
		public void HeroListRowWithoutChipsShowsTheSoulStonesAgainstTheSummonNeed()
		{
			OpenHero(4);
			Assert.True(IsOpen("EquipDetailPage"));
			Assert.Contains(" / 30", Label("PageManager/EquipDetailPage/soulStoneWindow/copyItemReferenceObj"));
		}

		// Hero 2's first slot wants the sword that three fragments craft.
		static void OpenCraft()
		{
			OpenHero(2);
			Click("PageManager/HeroDetailInfo/main_window/equipIconList1/equipIcon");
			Click(Detail + "btn");
			Pump(() => GameObject.Find(Crafting + "/Label") != null && Label(Crafting + "/Label") == "T1031", "the recipe");
		}

		[Fact]
		public void Craft_FromTheSlotSpendsTheGoldOnTheServersWord()
		{
			OpenCraft();
			Click(Crafting);
			Pump(() => StaticData.userData.Gold == 49500, "the craft reply");
			Assert.Equal(new[] { 2, 1 }, new[] { UIEquipment.GetEquipById(4001).Count, UIEquipment.GetEquipById(2007).Count });
			SCBeginGame saved = Saved();
			Assert.Equal(49500, saved.playerEconomy.Gold);
			Assert.Equal(new[] { 2, 1 }, new[] { saved.playerGoods.Single(g => g.GoodsId == 4001).Num, saved.playerGoods.Single(g => g.GoodsId == 2007).Num });
		}

		[Fact]
		public void Craft_RefusedWithTooFewMaterials()
		{
			OpenCraft();
			UIEquipment.GetEquipById(4001).Count = 2;
			Click(Crafting);
			Assert.Equal("T4063", Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Equal(50000, StaticData.userData.Gold);
		}

		[Fact]
		public void Details_ShowsWhyAnItemWithoutSourcesHasNone()
		{
			Open("Details", "id=3003&quality=3&icon=soul_3");
			Pump(() => GameObject.Find("PageManager/Details/_lb_SelfName").GetComponent<UILabel>().text == "T1229", "the soul-stone note");
		}

		// The stages that drop the item, the elite one (three attempts a day) marked.
		[Fact]
		public void Details_ListsTheStagesThatDropTheItem()
		{
			Open("Details", "id=2004&quality=2&icon=equip_2004");
			string shown = Program.Show();
			Assert.Contains("nameLabel  label=\"[000000]少林寺外[-]\"", shown);
			Assert.Contains("nameLabel  label=\"[000000]精英·小镇[-][ff0000] (T2002)[-]\"", shown);
		}

		const string Enchant = "PageManager/EnchantPage/";

		// 青钢剑 crafted and worn by hero 2 during play, then the enchant page's chooser picks that hero and the sword.
		static void ChooseTheWornSword()
		{
			OpenCraft();
			Click(Crafting);
			Pump(() => UIEquipment.GetEquipById(2007).Count == 1, "the craft reply");
			Click(Detail + "btn");
			Pump(() => UIHero.GetHeroById(2).Equipments[0].State == EquipmentState.DRESSED, "the equip reply");
			Open("EnchantPage", "");
			Click(Enchant + "chooseHeroButton");
			Assert.Equal(new[] { "1", "2" }, Enumerable.Range(0, GameObject.Find(Enchant + "chooseHeroPanel/grid").transform.childCount)
				.Select(i => GameObject.Find(Enchant + "chooseHeroPanel/grid").transform.GetChild(i)).Where(t => t.gameObject.activeSelf).Select(t => t.name));
			Click(Enchant + "chooseHeroPanel/grid/2");
			Assert.Equal("段誉", Label(Enchant + "heroNameLabel"));
			Click(Enchant + "equipParts1/equipIcon");
			Assert.Equal("青钢剑", Label(Enchant + "equipNameLabel"));
			Click(Enchant + "itemOpenBG");
		}

		[Fact]
		public void EnchantPage_EnchantsTheChosenHerosWornSword()
		{
			ChooseTheWornSword();
			foreach (int goods in new[] { 2002, 2003, 2004, 2005 }) Click(Enchant + "itemPart/" + goods);
			Assert.Equal("4800", Label(Enchant + "costMoneyLabel"));
			Click(Enchant + "enchantPart/enchantButton");
			Pump(() => Label(Enchant + "equipEnchantLabel") == "附魔一", "the enchant reply");
			Assert.Equal(49500 - 4800, StaticData.userData.Gold);
			Assert.Equal(0, UIEquipment.GetEquipById(2002).Count);
			SCBeginGame saved = Saved();
			Assert.Equal(49500 - 4800, saved.playerEconomy.Gold);
			Assert.Equal(1, saved.heroEquip.Single(e => e.HeroId == 2 && e.GoodsId == 2007).Level);
			Assert.DoesNotContain(saved.playerGoods, g => g.GoodsId == 2002 && g.Num > 0);
		}

		// 萧峰's 铁剑, worn from the begin-game build, is enchanted by its row's id.
		[Fact]
		public void EnchantPage_EnchantsGearWornFromTheStart()
		{
			Open("EnchantPage", "");
			Click(Enchant + "chooseHeroButton");
			Click(Enchant + "chooseHeroPanel/grid/1");
			Click(Enchant + "equipParts1/equipIcon");
			Click(Enchant + "itemOpenBG");
			foreach (int goods in new[] { 2002, 2003, 2004, 2005 }) Click(Enchant + "itemPart/" + goods);
			Click(Enchant + "enchantPart/enchantButton");
			Pump(() => Label(Enchant + "equipEnchantLabel") == "附魔一", "the enchant reply");
			Assert.Equal(0, UIEquipment.GetEquipById(2002).Count);
			Assert.Equal(1, Saved().heroEquip.Single(e => e.HeroId == 1 && e.GoodsId == 2001).Level);
		}

		// A page opened over the enchant page before any hero or slot is chosen, and closed again, leaves it as it was.
		[Fact]
		public void EnchantPage_ComesBackFromAPageOverItWithNothingChosen()
		{
			Open("EnchantPage", "");
			Open("GoldHand", "");
			PageManager.GetInstance().ClosePage();
			Assert.True(IsOpen("EnchantPage"));
		}

		// Without a material chosen, or past what the player holds, the page sends nothing.
		[Fact]
		public void EnchantPage_RefusesTooLittleMaterial()
		{
			ChooseTheWornSword();
			Click(Enchant + "enchantPart/enchantButton");
			Click(Enchant + "itemPart/2002");
			Click(Enchant + "itemPart/2002");
			Assert.Equal("1/1", Label(Enchant + "itemPart/2002/countLabel"));
			Settle();
			Assert.Equal("未附魔", Label(Enchant + "equipEnchantLabel"));
			Assert.Equal(0, Saved().heroEquip.Single(e => e.HeroId == 2 && e.GoodsId == 2007).Level);
		}
	}
}
