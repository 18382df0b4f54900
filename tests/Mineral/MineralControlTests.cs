using System.Collections.Generic;
using Battle;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Tests.Selection;
using UI;
using Xunit;

namespace Tests.Mineral
{
	public class MineralControlTests : ModeTest
	{
		private static GumuPage Enter()
		{
			StaticData.myGumuInfo = null;
			// The server's search count (the SearchMineral prop, read through an obfuscated member at the start).
			StaticData.m_iCurSearchCount = 2;
			GumuPage page = (GumuPage)PageManager.GetInstance().OpenPage("Gumu", string.Empty);
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait for the user");
			return page;
		}

		[Fact]
		public void EnteringShowsTheServersMineWithItsDefenders()
		{
			GumuPage page = Enter();

			MineralInfo mine = Assert.Single(StaticData.myGumuInfo.lsMiningInfo);
			Assert.Equal(302, mine.pmid);
			Assert.Equal(1, Assert.Single(mine.defender.lsHeros).instPlayerHeros.HeroId);
			Assert.False(page.m_objEmptyLabel.activeSelf);
			Assert.True(StaticData.m_iCurMaxMineralCount > 0);
		}

		private static MineralSelectDefendPage OpenDefend(GumuPage page)
		{
			GumuPage.curMineralInfo = StaticData.myGumuInfo.lsMiningInfo.Find(m => m.pmid == 302);
			GumuPage.curDefender = GumuPage.curMineralInfo.defender;
			page.m_kControl.EnterToDefend();
			Pump(() => !page.m_kControl.CouldAction(), "the defend page to open");
			return PageManager.instance.m_currentPage.GetComponent<MineralSelectDefendPage>();
		}

		[Fact]
		public void SettingDefendersSendsTheTeamThatTheServerThenLists()
		{
			GumuPage page = Enter();
			MineralSelectDefendPage defend = OpenDefend(page);
			defend.selectCtrl.GetHeroIDList(0).Add(2);

			defend.RightBottomBtn();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");

			Enter();
			MineralInfo mine = StaticData.myGumuInfo.lsMiningInfo.Find(m => m.pmid == 302);
			Assert.Equal(new[] { 1, 2 }, mine.defender.lsHeros.ConvertAll(h => h.instPlayerHeros.HeroId).ToArray());
		}

		[Fact]
		public void AnEmptyTeamLeavesTheMineHereAndOnTheServer()
		{
			// A searched mine stays on the page after the last own mine is left (MineralSetDefend.Exit shows a map).
			GumuPage page = Enter();
			page.OnSearch();
			Pump(() => !page.m_kControl.CouldAction(), "the search to start");
			Pump(() => page.m_kControl.CouldAction(), "the search to end");
			MineralSelectDefendPage defend = OpenDefend(page);
			defend.selectCtrl.GetHeroIDList(0).Clear();

			defend.RightBottomBtn();
			ClickConfirm();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");

			Assert.DoesNotContain(StaticData.myGumuInfo.lsMiningInfo, m => m.pmid == 302);
			Enter();
			Assert.Empty(StaticData.myGumuInfo.lsMiningInfo.FindAll(m => m.type == MineralInfo.MineralType.Mine));
		}

		[Fact]
		public void SearchingShowsTheFoundMineAndPaysTheDiscountedCost()
		{
			GumuPage page = Enter();
			int cost = (int)(DictSearchCostBlo.GetCostByCurCount(StaticData.m_iCurSearchCount + 1) * page.m_kControl.m_fZheKou);
			int money = StaticData.myPlayerInfo.Money;

			page.OnSearch();
			Pump(() => !page.m_kControl.CouldAction(), "the search to start");
			Pump(() => page.m_kControl.CouldAction(), "the search to end");

			MineralInfo found = StaticData.myGumuInfo.lsMiningInfo.Find(m => m.type == MineralInfo.MineralType.Search);
			Assert.Equal(301, found.pmid);
			Assert.Equal(money - cost, StaticData.myPlayerInfo.Money);
			Assert.NotNull(page.m_kControl.m_trFImg);
		}

