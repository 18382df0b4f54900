using System.Collections.Generic;
using Tests.Heroes;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Equipment
{
	public class EquipmentPageTests : HeroPageTest
	{
		// The goods table as the begin-game build makes it; the prefab's references from the detail panel to its page and to
		// the craft panel beside it.
		public EquipmentPageTests()
		{
			StaticData.InitCopys(new List<Com.Cyvenex.H1.DbModel.InstPlayerCopy>(), false);
			StaticData.InitEquips();
			EquipDetailPage page = Prefab("EquipDetailPage").GetComponent<EquipDetailPage>();
			EquipDetailWindow detail = page.equipDetailWindow.GetComponent<EquipDetailWindow>();
			detail.mEquipDetailPage = page.gameObject;
			detail.mEquipCraftWindow = page.equipCraftWindow;
		}

		[Fact]
		public void EquipDetailPage_ShowsTheSlotsItemAndEquipsIt()
		{
			UIHero hero = Own(1, 10, 1, 1);
			UIEquipment.GetEquipById(2002).Count = 1;
			hero.RefreshEqupmentsState();
			Open("EquipDetailPage", "status=0&heroid=1&equipindex=1&equipid=2002");
			string shown = Program.Show();
			Assert.Contains("equipmentName  label=\"布衣\"", shown);
			Assert.Contains("布衣：附魔一后锋芒更盛。", shown);
			GameObject.Find("PageManager/EquipDetailPage/equipDetailWindow").GetComponent<EquipDetailWindow>().OnButtonClick();
			Pump(() => hero.Equipments[1].State == EquipmentState.DRESSED, "the equip reply");
			Assert.Equal(0, UIEquipment.GetEquipById(2002).Count);
			Pump(() => GameObject.Find("PageManager/EquipDetailPage") == null, "the page to close");
		}

		// Equipping over the hero page: the page shows the rise once it comes back, and only once.
		[Fact]
		public void EquipOverTheHeroPage_ShowsTheRiseOnReturn()
		{
			UIHero hero = Own(1, 10, 1, 1);
			UIEquipment.GetEquipById(2002).Count = 1;
			hero.RefreshEqupmentsState();
			Tests.Heroes.HeroPageTests.InfoPrefab();
			Open("HeroDetailInfo", "heroId=1&status=0&ismine=1");
			Open("EquipDetailPage", "status=0&heroid=1&equipindex=1&equipid=2002");
			GameObject.Find("PageManager/EquipDetailPage/equipDetailWindow").GetComponent<EquipDetailWindow>().OnButtonClick();
			Pump(() => GameObject.Find("PageManager/EquipDetailPage") == null, "the page to close");
			Assert.Contains(" + ", Program.Show());
			Assert.Empty(StaticData.equipReport);
		}

		[Fact]
		public void TotalEquips_DressesTheSlotsFromTheServersReply()
		{
			UIHero hero = Own(1, 10, 1, 1);
			StaticData.DressEquipIndex.Add(1);
			UIHero.TotalEquipsToHero(1, false, UIHero.OnlyTotalEquipToHeroCallBack);
			Pump(() => hero.Equipments[1].State == EquipmentState.DRESSED, "the equip reply");
			Assert.Empty(StaticData.DressEquipIndex);
		}

		[Fact]
		public void TotalEquips_RefusedForASlotAlreadyFilled()
		{
			UIHero hero = Own(1, 10, 1, 1);
			StaticData.DressEquipIndex.Add(0);
			bool? accepted = null;
			UIHero.TotalEquipsToHero(1, false, (reply, ok) => { accepted = ok; UIHero.OnlyTotalEquipToHeroCallBack(reply, ok); });
			Pump(() => accepted == false, "the refusal");
			Assert.NotEqual(EquipmentState.DRESSED, hero.Equipments[0].State);
			Assert.Equal(new List<int> { 0 }, StaticData.DressEquipIndex);
		}

		[Fact]
		public void EquipDetailPage_SoulStoneStatusShowsChipsAgainstTheSummonNeed()
		{
			UIEquipment.GetEquipById(3003).Count = 4;
			Open("EquipDetailPage", "status=2&heroid=3");
			Assert.Contains("4 / 10", Program.Show());
		}

		static EquipCraftIconController OpenCraft()
		{
			Own(1, 10, 2, 1);
			Open("EquipDetailPage", "status=0&heroid=1&equipindex=0&equipid=2007");
			GameObject.Find("PageManager/EquipDetailPage/equipDetailWindow").GetComponent<EquipDetailWindow>().OnButtonClick();
			EquipCraftIconController craft = GameObject.Find("PageManager/EquipDetailPage/equipCraftWindow").GetComponent<EquipCraftWindow>().equipCraftView.MyEquipCraftController;
			EventDelegate.Add(craft.GetComponent<TweenAlpha>().onFinished, craft.OnTweenDone);
			Pump(() => craft.CraftingIcon.transform.Find("Label").GetComponent<UILabel>().text != "", "the recipe");
			return craft;
		}

		[Fact]
		public void Craft_FromTheSlotSpendsTheGoldOnTheServersWord()
		{
			UIEquipment.GetEquipById(4001).Count = 3;
			OpenCraft().OnButtonClick();
			Pump(() => StaticData.userData.Gold == 49500, "the craft reply");
			Assert.Equal(new[] { 0, 1 }, new[] { UIEquipment.GetEquipById(4001).Count, UIEquipment.GetEquipById(2007).Count });
		}

		[Fact]
		public void Craft_RefusedWithTooFewMaterials()
		{
			UIEquipment.GetEquipById(4001).Count = 2;
			OpenCraft().OnButtonClick();
			PlayerLoop.RunFrame();
			Assert.NotNull(Tests.Start.StartHelper.Box("PopupText"));
			Assert.Equal(50000, StaticData.userData.Gold);
		}

		[Fact]
		public void Details_ShowsWhyAnItemWithoutSourcesHasNone()
		{
			Open("Details", "id=3003&quality=3&icon=soul_3");
			Pump(() => GameObject.Find("PageManager/Details/_lb_SelfName").GetComponent<UILabel>().text == "T1229", "the soul-stone note");
		}

		[Fact]
		public void EnchantPage_OpensOnItsHeroChoice()
		{
			Own(1, 10, 1, 1);
			Open("EnchantPage", "");
			Assert.True(GameObject.Find("PageManager/EnchantPage/chooseHeroTips").activeSelf);
		}
	}
}
