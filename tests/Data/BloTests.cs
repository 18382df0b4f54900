/*
 * Checks the static Blo lookups against the rows of the full dictionary database, one game area
 * per test, from heroes and star costs through VIP privileges, shops, tasks and guides to props.
 * The constructor points the game at a fresh copy of that database before each test. The shared
 * "Data" collection keeps these tests from running in parallel with the other classes that swap
 * the database.
 */
using System.Linq;
using Com.Cyvenex.H1.Blo;
using Xunit;

namespace Tests.Data
{
    [Collection("Data")]
    public class BloTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test starts on its own copy of the
        /// database with an empty cache.
        /// </summary>
        public BloTests() { DataDb.UseFull(); }

        [Fact]
        public void HeroList_HoldsOnlyTypeClassZero()
        {
            var heros = DictHerosBlo.GetAllHeros();
            // The list must hold exactly ids 1 to 5; sorting first makes the check independent of
            // the order the rows come back in.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, heros.Select(h => h.HeroId).OrderBy(i => i));
            Assert.Equal("萧峰", heros.First(h => h.HeroId == 1).HeroName);
        }

        [Fact]
        public void StarGrowth_ByHeroAndStar_ZeroWithoutRow()
        {
            // The third argument compares to three decimal places, since float values such as 2.8
            // have no exact binary form.
            Assert.Equal(2.8f, DictHeroStarBlo.GetSTRGrowthById(1, 2), 3);
            Assert.Equal(2.3f, DictHeroStarBlo.GetAGIGrowthById(3, 1), 3);
            // For hero 1 at star 9 the getter returns 0 instead of throwing, the case the test's
            // name calls a missing row.
            Assert.Equal(0f, DictHeroStarBlo.GetINTGrowthById(1, 9));
            // The ids arrive as one string holding more than the two ids; the call must still
            // return ten rows.
            Assert.Equal(10, DictHeroStarBlo.GetAll("1,2; drop table x").Count);
        }

        [Fact]
        public void StarTable_CostsAndCaps()
        {
            // The star table tops out at level 5, and level 6 (checked below) gives a zero
            // experience cap.
            Assert.Equal(5, DictStarDataBlo.GetHeroMaxStarLevel());
            Assert.Equal(20000, DictStarDataBlo.GetDictHeroStarLevelUpCost(2));
            Assert.Equal(50, DictStarDataBlo.GetDictHeroStarExpMaxById(3));
            Assert.Equal(0, DictStarDataBlo.GetDictHeroStarExpMaxById(6));
            Assert.Equal(5, DictStarDataBlo.GetHeroReturnSpNum(1));
        }

        [Fact]
        public void SkillLevels_AndUpgradeCost()
        {
            // Skill 102 has levels with order numbers 1 and 5, compared in sequence, so the order
            // returned matters.
            Assert.Equal(new[] { 1, 5 }, DictHeroSkillLevelBlo.GetSkillLevelInfo(102).Select(l => l.OrderNum));
            Assert.Equal(1500, DictHeroSkillLevelBlo.GetSkillLevelUpCostGold(3));
            Assert.Equal(0, DictHeroSkillLevelBlo.GetSkillLevelUpCostGold(99));
        }

        [Fact]
        public void VipPrivileges()
        {
            Assert.Equal(20, DictVIPDataBlo.GetWipeOutJuanByVIPLevel(2));
            Assert.Equal(15, DictVIPDataBlo.GetUpgradeSkillMaxNumByVIPLevel(2));
            Assert.Equal(2, DictVIPDataBlo.GetBuySkillPointFunctionOpenLevel());
            Assert.Equal(5, DictVIPDataBlo.GetGoldFingleMaxCountByVIPLevel(3));
            Assert.Equal(4, DictVIPDataBlo.GetVIPLevelById(4));
            Assert.Equal(300, DictVIPDataBlo.GetVIPLevelUpMaxById(1));
            Assert.Equal(0, DictVIPDataBlo.GetVIPLevelUpMaxById(5));
            // Function 62 opens at VIP level 2: level 1 is refused and level 2 passes.
            Assert.False(DictVIPDataBlo.CheckFunctionOpenVIPLevel(1, 62));
            Assert.True(DictVIPDataBlo.CheckFunctionOpenVIPLevel(2, 62));
            Assert.Equal(3, DictVIPDataBlo.GetVipCount(3, 0, 59));
            Assert.Equal(1, DictVIPDataBlo.GetYuanZhengTotalTimesByVIP(9));
            Assert.Equal(4, DictVIPDataBlo.GetMineralMaxCountByVip(5));
            Assert.Equal(0, DictVipLevelBlo.GetVepLevelById(9));
        }