		[Fact]
		public void MovingLeftFromTheSearchedMineShowsTheOwnMineAndNoFurther()
		{
			GumuPage page = Enter();
			page.OnSearch();
			Pump(() => !page.m_kControl.CouldAction(), "the search to start");
			Pump(() => page.m_kControl.CouldAction(), "the search to end");
			Assert.Equal(1, page.m_kControl.m_nCurShowIndex);

			page.OnLeft();
			Pump(() => !page.m_kControl.CouldAction(), "the move to start");
			Pump(() => page.m_kControl.CouldAction(), "the move to end");
			Assert.Equal(0, page.m_kControl.m_nCurShowIndex);
			Assert.Equal(302, page.m_kControl.m_trFImg.GetComponent<MineralMap>().m_kInfo.pmid);

			page.OnLeft();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			Assert.Equal(0, page.m_kControl.m_nCurShowIndex);
		}

		[Fact]
		public void TheAttackPageClosingBringsTheMinePageBack()
		{
			GumuPage page = Enter();
			GumuPage.curMineralInfo = new MineralInfo(new Com.Cyvenex.H1.Communication.MineralSearchInfo { PMId = 301, PId = 20002 });
			page.m_kControl.EnterToBattle();
			Pump(() => !page.m_kControl.CouldAction(), "the attack page to open");

			Page attack = PageManager.instance.m_currentPage.GetComponent<MineralSelectAttackPage>();
			attack.Close();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
		}

		[Fact]
		public void TheDefenceHistoryListsTheNewestFirstAndItsCloseKeepsTheUnclaimedMark()
		{
			GumuPage page = Enter();
			page.OnShowHistory();
			Pump(() => page.GetComponentsInChildren<DefendHistory>().Length > 0, "the defence history");

			DefendHistory history = page.GetComponentsInChildren<DefendHistory>()[0];
			// The newest battle first: the one taken already, then the older one still to claim.
			DefendHistoryItem[] rows = history.GetComponentsInChildren<DefendHistoryItem>();
			Assert.Equal(new[] { false, true }, System.Array.ConvertAll(rows, r => r.powerButton.activeSelf));
			history.Close();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			Assert.True(page.m_objBackDefendRed.activeSelf);
		}

		[Fact]
		public void AWonAttackMakesTheMineOwnAndAsksForItsDefenders()
		{
			GumuData data = new GumuData(new Com.Cyvenex.H1.Communication.SCAskPlayerMineralList());
			MineralInfo searched = new MineralInfo(new Com.Cyvenex.H1.Communication.MineralSearchInfo { PMId = 7, PId = 9 });
			data.lsMiningInfo.Add(searched);
			GumuPage.curMineralInfo = searched;

			data.BatttleOverRefresh(8);

			Assert.Equal(MineralInfo.MineralType.Mine, searched.type);
			Assert.Equal(8, searched.pmid);
			Assert.True(searched.m_bIsDefend);
			Assert.Empty(searched.defender.lsHeros);
		}

		// The searched mine's attack page with the player's heroes at a level, opened by the mine state machine.
		private static MineralSelectAttackCtrl OpenAttack(GumuPage page, int level)
		{
			page.OnSearch();
			Pump(() => !page.m_kControl.CouldAction(), "the search to start");
			Pump(() => page.m_kControl.CouldAction(), "the search to end");
			PagePrefab.GuideDone();
			StaticData.m_MGisAttack.Clear();
			StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
			foreach (UIHero hero in StaticData.HeroDict)
				hero.SetHeroData(new Com.Cyvenex.H1.DbModel.InstPlayerHero { Id = hero.HeroId, HeroId = hero.HeroId, HQId = 1, LevelId = level, StartId = 1 });
			// The mine and its holder are set as its map's click sets them; the page opens as the enemy panel's battle button opens it.
			GumuPage.curMineralInfo = StaticData.myGumuInfo.lsMiningInfo.Find(m => m.type == MineralInfo.MineralType.Search);
			GumuPage.curDefender = GumuPage.curMineralInfo.defender;
			page.m_kControl.EnterToBattle();
			Pump(() => !page.m_kControl.CouldAction(), "the attack page to open");
			MineralSelectAttackCtrl ctrl = (MineralSelectAttackCtrl)PageManager.instance.m_currentPage.GetComponent<MineralSelectAttackPage>().ctl;
			Pump(() => ctrl.m_List.Count == 5 && ctrl.CouldSelectHero(), "the roster");
			return ctrl;
		}

