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