        [Fact]
        public void PlayerHead_BoundHeroOrOwnPicture()
        {
            // Head id 1 resolves to a hero's picture, id 6 to a picture of its own, and an unknown
            // id 99 to an empty string.
            Assert.Equal("hero1", DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId(1));
            Assert.Equal("head_default1", DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId(6));
            Assert.Equal(string.Empty, DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId(99));
            string name = DictPlayerInfoBlo.GetRandomName();
            // The generated name passes if it starts with any of the four listed surnames, whether
            // one or two characters long.
            Assert.Contains(new[] { "李", "张", "慕容", "欧阳" }, f => name.StartsWith(f));
        }

        [Fact]
        public void Shops_ItemsTalksAndRecost()
        {
            Assert.Equal(4, DictShopBlo.GetAllShops().Count);
            Assert.Equal(201, DictShopItemBlo.GetShopItemById(2007, 2).SIId);
            Assert.Null(DictShopItemBlo.GetShopItemById(2007, 1));
            Assert.Equal(3, DictSellerTalkBlo.GetSellerTalksById(1).Count);
            // Shop 1 charges 20 at refresh count 2 and 100 at count 9, while shop 9 gives 0.
            Assert.Equal(20, DictShopReCostRuleBlo.GetReCostNumBySidAndReCount(1, 2));
            Assert.Equal(100, DictShopReCostRuleBlo.GetReCostNumBySidAndReCount(1, 9));
            Assert.Equal(0, DictShopReCostRuleBlo.GetReCostNumBySidAndReCount(9, 1));
        }

        [Fact]
        public void SearchCost_ExactOrLastRow()
        {
            Assert.Equal(20, DictSearchCostBlo.GetCostByCurCount(3));
            // Count 3 gives 20 and count 9 gives 80, the latter being what the test name calls the
            // last row.
            Assert.Equal(80, DictSearchCostBlo.GetCostByCurCount(9));
        }

        [Fact]
        public void Tasks_TitleRewardsTargets()
        {
            Assert.Equal("关注游戏", DictTaskDataBlo.GetTaskTitleById(7));
            Assert.Equal(string.Empty, DictTaskDataBlo.GetTaskTitleById(99));
            Assert.Equal(10, DictTaskDataBlo.GetTaskLevelLimit(5));
            Assert.Equal(2, DictTaskDataBlo.GetTaskRewardsById(1).Count);
            Assert.Single(DictTaskDataBlo.GetTaskTargetsById(7));
            Assert.Equal(18, DictTaskDataBlo.GetAll().Count);
        }

        [Fact]
        public void UserGuide_IdsLimitsAndUnlocks()
        {
            Assert.Equal(103, DictUserGuideBlo.GetUserGuideID(2, 3));
            Assert.Equal(10, DictUserGuideBlo.GetUserGuideLimit(2, 3).ColumnValueOpt);
            Assert.Null(DictUserGuideBlo.GetUserGuideLimit(2, 99));
            // Unlocks between levels 4 and 10 are four guide ids; sorting makes the order returned
            // irrelevant.
            Assert.Equal(new[] { 103, 105, 108, 112 }, DictUserGuideBlo.GetUnlockUserGuideModelsByLevel(4, 10).OrderBy(i => i));
            Assert.Equal("商店", DictUserGuideBlo.GetDictUserGuideByUGId(102).Name);
        }

        [Fact]
        public void Modules_UnlocksAndCooling()
        {
            Assert.Equal(15, DictModuleBlo.GetModuleLimitedBlo().Count);
            // Each unlocked module name is followed by one space, so the string ends with a
            // trailing space.
            Assert.Equal("华山论剑 精炼 远征 竞技场 ", DictModuleBlo.GetModuleLimitUnLock(3, 10));
            Assert.Equal(300, DictModuleCoolingBlo.GetCoolingCastById(2));
            Assert.Equal(50, DictModuleCoolingBlo.GetCoolingCastById(9));
        }

        [Fact]
        public void PlayerLevel_MaxAndGoldFinger()
        {
            Assert.Equal(41, DictPlayerLevelBlo.GetPlayerMaxLevel());
            Assert.Equal(3, DictPlayerLevelBlo.GetPlayerGoldFingerNumByLevel(4));
            Assert.Equal(0, DictPlayerLevelBlo.GetPlayerGoldFingerNumByLevel(99));
        }

        [Fact]
        public void PropName()
        {
            Assert.Equal("力量", DictPropBlo.GetPropNameById(3));
        }
    }
}