		[Fact]
		public void AnAttackFromTheAttackPageIsFoughtReportedAndTheWonMineAsksForDefenders()
		{
			GumuPage page = Enter();
			MineralSelectAttackCtrl ctrl = OpenAttack(page, 40);
			PagePrefab.Click(ctrl, 1, 1);
			PagePrefab.Click(ctrl, 2, 2);
			Assert.Equal(new List<int> { 1, 2 }, StaticData.m_MGisAttack);

			// The confirm's request goes out here with the page's own reply handler, on fixed seeds. That handler sets the
			// mine's defenders as the enemies, then stops at PrepairPlayerHeros, which looks each hero up by MineralAttackHero.ceh
			// (obfuscated, never set): the team goes in under its plain ids.
			var begun = (NetWork.Layer.HttpHandler)System.Delegate.CreateDelegate(typeof(NetWork.Layer.HttpHandler), ctrl, "ToBattleDone");
			var request = new CSBeginAttackMineral();
			foreach (int id in StaticData.m_MGisAttack)
				request.heroCheckInfos.Add(new HeroCheckInfo { heroId = id, spareHP = 100 });
			StaticData.levelDatas.BattleType = CopyType.LEVEL; // not the mine's, so the wait below is for this reply
			NetManager.Instance.SendHttp(10134, request, (reply, ok) =>
			{
				var seeds = (SCBeginAttackMineral)reply.csb;
				seeds.randomSeed = seeds.seed = 1;
				begun(reply, ok);
			});
			Pump(() => StaticData.levelDatas.copyType == CopyType.TREASURE, "the begin reply");
			Assert.Equal(2, Assert.Single(StaticData.levelDatas.enemies[0]).mId);
			StaticData.PrepairPlayerHeros(StaticData.m_MGisAttack);
			ManagerController.Instance.UIToBattle();

			BattleManager manager = ManagerController.Instance.battleManager;
			Pump(() =>
			{
				if (manager._battleUI._battleDialog.stories != null)
					manager._battleUI._battleDialog.panel.SendMessage("OnClick");
				return manager._curFieldState != null && manager._curFieldState.mState == BattleStateType.RESULT
					&& (manager._battleUI.winPanel.activeSelf || manager._battleUI.losePanel.activeSelf);
			}, "the result screen");
			// The report (10136) won the mine: it is the player's now, on the server too, and wants its defenders.
			Assert.True(manager._battleUI.winPanel.activeSelf);
			Assert.Equal(MineralInfo.MineralType.Mine, GumuPage.curMineralInfo.type);
			Assert.True(GumuPage.curMineralInfo.m_bIsDefend);
			// The heroes' HP after the fight is kept for their next attack.
			Assert.Equal(new[] { 1, 2 }, new List<int>(StaticData.attackEnemys.attackHeroMaps.Keys).ToArray());

			manager._battleUI.winPanel.SendMessage("OnClick");
			Pump(() => !ManagerController.Instance.inBattle, "the way back to the pages");
			// The attack page closes and the mine page goes on to the defender setup of the won mine.
			PageManager.instance.m_currentPage.GetComponent<MineralSelectAttackPage>().Close();
			Pump(() => PageManager.instance.m_currentPage.name == "MineralSelectDefends", "the defender setup");
			PageManager.instance.m_currentPage.GetComponent<MineralSelectDefendPage>().Close();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			// It is listed under the player, at the player's level.
			Assert.Contains(StaticData.myGumuInfo.lsMiningInfo, m => m.pmid == 301 && m.type == MineralInfo.MineralType.Mine && m.defender.playerLv == 12);
		}

		[Fact]
		public void AHeroUnderTheLevelLimitIsRefusedOnTheAttackPage()
		{
			MineralSelectAttackCtrl ctrl = OpenAttack(Enter(), MineralSelectAttackCtrl.levelLimit - 1);
			ctrl.m_List.Find(o => o.name == "1").SendMessage("OnClick");

			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Empty(StaticData.m_MGisAttack);
		}
	}
}
