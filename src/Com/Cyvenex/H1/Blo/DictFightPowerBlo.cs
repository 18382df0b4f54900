/*
 * Looks up fight power from several tables. Some methods return a whole table, some filter by an
 * id list, and the single lookups filter in memory, take the first match and return 0 when nothing
 * matches. No method keeps state; each call fetches again through its Dao.
 */
using System.Collections.Generic;
using System.Linq;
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
            HashSet<int> set = new HashSet<int>();
            // ids is a comma-separated list: null counts as empty, parts are trimmed, and parts
            // that are not integers are skipped, so "3, 7,x" selects heroes 3 and 7.
            foreach (string s in (ids ?? string.Empty).Split(',')) { int id; if (int.TryParse(s.Trim(), out id)) set.Add(id); }
            return DictHeroQualityFightPowerDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.HeroId)).ToList();
        }

        public static List<DictHeroStarLevelFightPower> GetAllHeroStarLevelFightPower()
        {
            return (List<DictHeroStarLevelFightPower>)DictHeroStarLevelFightPowerDao.GetList(string.Empty, string.Empty);
        }

        public static int GetFighPowerByHeroIdAndHQId(int heroId, int hqId)
        {
            List<DictHeroQualityFightPower> list = DictHeroQualityFightPowerDao.GetList(string.Empty, string.Empty).Where(x => x.HeroId == heroId && x.HQId == hqId).ToList();
            // When several rows match the pair, the first one GetList returns is used; FightPower
            // is cast to int.
            return list.Count > 0 ? (int)list[0].FightPower : 0;
        }

        public static int GetFightPowerByEquipIdAndEnchantlevel(int goodsId, int level)
        {
            List<DictEquipLevelFightPower> list = DictEquipLevelFightPowerDao.GetList(string.Empty, string.Empty).Where(x => x.GoodsId == goodsId && x.LevelId == level).ToList();
            return list.Count > 0 ? (int)list[0].FightPower : 0;
        }

        /// <summary>
        /// The skill's base fight power plus its growth for each skill level.
        /// </summary>
        public static int GetFightPowerBySkillId(int skillId, int level)
        {
            DictHeroSkill skill = DictHeroSkillDao.GetModel(skillId);
            // Example: a base of 100, a growth of 20 and level 5 give 100 + 20 * 5 = 200; a null
            // model gives 0.
            return skill != null ? skill.DefaultFightExp + skill.GrowUpFightExp * level : 0;
        }

        public static int GetFightPowerByStarIdAndLevelId(int starId, int level)
        {
            List<DictHeroStarLevelFightPower> list = DictHeroStarLevelFightPowerDao.GetList(string.Empty, string.Empty).Where(x => x.StarId == starId && x.LevelId == level).ToList();
            return list.Count > 0 ? list[0].FightPower : 0;
        }
    }
}
