/*
 * Loads Dict_WorldBoss_OpenTime rows from SQLite into DictWorldBossOpenTime objects, caching
 * results in CacheManager. GetModel fetches one row by WOId and GetList fetches rows by an
 * optional filter and sort. Each method tries the cache, queries only on a miss, maps rows through
 * GenerateModel, releases the query and stores the result for reuse by later identical calls.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictWorldBossOpenTime类。
    /// </summary>
    public class DictWorldBossOpenTimeDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictWorldBossOpenTimeDao() { }

        /// <summary>
        /// Prefix of all cache keys used here.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictWorldBossOpenTime";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictWorldBossOpenTime GenerateModel(SQLiteQuery q)
        {
            // Reads four integer columns from the current row. It must be called only after Step
            // has returned true.
            return new DictWorldBossOpenTime()
            {
                WOId = q.GetInteger("WOId"),
                BeginMinute = q.GetInteger("BeginMinute"),
                EndMinute = q.GetInteger("EndMinute"),
                WTId = q.GetInteger("WTId"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据WOId。
        /// </summary>
        public static DictWorldBossOpenTime GetModel(int WOId)
        {
            // For WOId 2 the key is "DictWorldBossOpenTime_2".
            string cacheKey = CACHE_TABLE + "_" + WOId;
            // A key holding null from an earlier miss still counts as a hit and returns null.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictWorldBossOpenTime)model;
                else
                    return null;
            }
            DictWorldBossOpenTime entity = null;
            // At most one row is read; if WOId matches nothing, the entity stays null.
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT WOId,BeginMinute,EndMinute,WTId FROM Dict_WorldBoss_OpenTime WHERE WOId=" + WOId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            query.Release();
            query = null;
            // Even a null entity is cached, which is what makes the null branch above reachable.
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictWorldBossOpenTime> GetList(string whereClause, string orderClause)
        {
            // Each non-empty clause adds "_" and its text. GetList("WTId=1", "BeginMinute") caches
            // under "DictWorldBossOpenTime_WTId=1_BeginMinute".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictWorldBossOpenTime>)CacheManager.Get(cacheKey);

            // WHERE and ORDER BY are appended as raw text, in that order, only when their clauses
            // are non-empty.
            string sql = "SELECT WOId,BeginMinute,EndMinute,WTId FROM Dict_WorldBoss_OpenTime";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictWorldBossOpenTime> result = new List<DictWorldBossOpenTime>();
            // Collects every row; an empty result becomes an empty list, and that list is cached
            // too.
            while (query.Step())
            {
                DictWorldBossOpenTime dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            // The query is released after the loop has read all rows.
            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
