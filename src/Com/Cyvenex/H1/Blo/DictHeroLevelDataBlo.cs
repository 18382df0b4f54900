/*
 * Reads level rows from DictLevelDao: either the list fetched with "LevelId" as the sort argument,
 * or a single row by id.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroLevelDataBlo
    {
        public static IList<DictLevel> GetAllHeroLevel()
        {
            return DictLevelDao.GetList(string.Empty, "LevelId");
        }

        public static DictLevel GetDictLevel(int levelId)
        {
            return DictLevelDao.GetModel(levelId);
        }

        /// <summary>
        /// The level number shown for the level id.
        /// </summary>
        public static int GetDictHeroLevelById(int levelId)
        {
            // The model is used without a null check, so if GetModel returns null for the id, this
            // throws NullReferenceException.
            return DictLevelDao.GetModel(levelId).LevelId;
        }
    }
}
