/*
 * Reads Dict_Copy_Enemy_Skill_Level rows into DictCopyEnemySkillLevel objects and remembers each
 * result in CacheManager. GetModel retrieves one row by CESId and GetList retrieves rows chosen by
 * optional where and order text. Both build a key from cacheAlias and check the cache. On a miss
 * they query through SqliteGate, map rows with GenerateModel, release the reader and cache the
 * answer.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCopyEnemySkillLevelDao
    {
        #region 缓存

        /// <summary>
        /// Start of every cache key this class writes.
        /// </summary>
        private static readonly string cacheAlias = "DictCopyEnemySkillLevel";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Fills Id, CEId, HSId and SkillLev from integer columns of the current row. The names
        /// must match the SELECT lists in both query methods.
        /// </summary>
        private static DictCopyEnemySkillLevel GenerateModel(SQLiteQuery reader)
        {
            DictCopyEnemySkillLevel model = new DictCopyEnemySkillLevel();
            model.Id = reader.GetInteger("CESId");
            model.CEId = reader.GetInteger("CEId");
            model.HSId = reader.GetInteger("HSId");
            model.SkillLev = reader.GetInteger("SkillLev");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCopyEnemySkillLevel GetModel(int cESId)
        {
            // cESId 40 gives "DictCopyEnemySkillLevel_40".
            string cacheKey = cacheAlias + "_" + cESId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // A present key with a null value marks a CESId that had no row, so null is
                // returned without SQL.
                if (obj != null)
                {
                    return (DictCopyEnemySkillLevel)obj;
                }
                return null;
            }
            else
            {
                DictCopyEnemySkillLevel model = null;
                // Only the first row is read, because Step is called a single time.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT CESId,CEId,HSId,SkillLev FROM Dict_Copy_Enemy_Skill_Level WHERE CESId=" + cESId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
                // The model is cached even when it is null, which keeps a repeated miss from
                // querying again.
                CacheManager.Set(cacheKey, model);
                return model;
            }
        }


        #endregion

        #region GetList

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="where">后面会以and为连接条件, 例如a=1 and b=2</param>
        /// <param name="order">后面会以,为连接条件, 例如a,b</param>
        public static IList<DictCopyEnemySkillLevel> GetList(string where, string order)
        {
            // Where "CEId=25" and order "HSId" give "DictCopyEnemySkillLevel_CEId=25_HSId". With
            // neither argument the key is the bare alias.
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCopyEnemySkillLevel>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT CESId,CEId,HSId,SkillLev FROM Dict_Copy_Enemy_Skill_Level";
                // An empty where or order leaves its clause out. With neither, every row of the
                // table is returned.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCopyEnemySkillLevel> list = new List<DictCopyEnemySkillLevel>();
                while (reader.Step())
                {
                    DictCopyEnemySkillLevel model = GenerateModel(reader);
                    list.Add(model);
                }

                // An empty result set still caches and returns an empty list.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
