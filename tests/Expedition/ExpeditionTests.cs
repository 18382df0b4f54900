using Tests.Mineral;
using UI;
using Xunit;

namespace Tests.Expedition
{
	public class ExpeditionTests : ModeTest
	{
		[Fact]
		public void AskingTheExpeditionOpensTheMapAtTheServersStage()
		{
			StaticData.expeditionInfo = null;
			ExpeditionInfo.AskExpeditionInfo();
			Pump(() => StaticData.expeditionInfo != null && StaticData.expeditionInfo.IsComplete, "the expedition reply");

			Assert.Equal("YuanZhengPage", PageManager.instance.m_currentPage.name);
			Assert.Equal(1, StaticData.expeditionInfo.curIndex);
		}
	}
}
