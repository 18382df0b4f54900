/*
 * Opens the PVP defence page through PageManager and waits until its roster is filled and
 * CouldSelectHero allows picks. PagePrefab.Click then taps cards and waits for the expected
 * team-bar size, while the assertions read StaticData.PvpDefendHeroIDList and Pvp.IsForce.
 */
using System.Collections.Generic;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Selection
{
	public class PvpDefendTests : ModeTest
	{
		// The player's heroes can defend; the page lists them, the confirm button forces the defence and closes it.
		[Fact]
		public void TheDefencePageListsThePlayersHeroesAndItsConfirmForcesTheDefence()
		{
			// Reset first, so that a true value later can only come from the confirm button.
			Pvp.IsForce = false;
			PagePrefab.Lobby();
			PVPSetDefendPage page = (PVPSetDefendPage)PageManager.GetInstance().OpenPage("PVPSetDefendPage", string.Empty);
			SelectHeroCtrlBase ctrl = page.m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the defence roster");

			PagePrefab.Click(ctrl, 2, 1);
			Assert.Equal(new List<int> { 2 }, StaticData.PvpDefendHeroIDList);
			UICamera.Click(GameObject.Find("PageManager/PVPSetDefendPage/RightBottomBtn"));
			Assert.True(Pvp.IsForce);
			Assert.NotSame(page, PageManager.instance.m_currentPage);
		}

		[Fact]
		public void PickingFillsTheTeamUpToFiveAndUnpickingEmptiesIt()
		{
			List<int> ids = PagePrefab.OwnSix();
			StaticData.PvpDefendHeroIDList = new List<int>();
			PVPSetDefendPage page = (PVPSetDefendPage)PageManager.GetInstance().OpenPage("PVPSetDefendPage", string.Empty);
			Pump(() => page.m_SelectHeroCtrl.m_List.Count == 6 && page.m_SelectHeroCtrl.CouldSelectHero(), "the defence roster");

			PagePrefab.Click(page.m_SelectHeroCtrl, ids[0], 1);
			// Clicking the same card again takes the hero back out, so the expected bar size drops
			// to 0.
			PagePrefab.Click(page.m_SelectHeroCtrl, ids[0], 0);
			Assert.Empty(StaticData.PvpDefendHeroIDList);

			for (int i = 0; i < 6; i++)
				PagePrefab.Click(page.m_SelectHeroCtrl, ids[i], System.Math.Min(i + 1, 5));
			Assert.Equal(5, StaticData.PvpDefendHeroIDList.Count);
			Assert.DoesNotContain(ids[5], StaticData.PvpDefendHeroIDList);
		}
	}
}
