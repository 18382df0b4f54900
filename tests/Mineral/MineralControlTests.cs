using Com.Cyvenex.H1.Blo;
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
			Tests.Selection.PagePrefab.WithYuanLabels<MineralSelectDefendPage>("UI/Pages/MineralSelectDefends");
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
			Tests.Selection.PagePrefab.WithYuanLabels<MineralSelectAttackPage>("UI/Pages/MineralSelectAttacks");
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
	}
}
