/*
 * Drives the mine page through its buttons against the local server that ModeTest starts, then
 * checks the page, StaticData and, after entering again, what the server kept. Enter opens the
 * page and waits until its control can act. Act clicks a button and waits for the control to turn
 * busy and then idle, so each step has finished before the next begins. Panel clicks the shown
 * mine's image and finds the panel it opens by its clone name. The expected values come from the
 * copied player record: mine 302 held by hero 1, a search that finds mine 301, and two searches
 * already made.
 */
using System.Collections.Generic;
using Battle;
using Com.Cyvenex.H1.Blo;
using Tests.Selection;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Mineral
{
	public class MineralControlTests : ModeTest
	{
		private static GumuPage Enter()
		{
			// With the cached info cleared, the page must load it again, so the assertions made
			// after a later Enter read what the page fetched anew.
			StaticData.myGumuInfo = null;
			GumuPage page = (GumuPage)PageManager.GetInstance().OpenPage("Gumu", string.Empty);
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait for the user");
			return page;
		}

		// A click on a button of the view (src/Resources/UI/Buttons.txt), the state it starts, and the page waiting again.
		private static void Act(GumuPage page, string button)
		{
			UICamera.Click(page.transform.Find(button).gameObject);
			// Waiting for the busy state first keeps the next wait from passing at once, before
			// the click's step has even begun.
			Pump(() => !page.m_kControl.CouldAction(), "the step to start");
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
		}

		private static void Click(Component owner, string button)
		{
			UICamera.Click(owner.transform.Find(button).gameObject);
		}

		private static Transform Panel(GumuPage page, string name)
		{
			// The panel is instantiated under the page, so Unity appends "(Clone)" to the prefab's
			// name.
			UICamera.Click(page.m_kControl.m_trFImg);
			return page.transform.Find(name + "(Clone)");
		}

		[Fact]
		public void EnteringShowsTheServersMineWithItsDefendersAndTheNextSearchsCost()
		{
			GumuPage page = Enter();

			MineralInfo mine = Assert.Single(StaticData.myGumuInfo.lsMiningInfo);
			Assert.Equal(302, mine.pmid);
			Assert.Equal(1, Assert.Single(mine.defender.lsHeros).instPlayerHeros.HeroId);
			Assert.False(page.m_objEmptyLabel.activeSelf);
			// The mode's mine limit must be loaded for the page to offer any further mines.
			Assert.True(StaticData.m_iCurMaxMineralCount > 0);
			// Two searches made today (the begin reply's search prop): the third costs the table's third price.
			Assert.Equal(DictSearchCostBlo.GetCostByCurCount(3).ToString(), page.m_kMineralLabel.m_lbCost.text);
		}

		[Fact]
		public void AnEmptyTeamLeavesTheMineHereAndOnTheServer()
		{
			// A searched mine stays on the page after the last own mine is left (MineralSetDefend.Exit shows a map).
			GumuPage page = Enter();
			Act(page, "Search");
			// The search moved the view to the found mine; moving left shows own mine 302 again,
			// so the panel opened next belongs to 302.
			Act(page, "m_objlLArrow");
			Click(Panel(page, "MinermiraViodMine"), "Defend");
			Pump(() => PageManager.instance.m_currentPage.name == "MineralSelectDefends", "the defend page");
			MineralSelectDefendPage defend = PageManager.instance.m_currentPage.GetComponent<MineralSelectDefendPage>();
			// Clearing slot 0's hero list makes the confirm send a team with no heroes.
			defend.selectCtrl.GetHeroIDList(0).Clear();

			defend.RightBottomBtn();
			// An empty team is asked about first; only the confirm box's answer sends it.
			ClickConfirm();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");

			Assert.DoesNotContain(StaticData.myGumuInfo.lsMiningInfo, m => m.pmid == 302);
			Enter();
			// After entering again, the server's list holds no owned mines at all.
			Assert.Empty(StaticData.myGumuInfo.lsMiningInfo.FindAll(m => m.type == MineralInfo.MineralType.Mine));
		}

		[Fact]
		public void LeavingAMineFromItsPanelPaysItsGoldAndTheServerDropsIt()
		{
			GumuPage page = Enter();
			int gold = StaticData.myPlayerInfo.Money;

			Click(Panel(page, "MinermiraViodMine"), "Leave");
			// The one mine is removed from the list when the reply arrives, so an empty list marks
			// that the reply was handled.
			Pump(() => StaticData.myGumuInfo.lsMiningInfo.Count == 0, "the leave reply");

			// The saved record makes the gold for leaving this mine come to 2400.
			Assert.Equal(gold + 2400, StaticData.myPlayerInfo.Money);
			Assert.Empty(StaticData.myGumuInfo.lsMiningInfo);
			Assert.True(page.m_objEmptyLabel.activeSelf);
			Enter();
			Assert.Empty(StaticData.myGumuInfo.lsMiningInfo);
		}

		[Fact]
		public void SearchingShowsTheFoundMineAndPaysTheDiscountedCost()
		{
			GumuPage page = Enter();
			// The price is the table's price for the next search times the page's m_fZheKou
			// factor, cut to an int: for example 1000 at 0.8 gives 800.
			int cost = (int)(DictSearchCostBlo.GetCostByCurCount(StaticData.m_iCurSearchCount + 1) * page.m_kControl.m_fZheKou);
			int money = StaticData.myPlayerInfo.Money;

			Act(page, "Search");

			MineralInfo found = StaticData.myGumuInfo.lsMiningInfo.Find(m => m.type == MineralInfo.MineralType.Search);
			Assert.Equal(301, found.pmid);
			Assert.Equal(money - cost, StaticData.myPlayerInfo.Money);
			// The image now shows the found mine, so its map's info carries 301.
			Assert.Equal(301, page.m_kControl.m_trFImg.GetComponent<MineralMap>().m_kInfo.pmid);
		}

		// A search whose request fails brings the page back to waiting, with its back button and without a charge.
		[Fact]
		public void AFailedSearchBringsThePageBackWithoutPaying()
		{
			GumuPage page = Enter();
			int money = StaticData.myPlayerInfo.Money;
			// Nothing is listening on a newly found free port, so the search request fails.
			NetManager.Instance.ReconnectHttp("http://" + System.Net.IPAddress.Loopback + ":" + Tests.Start.StartHelper.FreePort() + "/");

			Act(page, "Search");

			Assert.True(page.m_objSBtnBack.activeSelf);
			Assert.Equal(money, StaticData.myPlayerInfo.Money);
		}

		[Fact]
		public void MovingLeftFromTheSearchedMineShowsTheOwnMineAndNoFurther()
		{
			GumuPage page = Enter();
			Act(page, "Search");
			// The found mine sits at index 1, to the right of the own mine at index 0.
			Assert.Equal(1, page.m_kControl.m_nCurShowIndex);

			Act(page, "m_objlLArrow");
			Assert.Equal(0, page.m_kControl.m_nCurShowIndex);
			Assert.Equal(302, page.m_kControl.m_trFImg.GetComponent<MineralMap>().m_kInfo.pmid);
			Assert.False(page.m_objlLArrow.activeSelf);

			// OnLeft is called directly because the left arrow is hidden; at index 0 it must leave
			// the index as it is.
			page.OnLeft();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			Assert.Equal(0, page.m_kControl.m_nCurShowIndex);
		}

		// The searched mine's enemy panel and its battle button: the attack page with the player's heroes.
		private static MineralSelectAttackCtrl OpenAttack(GumuPage page)
		{
			Act(page, "Search");
			Click(Panel(page, "MinermiraViodEnemy"), "battleButton");
			// The mine control stays busy while the attack page is in front.
			Pump(() => !page.m_kControl.CouldAction(), "the attack page to open");
			MineralSelectAttackCtrl ctrl = (MineralSelectAttackCtrl)PageManager.instance.m_currentPage.GetComponent<MineralSelectAttackPage>().ctl;
			// Both heroes of the record are listed and can be picked before the roster counts as
			// ready.
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the roster");
			return ctrl;
		}

		[Fact]
		public void TheAttackPageClosingBringsTheMinePageBack()
		{
			GumuPage page = Enter();
			OpenAttack(page);

			Click(PageManager.instance.m_currentPage.transform, "Back");
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			// Closing the attack page makes the mine page the current page again.
			Assert.Same(page.gameObject, PageManager.instance.m_currentPage);
		}

		[Fact]
		public void TheDefenceHistoryListsTheNewestFirstAndClaimingItsEnergyPaysThePowerTheServerKeeps()
		{
			GumuPage page = Enter();
			int power = StaticData.userData.Power;
			UICamera.Click(page.m_trShowHistoryBtn.gameObject);
			Pump(() => page.GetComponentsInChildren<DefendHistory>().Length > 0, "the defence history");

			// The newest battle first: the one taken already, then the older one still to claim.
			DefendHistoryItem[] rows = page.GetComponentsInChildren<DefendHistoryItem>();
			// The first row's claim button is hidden and the second row's is shown.
			Assert.Equal(new[] { false, true }, System.Array.ConvertAll(rows, r => r.powerButton.activeSelf));
			UICamera.Click(rows[1].powerButton);
			// The claimed row's button hides once the claim's reply is handled.
			Pump(() => !rows[1].powerButton.activeSelf, "the energy claim");
			Assert.Equal(power + 10, StaticData.userData.Power);
			// The popup that opens for the claim shows the 10 energy it granted.
			Assert.Equal("x 10", PageManager.GetInstance().GetComponentsInChildren<MineralGetPower>()[0].m_lbSubPower.text);

			Click(page.GetComponentsInChildren<DefendHistory>()[0], "Close");
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			// With nothing left to claim, the history button's red mark goes off.
			Assert.False(page.m_objBackDefendRed.activeSelf);
			UICamera.Click(page.m_trShowHistoryBtn.gameObject);
			// Reopening loads the rows again; both buttons hidden shows the server kept the claim.
			Pump(() => page.GetComponentsInChildren<DefendHistoryItem>().Length == 2, "the defence history again");
			Assert.All(page.GetComponentsInChildren<DefendHistoryItem>(), r => Assert.False(r.powerButton.activeSelf));
		}

		// Two of the player's heroes picked, the picker's confirm, the fight to its result: the report (10136) wins the mine,
		// the attack page closes, the defender setup opens for the won mine, and hero 2 (hero 1 holds mine 302) is set.
		[Fact]
		public void AnAttackWithTwoHeroesWinsTheMineWhoseDefendersTheServerThenLists()
		{
			GumuPage page = Enter();
			MineralSelectAttackCtrl ctrl = OpenAttack(page);
			// Picking hero 1 and then hero 2 adds their ids to the attack team in that order.
			PagePrefab.Click(ctrl, 1, 1);
			PagePrefab.Click(ctrl, 2, 2);
			Assert.Equal(new List<int> { 1, 2 }, StaticData.m_MGisAttack);

			Click(PageManager.instance.m_currentPage.transform, "RightBottomBtn");
			Pump(() => ManagerController.Instance.inBattle, "the battle");
			BattleManager manager = ManagerController.Instance.battleManager;
			// The fight's level has a single enemy in its first group, with mId 2.
			Assert.Equal(2, Assert.Single(StaticData.levelDatas.enemies[0]).mId);
			// Each frame, any story dialog that is showing is clicked on, so the fight can run on
			// to its result.
			Pump(() =>
			{
				if (manager._battleUI._battleDialog.stories != null)
					manager._battleUI._battleDialog.panel.SendMessage("OnClick");
				return manager._curFieldState != null && manager._curFieldState.mState == BattleStateType.RESULT
					&& (manager._battleUI.winPanel.activeSelf || manager._battleUI.losePanel.activeSelf);
			}, "the result screen");
			Assert.True(manager._battleUI.winPanel.activeSelf);
			// The win turns the mine the page has current from a searched mine into an owned one.
			Assert.Equal(MineralInfo.MineralType.Mine, GumuPage.curMineralInfo.type);
			// The heroes' HP after the fight is kept for their next attack.
			Assert.Equal(new[] { 1, 2 }, new List<int>(StaticData.attackEnemys.attackHeroMaps.Keys).ToArray());

			UICamera.Click(manager._battleUI.winPanel);
			// Clicking the win panel leaves the battle and returns to the pages.
			Pump(() => !ManagerController.Instance.inBattle, "the way back to the pages");
			Click(PageManager.instance.m_currentPage.transform, "Back");
			Pump(() => PageManager.instance.m_currentPage.name == "MineralSelectDefends", "the defender setup");
			MineralSelectDefendPage defend = PageManager.instance.m_currentPage.GetComponent<MineralSelectDefendPage>();
			Pump(() => defend.m_SelectHeroCtrl.m_List.Count == 2 && defend.m_SelectHeroCtrl.CouldSelectHero(), "the defenders' roster");
			// Hero 2 is picked as the defender, since hero 1 already holds mine 302.
			PagePrefab.Click(defend.m_SelectHeroCtrl, 2, 1);
			Click(defend, "RightBottomBtn");
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");

			Enter();
			MineralInfo won = StaticData.myGumuInfo.lsMiningInfo.Find(m => m.pmid == 301);
			Assert.Equal(MineralInfo.MineralType.Mine, won.type);
			Assert.Equal(StaticData.userData.PLId, won.defender.playerLv);
			// Entering again reads the won mine 301 from the server, with hero 2 as its only
			// defender.
			Assert.Equal(2, Assert.Single(won.defender.lsHeros).instPlayerHeros.HeroId);
		}

		[Fact]
		public void AHeroUnderTheLevelLimitIsRefusedOnTheAttackPage()
		{
			// Hero 1 is set to one level below the attack page's limit.
			UIHero.GetHeroById(1).SetHeroData(new Com.Cyvenex.H1.DbModel.InstPlayerHero { Id = 1, HeroId = 1, HQId = 1, LevelId = MineralSelectAttackCtrl.levelLimit - 1, StartId = 1 });
			// The attack team is kept across the page's opens: an earlier attack's team goes first.
			StaticData.m_MGisAttack.Clear();
			MineralSelectAttackCtrl ctrl = OpenAttack(Enter());
			// Clicking hero 1's row asks the page to add it to the team.
			ctrl.m_List.Find(o => o.name == "1").SendMessage("OnClick");

			// The refusal's popup shows language text 2501 formatted with 35.
			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Empty(StaticData.m_MGisAttack);
		}
	}
}
