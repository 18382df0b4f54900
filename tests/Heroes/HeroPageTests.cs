using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Heroes
{
	public class HeroPageTests : HeroPageTest
	{
		internal static HeroInfoWindow InfoPrefab()
		{
			HeroInfoWindow info = Prefab("HeroDetailInfo").GetComponent<HeroInfoWindow>();
			MainHeroWindow main = info.main_window.GetComponent<MainHeroWindow>();
			main.heroInfoWindow = info;
			main.infoBackground.GetComponent<PopupTextController>().goPopupText = (GameObject)Resources.Load("UI/PopupText");
			HeroPicWindow pic = info.pic_window.GetComponent<HeroPicWindow>();
			pic._mHeroInfoWindow = info;
			foreach (GameObject window in new[] { info.main_window, info.detail_window, info.skill_window, info.pic_window, info.yuan_window })
			{
				window.SetActive(false);
			}
			return info;
		}

		[Fact]
		public void HeroDetailInfo_ShowsTheHerosNameAndStats()
		{
			Own(1, 3, 1, 1);
			InfoPrefab();
			Open("HeroDetailInfo", "heroId=1&status=0&ismine=1");
			string shown = Program.Show();
			Assert.Contains("goHeroName  label=\"萧峰\"", shown);
			Assert.Contains("levelLabel  label=\"T4139 3\"", shown);
		}

		[Fact]
		public void HoldingABondShowsItsHeroesInThePopupUntilReleased()
		{
			Own(1, 3, 1, 1);
			InfoPrefab();
			RelationData.BuildHeroRelationData();
			Open("HeroDetailInfo", "heroId=1&status=5&ismine=1");
			GameObject hotArea = GameObject.Find("PageManager/HeroDetailInfo/yuan_window").GetComponent<YuanWindow>().itemList[0].GetComponent<YuanItem>().hotArea.gameObject;
			UICamera.Press(hotArea, true);
			YuanDesc popup = DescManager.instance.yuanDesc;
			Assert.True(popup.gameObject.activeInHierarchy);
			Assert.Equal(UIHero.GetHeroById(1).smallIconId, popup.seed.spriteName);
			// The brothers' bond needs hero 4 beside hero 1: one member icon.
			Assert.Single(popup.content.gameObjectList);
			UICamera.Press(hotArea, false);
			Assert.False(popup.gameObject.activeSelf);
		}

		[Fact]
		public void HeroList_RowOpensTheHeroAndTheArrowStepsToTheNext()
		{
			Own(1, 3, 1, 1);
			Own(2, 2, 1, 1);
			InfoPrefab();
			Open("HeroList", "");
			string list = Program.Show();
			Assert.Contains("段誉", list);
			Assert.Equal("clicked\n", Program.Command("click PageManager/HeroList/grid/1"));
			Assert.Equal("萧峰", GameObject.Find("PageManager/HeroDetailInfo/main_window/nameFrame/goHeroName").GetComponent<UILabel>().text);
			Program.Command("click PageManager/HeroDetailInfo/right_btn");
			Assert.Equal("段誉", GameObject.Find("PageManager/HeroDetailInfo/main_window/nameFrame/goHeroName").GetComponent<UILabel>().text);
		}

		static MainHeroWindow OpenInfo(int heroId)
		{
			InfoPrefab();
			HeroInfoWindow info = (HeroInfoWindow)Open("HeroDetailInfo", "heroId=" + heroId + "&status=0&ismine=1");
			EventDelegate.Add(info.main_window.GetComponent<TweenPosition>().onFinished, info.OnMainWindowTweenDone);
			EventDelegate.Add(info.detail_window.GetComponent<TweenPosition>().onFinished, info.OnDetailWindowTweenDone);
			return info.main_window.GetComponent<MainHeroWindow>();
		}

		static void ClickConfirm()
		{
			GameObject.Find("BoxRoot/ConfirmBox/Confirm").SendMessage("OnClick");
		}

		[Fact]
		public void Advance_WithEveryItemWornRaisesTheQuality()
		{
			UIHero hero = Own(1, 10, 1, 1);
			for (int i = 0; i < 6; i++) hero.SetEquip(new InstHeroEquip { HeroId = 1, EquipLocation = i, GoodsId = 2001 + i });
			MainHeroWindow main = OpenInfo(1);
			// The prefab's last slot icon carries no tween until the advance adds one with its finish callback.
			new GameObject("Icon").transform.parent = main.equipIconList[5].transform;
			main.OnAdvanceHeroClick();
			Pump(() => hero.QualityId == 2, "the advance reply");
			Assert.Equal(2007, hero.Equipments[0].EquipId);
			// The slots' tweens run, then the success page opens.
			Pump(() => PageManager.GetInstance().m_currentPage.name == "AdvanceSuccessPage", "the advance page");
		}

		[Fact]
		public void Advance_RefusedWhileAnItemIsMissing()
		{
			UIHero hero = Own(1, 10, 1, 1);
			OpenInfo(1).OnAdvanceHeroClick();
			PlayerLoop.RunFrame();
			Assert.Equal(1, hero.QualityId);
			Assert.NotNull(Tests.Start.StartHelper.Box("PopupText"));
		}

		[Fact]
		public void Evolve_SpendsChipsAndGoldForAStar()
		{
			UIHero hero = Own(1, 10, 1, 1);
			UIEquipment.GetEquipById(3001).Count = 25;
			MainHeroWindow main = OpenInfo(1);
			main.OnEvolvementHeroClick();
			ClickConfirm();
			Pump(() => hero.StarLevel == 2, "the evolve reply");
			Assert.Equal(5, UIEquipment.GetEquipById(3001).Count);
			Assert.Equal(40000, StaticData.userData.Gold);
			Pump(() => PageManager.GetInstance().m_currentPage.name == "EvolveSuccessPage", "the evolve page");
		}

		[Fact]
		public void Evolve_RefusedWithTooFewChipsOrGold()
		{
			UIHero hero = Own(1, 10, 1, 1);
			UIEquipment.GetEquipById(3001).Count = 19;
			OpenInfo(1).OnEvolvementHeroClick();
			Assert.Null(GameObject.Find("BoxRoot/ConfirmBox"));
			UIEquipment.GetEquipById(3001).Count = 20;
			StaticData.userData.Gold = 100;
			GameObject.Find("PageManager/HeroDetailInfo/main_window").GetComponent<MainHeroWindow>().OnEvolvementHeroClick();
			ClickConfirm();
			PlayerLoop.RunFrame();
			Assert.Equal(1, hero.StarLevel);
			Assert.NotNull(GameObject.Find("BoxRoot/ConfirmBox"));
		}

		[Fact]
		public void Summon_FromTheListOwnsTheHeroAndShowsIt()
		{
			UIEquipment.GetEquipById(3003).Count = 12;
			Open("HeroList", "");
			Program.Command("click PageManager/HeroList/grid/3");
			ClickConfirm();
			UIHero hero = UIHero.GetHeroById(3);
			Pump(() => hero.HaveHero, "the summon reply");
			// One page for the new hero, opened by the list row as a new hero (type 0).
			List<Page> shown = new List<Page>();
			foreach (Transform page in PageManager.GetInstance().transform)
				if (page.name == "GetNewHeroPage") shown.Add(page.GetComponent<Page>());
			Assert.Equal("0", Assert.Single(shown).opt["type"]);
		}

		[Fact]
		public void Summon_NeedsTheChipsUpToItsStarAndTheGold()
		{
			UIHero hero = UIHero.GetHeroById(3);
			Assert.Equal(10, hero.SummonChipCount);
			UIEquipment.GetEquipById(3003).Count = 9;
			Assert.False(hero.IsCanSummon);
			UIEquipment.GetEquipById(3003).Count = 10;
			Assert.True(hero.IsCanSummon);
			StaticData.userData.Gold = 4999;
			Assert.False(hero.IsCanSummon);
			StaticData.userData.Gold = 5000;
			Own(3, 1, 1, 1);
			Assert.False(hero.IsCanSummon);
		}

		[Fact]
		public void SkillUpgrade_RaisesTheSkillOnTheServersWord()
		{
			UIHero hero = Own(1, 10, 1, 1);
			hero.SetSkill(new InstHeroSkill { IHSId = 12, HeroId = 1, HSId = 102, HSLevel = 1 });
			StaticData.userData.leftSkillLevel = 5;
			InfoPrefab();
			Open("HeroDetailInfo", "heroId=1&status=2&ismine=1");
			SkillUpgradeItem item = GameObject.Find("PageManager/HeroDetailInfo/skill_window").GetComponent<HeroSkillWindow>()._mSkill2Item.GetComponent<SkillUpgradeItem>();
			// The add button opens from player level 7; the fixture's player is at 10.
			Assert.True(item.addButton.GetComponent<BoxCollider>().enabled);
			item.OnSkillAddButtonClick();
			Pump(() => hero.heroSkillList[2].level == 2, "the upgrade reply");
			Assert.Equal(4, StaticData.userData.leftSkillLevel);
		}

		// The skill panel with no point left: its add button turns to buying points.
		static SkillUpgradeItem SkillAddWithoutPoints()
		{
			Own(1, 10, 1, 1).SetSkill(new InstHeroSkill { IHSId = 12, HeroId = 1, HSId = 102, HSLevel = 1 });
			InfoPrefab();
			Open("HeroDetailInfo", "heroId=1&status=2&ismine=1");
			GameObject window = GameObject.Find("PageManager/HeroDetailInfo/skill_window");
			SkillUpgradeItem item = window.GetComponent<HeroSkillWindow>()._mSkill2Item.GetComponent<SkillUpgradeItem>();
			item.mySkillWindowComponent = window;
			return item;
		}

		static string AskedBox()
		{
			Pump(() => Tests.Start.StartHelper.Box("ConfirmBox") != null, "the discount reply");
			return Tests.Start.StartHelper.BoxText("ConfirmBox");
		}

		[Fact]
		public void SkillAdd_WithoutPointsBuysThemAtTheTablesPrice()
		{
			UserData player = StaticData.userData;
			player.VipLevel = 2;
			player.SetBuySkillCost("20|40");
			player.SetBuySkillPointPerNum("10");
			SkillAddWithoutPoints().OnSkillAddButtonClick();
			Assert.Equal(LanguageTools.GetText(4120), AskedBox());
			ClickConfirm();
			Pump(() => player.SkillPoint == 10, "the purchase reply");
			Assert.Equal(new[] { 980, 1 }, new[] { player.Ruby, player.buySkillNum });
		}

		[Fact]
		public void SkillPointPurchase_RefusedBelowItsVipLevelAndOnceTheLevelsCountIsUsed()
		{
			UserData player = StaticData.userData;
			SkillAddWithoutPoints().OnSkillAddButtonClick();
			Assert.Equal(string.Format(LanguageTools.GetText(4121), 2), AskedBox());
			BoxManager.CleanAllBox();
			PlayerLoop.RunFrame();
			player.VipLevel = 2;
			player.SetBuySkillNum(2);
			GameObject.Find("PageManager/HeroDetailInfo/skill_window").GetComponent<HeroSkillWindow>().BuySkillButtonClick();
			Assert.Equal(string.Format(LanguageTools.GetText(4078), player._mUpVipLevel, 2), AskedBox());
			Assert.Equal(new[] { 0, 1000 }, new[] { player.SkillPoint, player.Ruby });
		}

		[Fact]
		public void DetailButton_SlidesInTheAttributesFromTheTables()
		{
			UIHero hero = Own(1, 3, 1, 1);
			OpenInfo(1).OnDetailButtonClick();
			HeroInfoWindow info = GameObject.Find("PageManager/HeroDetailInfo").GetComponent<HeroInfoWindow>();
			Pump(() => info.CurrentStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_DETAIL, "the detail panel");
			Assert.True(hero.Attack > 61);
			Assert.Contains("detailAttributeObj  label=\"T4030 " + hero.Attack + "\"", Program.Show());
		}

		[Fact]
		public void AddHeroExp_CarriesAcrossLevelsUpToThePlayersCap()
		{
			StaticData.userData.MaxLevel = 10;
			UIHero hero = Own(1, 1, 1, 1);
			hero.AddHeroExp(350);
			Assert.Equal(new[] { 3, 50 }, new[] { hero.LevelId, hero.Exp });
			StaticData.userData.MaxLevel = 3;
			hero.AddHeroExp(1000);
			Assert.Equal(new[] { 3, 300 }, new[] { hero.LevelId, hero.Exp });
			hero.AddHeroExp(-5);
			Assert.Equal(300, hero.Exp);
		}
	}
}
