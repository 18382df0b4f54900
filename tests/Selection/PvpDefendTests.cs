using System.Collections.Generic;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Selection
{
	public class PvpDefendTests : ModeTest
	{
		// Six heroes can defend; the page is opened as the start opens it and its roster built.
		private static PVPSetDefendPage Open(List<int> ids)
		{
			// The sixth (the stage boss) joins the player's heroes under its plain id.
			foreach (Com.Cyvenex.H1.DbModel.DictHero data in Com.Cyvenex.H1.Dao.DictHeroDao.GetList("TypeClassId=1", string.Empty))
				StaticData.HeroDict.Add(data.HeroId, new UIHero(data));
			foreach (UIHero hero in StaticData.HeroDataList)
			{
				hero.IsHaveMercenary = ids.Count < 6;
				if (hero.IsHaveMercenary)
					ids.Add(hero.HeroId);
			}
			StaticData.PvpDefendHeroIDList = new List<int>();
			Pvp.IsForce = false;
			PVPSetDefendPage page = (PVPSetDefendPage)PageManager.GetInstance().OpenPage("PVPSetDefendPage", string.Empty);
			Pump(() => page.m_SelectHeroCtrl.m_List.Count == ids.Count && page.m_SelectHeroCtrl.CouldSelectHero(), "the defence roster");
			return page;
		}

		[Fact]
		public void PickingFillsTheTeamUpToFiveUnpickingEmptiesItAndConfirmForcesTheDefence()
		{
			List<int> ids = new List<int>();
			PVPSetDefendPage page = Open(ids);

			PagePrefab.Click(page.m_SelectHeroCtrl, ids[0], 1);
			Assert.Equal(new List<int> { ids[0] }, StaticData.PvpDefendHeroIDList);

			PagePrefab.Click(page.m_SelectHeroCtrl, ids[0], 0);
			Assert.Empty(StaticData.PvpDefendHeroIDList);

			for (int i = 0; i < 6; i++)
				PagePrefab.Click(page.m_SelectHeroCtrl, ids[i], System.Math.Min(i + 1, 5));
			Assert.Equal(5, StaticData.PvpDefendHeroIDList.Count);
			Assert.DoesNotContain(ids[5], StaticData.PvpDefendHeroIDList);

			page.RightBottomBtn();
			Assert.True(Pvp.IsForce);
		}
	}
}
