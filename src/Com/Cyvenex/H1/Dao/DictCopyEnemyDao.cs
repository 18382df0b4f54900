/*
 * Maps Dict_Copy_Enemy rows to DictCopyEnemy objects and caches every result in CacheManager.
 * GetModel answers for a single CEId and GetList for a where and order pair. Both look up a
 * cacheAlias-based key first. On a miss they query SQLite, convert rows with GenerateModel,
 * release the reader and store the result, so a repeated request is served from the cache.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCopyEnemyDao
    {
        #region 缓存

        /// <summary>
        /// Keys for this class all begin with "DictCopyEnemy".
        /// </summary>
        private static readonly string cacheAlias = "DictCopyEnemy";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Most columns are read as integers, and HQInfluence is read as a double. The reader must
        /// already be on a row.
        /// </summary>
        private static DictCopyEnemy GenerateModel(SQLiteQuery reader)
        {
            DictCopyEnemy model = new DictCopyEnemy();
            model.Id = reader.GetInteger("CEId");
            model.CLId = reader.GetInteger("CLId");
            model.HeroId = reader.GetInteger("HeroId");
            model.HeroStarId = reader.GetInteger("HeroStarId");
            model.HQId = reader.GetInteger("HQId");
            model.HeroLev = reader.GetInteger("HeroLev");
            // Only a stored 1 counts as a boss. For example, 0 and 2 both give IsBoss false.
            model.IsBoss = reader.GetInteger("IsBoss") == 1;
            model.BattleOrder = reader.GetInteger("BattleOrder");
            model.DropMoney = reader.GetInteger("DropMoney");
            model.HQInfluence = reader.GetDouble("HQInfluence");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCopyEnemy GetModel(int cEId)
        {
            // cEId 25 gives "DictCopyEnemy_25".
            string cacheKey = cacheAlias + "_" + cEId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // A key holding null reflects an earlier lookup that found no row, and that null
                // is returned again.
                if (obj != null)
                {
                    return (DictCopyEnemy)obj;
                }
                return null;
            }
            else
            {
                DictCopyEnemy model = null;
                // When Step returns false, no row matched and the method returns and caches null.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT CEId,CLId,HeroId,HeroStarId,HQId,HeroLev,IsBoss,BattleOrder,DropMoney,HQInfluence FROM Dict_Copy_Enemy WHERE CEId=" + cEId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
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
        public static IList<DictCopyEnemy> GetList(string where, string order)
        {
            // Where "CLId=3" with order "BattleOrder" gives the key
            // "DictCopyEnemy_CLId=3_BattleOrder". Null or empty arguments add nothing to the key.
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCopyEnemy>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT CEId,CLId,HeroId,HeroStarId,HQId,HeroLev,IsBoss,BattleOrder,DropMoney,HQInfluence FROM Dict_Copy_Enemy";
                // The clauses reuse the same strings as the key, so every distinct query text has
                // its own cache entry.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCopyEnemy> list = new List<DictCopyEnemy>();
                while (reader.Step())
                {
                    DictCopyEnemy model = GenerateModel(reader);
                    list.Add(model);
                }

                // With no matching rows the cached and returned list is empty.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }

        #endregion
    }
}
