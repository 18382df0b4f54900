using System.Collections.Generic;
using System.Text.RegularExpressions;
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
            return (List<DictHeroQualityProp>)DictHeroQualityPropDao.GetList(
                "HeroId in (" + Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// The quality level (frame number) of the quality id.
        /// </summary>
        public static int GetDictHeroQualityById(int hqId)
        {
            return DictHeroQualityDao.GetModel(hqId).HQLevel;
        }

        /// <summary>
        /// The highest quality is the row count.
        /// </summary>
        public static int GetHeorQualityMax()
        {
            return GetAll().Count;
        }

        /// <summary>
        /// The props the hero gains at the quality.
        /// </summary>
        public static List<DictHeroQualityProp> GetHeroQualityAddions(int heroId, int hqId)
        {
            return (List<DictHeroQualityProp>)DictHeroQualityPropDao.GetList("HeroId=" + heroId + " and HQId=" + hqId, string.Empty);
        }
    }
}
