using System.Collections.Generic;
using System.Text.RegularExpressions;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    /// <summary>
    /// Fight power tables: hero star and level, hero quality, equipment enchant level and skills.
    /// </summary>
    public class DictFightPowerBlo
    {
        public static List<DictEquipLevelFightPower> GetAllDictEquipLevelFightPower()
        {
            return (List<DictEquipLevelFightPower>)DictEquipLevelFightPowerDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictHeroQualityFightPower> GetAllHeroQualityFightPower(string ids)
        {
            return (List<DictHeroQualityFightPower>)DictHeroQualityFightPowerDao.GetList(
                "HeroId in (" + Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        public static List<DictHeroStarLevelFightPower> GetAllHeroStarLevelFightPower()
        {
            return (List<DictHeroStarLevelFightPower>)DictHeroStarLevelFightPowerDao.GetList(string.Empty, string.Empty);
        }

        public static int GetFighPowerByHeroIdAndHQId(int heroId, int hqId)
        {
            List<DictHeroQualityFightPower> list = (List<DictHeroQualityFightPower>)DictHeroQualityFightPowerDao.GetList("HeroId=" + heroId + " and HQId=" + hqId, string.Empty);
            return list.Count > 0 ? (int)list[0].FightPower : 0;
        }

        public static int GetFightPowerByEquipIdAndEnchantlevel(int goodsId, int level)
        {
            List<DictEquipLevelFightPower> list = (List<DictEquipLevelFightPower>)DictEquipLevelFightPowerDao.GetList("GoodsId=" + goodsId + " and LevelId=" + level, string.Empty);
            return list.Count > 0 ? (int)list[0].FightPower : 0;
        }

        /// <summary>
        /// The skill's base fight power plus its growth for each skill level.
        /// </summary>
        public static int GetFightPowerBySkillId(int skillId, int level)
        {
            DictHeroSkill skill = DictHeroSkillDao.GetModel(skillId);
            return skill != null ? skill.DefaultFightExp + skill.GrowUpFightExp * level : 0;
        }

        public static int GetFightPowerByStarIdAndLevelId(int starId, int level)
        {
            List<DictHeroStarLevelFightPower> list = (List<DictHeroStarLevelFightPower>)DictHeroStarLevelFightPowerDao.GetList("StarId=" + starId + " and LevelId=" + level, string.Empty);
            return list.Count > 0 ? list[0].FightPower : 0;
        }
    }
}
