using System.Collections.Generic;
using UI;
using Tests.Start;
using UnityEngine;

namespace Tests.Selection
{
	// What the missing lobby and prefabs hold for the selection pages.
	internal static class PagePrefab
	{
		// The lobby's guide object, as the host places it.
		public static void Lobby()
		{
			if (GameObject.FindWithTag("GuideManager") == null)
			{
				GameObject guide = PlayerLoop.Placeholder("GuideManager");
				guide.AddComponent<UI.GuideManager>();
				guide.tag = "GuideManager";
			}
		}

		// The lobby's guide object, and a guide record with the selection steps done.
		public static void GuideDone()
		{
			Lobby();
			StaticData.userData.guideInfo = new UIUserGuide(0, 0, 0, false);
			StaticData.userData.guideInfo.isShowed[0] = StaticData.userData.guideInfo.isShowed[4] = true;
			StaticData.userData.guideInfo.isShowed[(int)PlayerGuideInto.into_firstlvel] = true;
		}

		// The player's heroes and, owned by hand, the dictionary's others up to six (the sixth, the stage boss, under its plain
		// id): a team limit of five needs a sixth hero.
		public static List<int> OwnSix()
		{
			Lobby();
			foreach (Com.Cyvenex.H1.DbModel.DictHero data in Com.Cyvenex.H1.Dao.DictHeroDao.GetList("TypeClassId=1", string.Empty))
				StaticData.HeroDict.Add(data.HeroId, new UIHero(data));
			List<int> ids = new List<int>();
			foreach (UIHero hero in StaticData.HeroDict)
			{
				if (!hero.HaveHero)
					hero.SetHeroData(new Com.Cyvenex.H1.DbModel.InstPlayerHero { Id = hero.HeroId, HeroId = hero.HeroId, HQId = 1, LevelId = 5, StartId = 1 });
				ids.Add(hero.HeroId);
			}
			return ids;
		}

		// A click on the hero's roster card, then the frames until the team bar holds teamSize.
		public static void Click(SelectHeroCtrlBase ctrl, int heroId, int teamSize)
		{
			ctrl.m_List.Find(o => o.name == heroId.ToString()).SendMessage("OnClick");
			StartHelper.Pump(() => ctrl.m_BottomTeamList.Count == teamSize && ctrl.CouldSelectHero(), "the team bar to settle");
		}
	}
}
