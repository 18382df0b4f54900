using System.Collections.Generic;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Selection
{
	public class TeamPageTests : ModeTest
	{
		// The stage page's battle button opens the team page on the stage's options with the player's heroes; a pick, the
		// confirm and its ask box save the team under the player's id (10001 in player.json) and begin the stage's battle.
		[Fact]
		public void AStagesTeamIsSavedForThePlayerAndBeginsTheBattle()
		{
			PagePrefab.Lobby();
			PageManager.GetInstance().OpenPage("BattleBefore", "CopyType=0&CopyID=1&SubCopyID=102&Slid=0");
			UICamera.Click(GameObject.Find("PageManager/BattleBefore/SelectHero"));
			SelectHeroCtrlBase ctrl = PageManager.instance.m_currentPage.GetComponent<SelectHeroNormalPage>().m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the player's heroes");

			PagePrefab.Click(ctrl, 1, 1);
			UICamera.Click(GameObject.Find("PageManager/SelectHero/RightBottomBtn"));
			ClickConfirm();
			Pump(() => ManagerController.Instance.inBattle, "the battle");
			Assert.Equal(102, StaticData.currentCopyId);
			Assert.Equal("1:", PlayerPrefs.GetString("10001normalCamp", string.Empty));
		}

		// The "SelectHero" page as the arena opens it for a rival: at most five, a sixth refused, a pick taken back.
		[Fact]
		public void TheArenaTeamTakesFiveAndRefusesTheSixth()
		{
			List<int> ids = PagePrefab.OwnSix();
			StaticData.pvpCamp = new List<int>();
			SelectHeroNormalPage page = (SelectHeroNormalPage)PageManager.GetInstance().OpenPage("SelectHero", "Class=19&CopyId=-1");
			SelectHeroCtrlBase ctrl = page.m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 6 && ctrl.CouldSelectHero(), "the roster");

			for (int i = 0; i < 6; i++)
				PagePrefab.Click(ctrl, ids[i], System.Math.Min(i + 1, 5));
			Assert.Equal(new HashSet<int>(ids.GetRange(0, 5)), new HashSet<int>(StaticData.myPvpList));

			PagePrefab.Click(ctrl, ids[2], 4);
			Assert.DoesNotContain(ids[2], StaticData.myPvpList);
			PagePrefab.Click(ctrl, ids[5], 5);
			Assert.Contains(ids[5], StaticData.myPvpList);
		}
	}
}
