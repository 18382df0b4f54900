/*
 * Reads the hero quality tables: the quality list fetched with "HQLevel" as the sort argument,
 * equipment and prop rows, and lookups that filter in memory on hero and quality ids.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroQualityBlo
    {
        public static List<DictHeroQuality> GetAll()
        {
            return (List<DictHeroQuality>)DictHeroQualityDao.GetList(string.Empty, "HQLevel");
        }

        public static List<DictHeroQualityEquip> GetAllHeroQualityEquip()
        {
            return (List<DictHeroQualityEquip>)DictHeroQualityEquipDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictHeroQualityProp> GetAllDictHeroQualityProp(string ids)
        {
            HashSet<int> set = new HashSet<int>();
            // Parses ids like the other Blo methods, but matches them against HeroId, so the
            // string lists hero ids.
            foreach (string s in (ids ?? string.Empty).Split(',')) { int id; if (int.TryParse(s.Trim(), out id)) set.Add(id); }
            return DictHeroQualityPropDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.HeroId)).ToList();
        }

        /// <summary>
        /// The quality level (frame number) of the quality id.
        /// </summary>
        public static int GetDictHeroQualityById(int hqId)
        {
            // HQLevel is read without a null check, so an id that GetModel can't find throws.
            return DictHeroQualityDao.GetModel(hqId).HQLevel;
        }

        /// <summary>
        /// The highest quality is the row count.
        /// </summary>
        public static int GetHeorQualityMax()
        {
            // With 10 quality rows the result is 10, whatever HQLevel values those rows hold.
            return GetAll().Count;
        }

        /// <summary>
        /// The props the hero gains at the quality.
        /// </summary>
        public static List<DictHeroQualityProp> GetHeroQualityAddions(int heroId, int hqId)
        {
            return DictHeroQualityPropDao.GetList(string.Empty, string.Empty).Where(x => x.HeroId == heroId && x.HQId == hqId).ToList();
        }
    }
}
