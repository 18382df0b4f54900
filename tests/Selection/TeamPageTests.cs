using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Tests.Mineral;
using UI;
using Xunit;

namespace Tests.Selection
{
	public class TeamPageTests : ModeTest
	{
		// Six owned heroes (the sixth, the stage boss, under its plain id), each loaded as the begin-game data loads it.
		private static List<int> OwnSix(int level)
		{
			PagePrefab.GuideDone();
			foreach (DictHero data in Com.Cyvenex.H1.Dao.DictHeroDao.GetList("TypeClassId=1", string.Empty))
				StaticData.HeroDict.Add(data.HeroId, new UIHero(data));
			List<int> ids = new List<int>();
			foreach (UIHero hero in StaticData.HeroDict)
			{
				hero.SetHeroData(new InstPlayerHero { Id = hero.HeroId, HeroId = hero.HeroId, HQId = 1, LevelId = level, StartId = 1 });
				ids.Add(hero.HeroId);
			}
			return ids;
		}

		// The "SelectHero" page as the arena opens it for a rival: at most five, a sixth refused, a pick taken back.
		[Fact]
		public void TheArenaTeamTakesFiveAndRefusesTheSixth()
		{
			List<int> ids = OwnSix(5);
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

		// The mine-attack team takes heroes from level 35 on.
		[Fact]
		public void TheMineAttackTeamTakesHeroesFromLevel35()
		{
			List<int> ids = OwnSix(35);
			UIHero.GetHeroById(ids[5]).SetHeroData(new InstPlayerHero { Id = ids[5], HeroId = ids[5], HQId = 1, LevelId = 34, StartId = 1 });
			StaticData.m_MGisAttack = new List<int>();
			MineralSelectAttackPage page = (MineralSelectAttackPage)PageManager.GetInstance().OpenPage("MineralSelectAttacks", string.Empty);
			SelectHeroCtrlBase ctrl = page.m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 6 && ctrl.CouldSelectHero(), "the roster");

			PagePrefab.Click(ctrl, ids[5], 0);
			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), Tests.Start.StartHelper.BoxText("PopupText"));
			PagePrefab.Click(ctrl, ids[0], 1);
			Assert.Equal(new List<int> { ids[0] }, StaticData.m_MGisAttack);
			PagePrefab.Click(ctrl, ids[0], 0);
			Assert.Empty(StaticData.m_MGisAttack);
		}
	}
}
