using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    /// <summary>
    /// Enchant levels of equipment by goods quality (Dict_Equip_Quality_Level).
    /// </summary>
    public static class DictEquipEnchantData
    {
        public static List<DictEquipQualityLevel> GetAllEquipQualityLevel()
        {
            return (List<DictEquipQualityLevel>)DictEquipQualityLevelDao.GetList(string.Empty, "GQId,LevelNum");
        }

        private static DictEquipQualityLevel GetLevel(int quality, int level)
        {
            List<DictEquipQualityLevel> list = DictEquipQualityLevelDao.GetList(string.Empty, string.Empty).Where(x => x.GQId == quality && x.LevelNum == level).ToList();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// Name of the enchant level of an equipment of the quality; empty when there is no such level.
        /// </summary>
        public static string GetEnchantNameByLevelAndQuality(int quality, int level)
        {
            DictEquipQualityLevel row = GetLevel(quality, level);
            return row != null ? row.EnchantingName : string.Empty;
        }

        /// <summary>
        /// Enchant exp that the level takes for the quality; 0 when there is no such level.
        /// </summary>
        public static int GetEquipEnchantLevelUpExp(int level, int quality)
        {
            DictEquipQualityLevel row = GetLevel(quality, level);
            return row != null ? row.ExpNum : 0;
        }
    }
}
