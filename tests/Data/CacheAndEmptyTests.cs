/*
 * Checks how CacheManager keeps DAO lookups: a miss is stored under a DictHero_<id> key with a
 * null value, Clear drops hits and misses alike, and with empty tables the Blo getters fall back
 * to defaults or throw.
 */
using System;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Dao;
using Xunit;

namespace Tests.Data
{
    [Collection("Data")]
    public class CacheAndEmptyTests
    {
        [Fact]
        public void CachedMiss_StaysNull_SetOverwrites_AndListIsShared()
        {
            DataDb.UseFull();
            Assert.Null(DictHeroDao.GetModel(999));
            Assert.True(CacheManager.IsExist("DictHero_999"));
            Assert.Null(CacheManager.Get("DictHero_999"));
            CacheManager.Set("row", 1);
            CacheManager.Set("row", 2);
            Assert.Equal(2, CacheManager.Get("row"));
            // Both calls must return the same list instance, not equal copies.
            Assert.Same(DictShopBlo.GetAllShops(), DictShopBlo.GetAllShops());
        }

        [Fact]
        public void Clear_DropsRowsAndMisses()
        {
            DataDb.UseFull();
            DictHeroDao.GetModel(1);
            DictHeroDao.GetModel(999);
            CacheManager.Clear();
            Assert.False(CacheManager.IsExist("DictHero_1"));
            Assert.False(CacheManager.IsExist("DictHero_999"));
            Assert.Equal("萧峰", DictHeroDao.GetModel(1).HeroName);
        }

        [Fact]
        public void EmptyTables_GiveTheBloDefaults()
        {
            DataDb.UseEmpty();
            try
            {
                Assert.Empty(DictHerosBlo.GetAllHeros());
                Assert.Equal(2, DictVIPDataBlo.GetMineralMaxCountByVip(0));
                Assert.Throws<ArgumentOutOfRangeException>(() => DictSearchCostBlo.GetCostByCurCount(1));
            }
            finally
            {
                // Restored in finally so later tests in the collection see the full data even if
                // an assertion fails.
                DataDb.UseFull();
            }
        }
    }
}
