using Tests.Mineral;
using UI;
using Xunit;

namespace Tests.Expedition
{
	public class WorldBossTests : ModeTest
	{
		private static WorldBossPage Enter()
		{
			StaticData.worldBossData = new WorldBossData();
			WorldBossPage page = (WorldBossPage)PageManager.GetInstance().OpenPage("WorldBossPage", string.Empty);
			Pump(() => StaticData.worldBossData.state != WORLD_BOSS_STATE.NONE, "the world boss reply");
			return page;
		}

		[Fact]
		public void EnteringKeepsTheServersBossInTheOneBossState()
		{
			Enter();

			Assert.Equal(WORLD_BOSS_STATE.OPEN, StaticData.worldBossData.state);
			Assert.NotNull(StaticData.worldBossData.bossModel);
			Assert.True(StaticData.worldBossData.bossTotalHp > 0);
		}

		[Fact]
		public void AutoFightWaitsWhileTheBossIsDeadAndAsksForATeamOnceItLives()
		{
			StaticData.worldBossData = new WorldBossData { state = WORLD_BOSS_STATE.OPEN, bossCurrentHp = 0 };
			StaticData.worldBossCamp = new System.Collections.Generic.List<int>();
			WorldBossAuto auto = new UnityEngine.GameObject("auto").AddComponent<WorldBossAuto>();
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NORMAL_AUTO;
			PageManager.GetInstance();
			for (int i = 0; i < 10; i++)
			{
				UnityEngine.PlayerLoop.RunFrame();
			}
			Assert.NotEqual("SelectHero", PageManager.instance.m_currentPage == null ? null : PageManager.instance.m_currentPage.name);

			StaticData.worldBossData.bossCurrentHp = 100;
			Pump(() => PageManager.instance.m_currentPage != null && PageManager.instance.m_currentPage.name == "SelectHero", "the team selection");
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NONE;
			UnityEngine.Object.Destroy(auto.gameObject);
		}

		[Fact]
		public void BuyingTheNormalBuffPaysItsPriceAndMarksTheBuff()
		{
			WorldBossPage page = Enter();
			int ruby = StaticData.myPlayerInfo.Ruby;

			page.OnBuyNormalBuffButtonClick();
			ClickConfirm();
			Pump(() => StaticData.worldBossData.buffState == BUFF_STATE.ONCE, "the buff reply");

			Assert.Equal(ruby - WorldBossData.m_NormalBuffDiamondPrice, StaticData.myPlayerInfo.Ruby);
		}
	}
}
