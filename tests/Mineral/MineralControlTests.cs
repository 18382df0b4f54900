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
			GumuPage page = (GumuPage)PageManager.GetInstance().OpenPage("Gumu", string.Empty);
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait for the user");
			return page;
		}

		[Fact]
		public void EnteringAsksTheMinesAndShowsThePlaceholderWithoutAny()
		{
			GumuPage page = Enter();

			Assert.Empty(StaticData.myGumuInfo.lsMiningInfo);
			Assert.True(page.m_objEmptyLabel.activeSelf);
			Assert.True(StaticData.m_iCurMaxMineralCount > 0);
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
		public void TheDefendPageClosingReloadsTheMinesAndBringsTheMinePageBack()
		{
			GumuPage page = Enter();
			page.OnSearch();
			Pump(() => !page.m_kControl.CouldAction(), "the search to start");
			Pump(() => page.m_kControl.CouldAction(), "the search to end");
			GumuPage.curMineralInfo = StaticData.myGumuInfo.lsMiningInfo[0];
			GumuPage.curDefender = GumuPage.curMineralInfo.defender;
			page.m_kControl.EnterToDefend();
			Pump(() => !page.m_kControl.CouldAction(), "the defend page to open");

			PageManager.instance.m_currentPage.GetComponent<MineralSelectDefendPage>().Close();
			Pump(() => page.m_kControl.CouldAction(), "the mine page to wait again");
			Assert.NotNull(page.m_kControl.m_trFImg);
		}

		[Fact]
		public void TheDefenceHistoryOpensAndItsCloseKeepsTheUnclaimedMark()
		{
			GumuPage page = Enter();
			page.OnShowHistory();
			Pump(() => UnityEngine.Object.FindObjectOfType(typeof(DefendHistory)) != null, "the defence history");

			DefendHistory history = (DefendHistory)UnityEngine.Object.FindObjectOfType(typeof(DefendHistory));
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
