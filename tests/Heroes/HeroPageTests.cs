/*
 * Drives the hero list, the hero info page and their exp-pill, advance, evolve, summon and skill
 * features through host commands and clicks, then checks both the client's models and what the
 * server stored. Each test acts, then Pump runs frames until the reply's effect shows, and many
 * finish by comparing against Saved(), a fresh login record from the server. Status, HoldPillRow
 * and AskedBox wrap steps several tests repeat: reading the info window's panel, holding a pill
 * row, and waiting for a confirm box that follows a reply.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.Communication;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Heroes
{
	public class HeroPageTests : HeroPageTest
	{
		/// <summary>
		/// Main and AddSkill are built on this path, so every lookup in these tests depends on the
		/// info page's object names.
		/// </summary>
		const string Info = "PageManager/HeroDetailInfo/";
		const string Main = Info + "main_window/";
		const string AddSkill = Info + "skill_window/_mSkill2Item/addButton";

		/// <summary>
		/// The panel switch does not finish on the click itself, so tests pump on this status
		/// rather than asserting it straight away.
		/// </summary>
		static HeroInfoWindow.HeroInfoWindowStatus Status()
		{
			return GameObject.Find("PageManager/HeroDetailInfo").GetComponent<HeroInfoWindow>().CurrentStatus;
		}

		[Fact]
		public void HeroList_OpensEachHerosInfoWithItsNameLevelAndStats()
		{
			OpenHero(1);
			Assert.Equal(new[] { "萧峰", "T4139 40" }, new[] { Label(Main + "nameFrame/goHeroName"), Label(Main + "levelLabel") });
			Click(Main + "detailButton");
			Pump(() => Status() == HeroInfoWindow.HeroInfoWindowStatus.ENUM_DETAIL, "the detail panel");
			Assert.True(UIHero.GetHeroById(1).Attack > 61);
			Assert.Equal("T4030 " + UIHero.GetHeroById(1).Attack, Label(Info + "detail_window/detailAttributeObj"));
			// right_btn moves to the next hero (hero 2) while the detail panel stays open, so the
			// same attribute label now shows hero 2's attack.
			Click(Info + "right_btn");
			Assert.Equal(new[] { "段誉", "T4139 36" }, new[] { Label(Main + "nameFrame/goHeroName"), Label(Main + "levelLabel") });
			Assert.Equal("T4030 " + UIHero.GetHeroById(2).Attack, Label(Info + "detail_window/detailAttributeObj"));
		}

		// An unowned hero's row shows its soul stones against the summon's need on the 0-100 cell.
		[Fact]
		public void HeroList_ShowsAnUnownedHerosSoulStonesOutOfAHundred()
		{
			// Three stones against the summon need of 10 (see SummonChipCount below) fill 30 of
			// the 100-cell: 3 / 10 × 100 = 30.
			UIEquipment.GetEquipById(3003).Count = 3;
			Assert.Equal("opened HeroList\n", Program.Command("open HeroList"));
			Assert.Equal("30", GameObject.Find("PageManager/HeroList/grid/3").GetComponent<HeroListItem>().bloodPointListCell.numLabel.text);
		}

		[Fact]
		public void HoldingABondShowsItsHeroesInThePopupUntilReleased()
		{
			OpenHero(1);
			Click(Main + "xiaYuanButton");
			// The popup opens on a press, not a click, of the first bond item's hot area, and
			// closes on release.
			GameObject hotArea = GameObject.Find(Info + "yuan_window").GetComponent<YuanWindow>().itemList[0].GetComponent<YuanItem>().hotArea.gameObject;
			UICamera.Press(hotArea, true);
			YuanDesc popup = DescManager.instance.yuanDesc;
			Assert.True(popup.gameObject.activeInHierarchy);
			Assert.Equal(UIHero.GetHeroById(1).smallIconId, popup.seed.spriteName);
			// The brothers' bond needs hero 4 beside hero 1: one member icon.
			Assert.Single(popup.content.gameObjectList);
			UICamera.Press(hotArea, false);
			Assert.False(popup.gameObject.activeSelf);

			// A bond whose members are all unknown heroes still opens, with no member icon.
			RelationData unknown = new RelationData { SummaryId = 1 };
			// Hero 9999 has no entry, so the popup must still open with an empty member list.
			unknown.NeedHero.Add(new RelationHero(new Com.Cyvenex.H1.DbModel.DictHeroRelation { HeroId = 9999 }));
			DescManager.instance.CallYuanDesc(hotArea.transform, Vector3.zero, unknown);
			Assert.Empty(popup.content.gameObjectList);
		}

		[Fact]
		public void HoldingASkillShowsItsDetailPopupUntilReleased()
		{
			OpenHero(1);
			Click(Main + "heroSkillButton");
			Pump(() => Status() == HeroInfoWindow.HeroInfoWindowStatus.ENUM_SKILL, "the skill panel");
			GameObject hotArea = GameObject.Find(Info + "skill_window/_mSkill2Item/hotArea");
			UICamera.Press(hotArea, true);
			SkillDetail popup = DescManager.instance.skillDetail;
			Assert.True(popup.gameObject.activeInHierarchy);
			// Skill index 2 backs the _mSkill2Item slot, and the popup text begins with its
			// description and a line break.
			Assert.StartsWith(UIHero.GetHeroById(1).mArrayHeroSkillInfo[2].desc + "\n", popup.skillDetailText.GetComponent<UILabel>().text);
			UICamera.Press(hotArea, false);
			Assert.False(popup.gameObject.activeSelf);
		}

		// The hero list's exp-pill window: a row held feeds the row's hero pills until let go, then the server levels it.
		static void HoldPillRow(int heroId, System.Func<ExpHeroListItem, bool> until)
		{
			// The predicate is checked on each pumped frame while the row is held; the release is
			// what lets the server level the hero.
			Assert.Equal("opened HeroList\n", Program.Command("open HeroList"));
			Click("PageManager/HeroList/expPill");
			GameObject row = GameObject.Find("PageManager/HeroList/expPillPanel/grid/" + heroId);
			ExpHeroListItem item = row.GetComponent<ExpHeroListItem>();
			UICamera.Press(row, true);
			Pump(() => until(item), "the pills fed");
			UICamera.Press(row, false);
		}

		[Fact]
		public void ExpPills_HeldOnAHeroRowLevelItUp()
		{
			Assert.Null(GameObject.Find("PageManager/HeroList/expPillPanel/grid/3"));
			// Holding stops once four pills have been fed to hero 2.
			HoldPillRow(2, row => row._reduceExpValue == 4);
			UIHero hero = UIHero.GetHeroById(2);
			Pump(() => hero.LevelId == 37, "the exp reply");
			Assert.Equal(400, hero.Exp);
			Assert.Equal(6, UIEquipment.GetEquipById(5002).Count);
			// Saved() asks for the login record again, so these checks see the server's stored
			// values rather than the client's.
			SCBeginGame saved = Saved();
			InstPlayerHero row = saved.playerHeros.Single(h => h.HeroId == 2);
			Assert.Equal(new[] { 37, 400 }, new[] { row.LevelId, row.Exp });
			Assert.Equal(6, saved.playerGoods.Single(g => g.GoodsId == 5002).Num);
		}

		// At the player's level a hero takes pills only until its bar is full, and the server keeps it there.
		[Fact]
		public void ExpPills_StopAtThePlayersLevel()
		{
			int frames = 0;
			// Frames are counted inside the predicate, so the row is held for more than 90 pumped
			// frames, longer than the full bar needs.
			HoldPillRow(1, row => ++frames > 90);
			Pump(() => UIEquipment.GetEquipById(5002).Count == 6, "the exp reply");
			// Hero 1 is already at the player's level 40, so it ends with its bar full at 4000 exp
			// and no level gained.
			Assert.Equal(new[] { 40, 4000 }, new[] { UIHero.GetHeroById(1).LevelId, UIHero.GetHeroById(1).Exp });
			InstPlayerHero saved = Saved().playerHeros.Single(h => h.HeroId == 1);
			Assert.Equal(new[] { 40, 4000 }, new[] { saved.LevelId, saved.Exp });
		}

		[Fact]
		public void Advance_WithEveryItemWornRaisesTheQuality()
		{
			OpenHero(1);
			// The bag holds the other five items of the first quality: each slot's page puts its item on.
			for (int slot = 2; slot <= 6; slot++)
			{
				// Each slot's icon opens EquipDetailPage, whose button wears the bag's item and
				// returns to HeroDetailInfo, which the loop waits for before the next slot.
				Click(Main + "equipIconList" + slot + "/equipIcon");
				Click("PageManager/EquipDetailPage/equipDetailWindow/btn");
				Pump(() => IsOpen("HeroDetailInfo"), "the equip reply");
			}
			Click(Main + "advanceLabel");
			Pump(() => IsOpen("AdvanceSuccessPage"), "the advance page");
			UIHero hero = UIHero.GetHeroById(1);
			// After the advance the quality is 2 and the first slot holds item 2007, while the
			// server keeps no worn items for hero 1.
			Assert.Equal(new[] { 2, 2007 }, new[] { hero.QualityId, hero.Equipments[0].EquipId });
			Assert.Equal("UI_quality_2", GameObject.Find(Main + "nameFrame/goHeroBloodPointBack").GetComponent<UISprite>().spriteName);
			SCBeginGame saved = Saved();
			Assert.Equal(2, saved.playerHeros.Single(h => h.HeroId == 1).HQId);
			Assert.DoesNotContain(saved.heroEquip, e => e.HeroId == 1);
		}

		[Fact]
		public void Advance_RefusedWhileAnItemIsMissing()
		{
			OpenHero(1);
			Click(Main + "advanceLabel");
			// With items missing, the advance only shows a popup and the quality stays 1.
			Assert.Equal("T4053", Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Equal(1, UIHero.GetHeroById(1).QualityId);
		}

		[Fact]
		public void Evolve_SpendsChipsAndGoldForAStar()
		{
			OpenHero(1);
			Click(Main + "evolveButton");
			Assert.Equal("T4004 10000", Tests.Start.StartHelper.BoxText("ConfirmBox"));
			ClickConfirm();
			Pump(() => IsOpen("EvolveSuccessPage"), "the evolve page");
			// After the confirm the star is 2, chip 3001 is used up and 40000 gold is left, and
			// the server's record agrees below.
			Assert.Equal(new[] { 2, 0, 40000 }, new[] { UIHero.GetHeroById(1).StarLevel, UIEquipment.GetEquipById(3001).Count, StaticData.userData.Gold });
			// The page sets the strength growth of the first star against the second's.
			EvolveSuccessWindow window = PageManager.GetInstance().m_currentPage.GetComponent<EvolveSuccessPage>().mEvolveSuccessWindow;
			Assert.Equal(new[] { "2.30", "2.80" }, new[] { window.mBeforeStrValue.text, window.mAfterStrValue.text });
			SCBeginGame saved = Saved();
			Assert.Equal(2, saved.playerHeros.Single(h => h.HeroId == 1).StartId);
			Assert.Equal(40000, saved.playerEconomy.Gold);
		}

		[Fact]
		public void Evolve_RefusedWithTooFewChipsOrGold()
		{
			OpenHero(2);
			Click(Main + "evolveButton");
			// Hero 2 lacks chips, so the client refuses before any confirm box is built.
			Assert.Equal("T4052", Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Null(Tests.Start.StartHelper.Box("ConfirmBox"));
			Click(Info + "left_btn");
			// Back on hero 1, whose chips suffice, 100 gold passes the client's check far enough
			// to ask, and the refusal box follows the confirm.
			StaticData.userData.Gold = 100;
			Click(Main + "evolveButton");
			ClickConfirm();
			Settle();
			Assert.Equal("T4283", Tests.Start.StartHelper.BoxText("ConfirmBox"));
			Assert.Equal(1, UIHero.GetHeroById(1).StarLevel);
		}

		// The client counts enough chips that the server does not hold: the refusal lifts the mask with the arrows.
		[Fact]
		public void Evolve_RefusedByTheServerLiftsTheMask()
		{
			OpenHero(2);
			UIHero hero = UIHero.GetHeroById(2);
			// The client now counts exactly the chips the evolve costs, so it sends the request
			// and only the server refuses it.
			UIEquipment.GetEquipById(hero.ChipId).Count = hero.EvolveChipCost;
			Click(Main + "evolveButton");
			ClickConfirm();
			HeroInfoWindow window = GameObject.Find("PageManager/HeroDetailInfo").GetComponent<HeroInfoWindow>();
			// The mask covers the page while the request is out; the refusal brings back the
			// arrows and lifts it.
			Assert.True(window.mask_window.activeSelf);
			Pump(() => window.arrow_window.activeSelf, "the refusal");
			Assert.False(window.mask_window.activeSelf);
			Assert.Equal(1, hero.StarLevel);
		}

		[Fact]
		public void Summon_FromTheListOwnsTheHeroAndShowsIt()
		{
			Program.Command("open HeroList");
			Click("PageManager/HeroList/grid/3");
			ClickConfirm();
			UIHero hero = UIHero.GetHeroById(3);
			Pump(() => hero.HaveHero, "the summon reply");
			// One page for the new hero, opened by the list row as a new hero (type 0), showing its name.
			List<Page> shown = new List<Page>();
			// Every GetNewHeroPage under PageManager is collected so the test can require exactly
			// one.
			foreach (Transform page in PageManager.GetInstance().transform)
				if (page.name == "GetNewHeroPage") shown.Add(page.GetComponent<Page>());
			Assert.Equal("0", Assert.Single(shown).opt["type"]);
			Assert.Equal("阿朱", Label("PageManager/GetNewHeroPage/mHeroPicWindow/_mHeroNameFrame/goHeroName"));
			Assert.Contains(Saved().playerHeros, h => h.HeroId == 3);
		}

		[Fact]
		public void Summon_NeedsTheChipsUpToItsStarAndTheGold()
		{
			UIHero hero = UIHero.GetHeroById(3);
			Assert.Equal(10, hero.SummonChipCount);
			// Nine chips fail and ten pass; 4999 gold fails with ten chips, so the gold need lies
			// above 4999.
			UIEquipment.GetEquipById(3003).Count = 9;
			Assert.False(hero.IsCanSummon);
			UIEquipment.GetEquipById(3003).Count = 10;
			Assert.True(hero.IsCanSummon);
			StaticData.userData.Gold = 4999;
			Assert.False(hero.IsCanSummon);
		}

		[Fact]
		public void SkillUpgrade_RaisesTheSkillOnTheServersWord()
		{
			OpenHero(1);
			Click(Main + "heroSkillButton");
			Click(AddSkill);
			// Skill index 2 is the skill behind AddSkill; one upgrade takes it from level 1 to 2
			// and points from 10 to 9.
			Pump(() => UIHero.GetHeroById(1).heroSkillList[2].level == 2, "the upgrade reply");
			Assert.Equal("lv.2", Label(Info + "skill_window/_mSkill2Item/skillLevel"));
			Assert.Equal(9, StaticData.userData.leftSkillLevel);
			SCBeginGame saved = Saved();
			Assert.Equal(2, saved.heroSkills.Single(s => s.IHSId == 12).HSLevel);
			Assert.Equal(9, saved.playerEconomy.SkillPoint);
		}

		static string AskedBox()
		{
			// The box comes only after the server replies, so this pumps until it exists before
			// reading its text.
			Pump(() => Tests.Start.StartHelper.Box("ConfirmBox") != null, "the discount reply");
			return Tests.Start.StartHelper.BoxText("ConfirmBox");
		}

		// Once the player's points are spent, the add button buys more: refused below VIP 2, then at the table's price.
		[Fact]
		public void SkillAdd_WithoutPointsBuysThemFromItsVipLevelAtTheTablesPrice()
		{
			UserData player = StaticData.userData;
			OpenHero(1);
			Click(Main + "heroSkillButton");
			// Points are spent one click at a time; each wait needs both the reply and more than
			// the button's half-second rest.
			while (player.SkillPoint > 0)
			{
				int left = player.SkillPoint;
				var clock = System.Diagnostics.Stopwatch.StartNew();
				Click(AddSkill);
				// The add button rests half a second after each upgrade.
				Pump(() => player.SkillPoint < left && clock.ElapsedMilliseconds > 600, "the upgrade reply");
			}
			Click(AddSkill);
			Assert.Equal(string.Format(LanguageTools.GetText(4121), 2), AskedBox());
			// The refusal box is cleared and a frame run so AskedBox next finds the purchase box,
			// not this one.
			BoxManager.CleanAllBox();
			PlayerLoop.RunFrame();
			player.VipLevel = 2;
			Click(AddSkill);
			// No cool-down, the table's price of 20, no purchase yet today.
			Assert.Equal(string.Format(LanguageTools.GetText(4120), 0, 20, 0), AskedBox());
			ClickConfirm();
			Pump(() => player.SkillPoint == 10, "the purchase reply");
			// The purchase of 20 leaves 300 − 20 = 280 rubies, counts one buy today and restores
			// 10 points.
			Assert.Equal(new[] { 280, 1 }, new[] { player.Ruby, player.buySkillNum });
			Assert.Equal(10, Saved().playerEconomy.SkillPoint);
		}

		[Fact]
		public void SkillPointPurchase_RefusedOnceTheLevelsCountIsUsed()
		{
			UserData player = StaticData.userData;
			player.VipLevel = 2;
			// Two buys already used at VIP 2 reach the level's count, so the box names the next
			// VIP level and points and rubies stay at 10 and 300.
			player.SetBuySkillNum(2);
			OpenHero(1);
			Click(Main + "heroSkillButton");
			GameObject.Find(Info + "skill_window").GetComponent<HeroSkillWindow>().BuySkillButtonClick();
			Assert.Equal(string.Format(LanguageTools.GetText(4078), player._mUpVipLevel, 2), AskedBox());
			Assert.Equal(new[] { 10, 300 }, new[] { player.SkillPoint, player.Ruby });
		}

		// The lobby's debug upgrader (as the host places it): its OnGUI button sends upgrades until the server refuses them.
		[Fact]
		public void SkillUpTest_UpUpgradesTheSkillsWhileThePointsLast()
		{
			// Points the client at the fixture's server so the debug component's requests reach
			// it.
			StaticData.serverUrl = serverUrl;
			GameObject debug = PlayerLoop.Placeholder("SkillUpTest");
			debug.AddComponent<SkillUpTest>();
			Click("up");
			// Saved() is called on every pumped frame, polling the server until all its points are
			// spent.
			Pump(() => Saved().playerEconomy.SkillPoint == 0, "the upgrades");
			// Ten points from level 1 leave skill 12 at 1 + 10 = 11.
			Assert.Equal(11, Saved().heroSkills.Single(s => s.IHSId == 12).HSLevel);
			UnityEngine.Object.Destroy(debug);
		}

		[Fact]
		public void AddHeroExp_CarriesAcrossLevelsUpToThePlayersCap()
		{
			// Hero 2 starts at level 36 with a cap of 38: 7350 exp carries it two levels with 50
			// left over.
			StaticData.userData.MaxLevel = 38;
			UIHero hero = UIHero.GetHeroById(2);
			hero.AddHeroExp(7350);
			Assert.Equal(new[] { 38, 50 }, new[] { hero.LevelId, hero.Exp });
			hero.AddHeroExp(5000);
			// At the cap the extra 5000 stops at 3800 instead of raising the level, and a negative
			// amount leaves exp unchanged.
			Assert.Equal(new[] { 38, 3800 }, new[] { hero.LevelId, hero.Exp });
			hero.AddHeroExp(-5);
			Assert.Equal(3800, hero.Exp);
		}
	}
}
