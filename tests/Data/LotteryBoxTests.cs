/*
 * Checks that LotteryBoxData takes box type 2's settings from its dictionary row: its name, a
 * refresh time of 86400 seconds (one day), free counts and cost.
 */
using Com.Cyvenex.H1.Dao;
using Xunit;

namespace Tests.Data
{
    [Collection("Data")]
    public class LotteryBoxTests
    {
        [Fact]
        public void BoxType_LoadsSettingsAndCost()
        {
            DataDb.UseFull();
            var box = new LotteryBoxData(DictBoxTypeDao.GetModel(2));
            Assert.Equal("金宝箱", box.m_typeName);
            Assert.Equal(86400, box.m_rCTime);
            Assert.Equal(1, box.m_freeCount);
            Assert.Equal(0, box.m_limitFreeCount);
            Assert.Equal(280, box.m_cost);
            Assert.Equal(2, box.m_swb);
        }
    }
}
