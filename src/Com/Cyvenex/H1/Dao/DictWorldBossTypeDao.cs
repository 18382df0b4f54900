/*
 * Loads Dict_WorldBoss_Type rows from SQLite into DictWorldBossType objects and keeps results in
 * CacheManager. GetModel fetches one type by WTId and GetList fetches a filtered, ordered set.
 * Each method checks the cache, queries only on a miss, converts rows with GenerateModel, releases
 * the query and then stores the result, so later identical calls are answered from the cache.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictWorldBossType类。
    /// </summary>
    public class DictWorldBossTypeDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictWorldBossTypeDao() { }

        /// <summary>
        /// Prefix of every cache key this class builds.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictWorldBossType";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictWorldBossType GenerateModel(SQLiteQuery q)
        {
            // Reads WTId as an integer and TypeDesc as a string from the current row; it is valid
            // only after Step has returned true.
            return new DictWorldBossType()
            {
                WTId = q.GetInteger("WTId"),
                TypeDesc = q.GetString("TypeDesc"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据WTId。
        /// </summary>
        public static DictWorldBossType GetModel(int WTId)
        {
            // For WTId 1 the key is "DictWorldBossType_1".
            string cacheKey = CACHE_TABLE + "_" + WTId;
            // IsExist is true for a cached null too, so an id that matched nothing returns null
            // without a new query.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictWorldBossType)model;
                else
                    return null;
            }
            DictWorldBossType entity = null;
            // Step is called once, so at most one row becomes the entity; otherwise the entity
            // stays null.
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT WTId,TypeDesc FROM Dict_WorldBoss_Type WHERE WTId=" + WTId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            query.Release();
            query = null;
            // Caching happens even when the entity is null.
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictWorldBossType> GetList(string whereClause, string orderClause)
        {
            // Only non-empty clauses extend the key. GetList(null, "WTId") caches under
            // "DictWorldBossType_WTId".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictWorldBossType>)CacheManager.Get(cacheKey);

            // Clauses are appended as raw SQL, WHERE before ORDER BY, each only when non-empty.
            string sql = "SELECT WTId,TypeDesc FROM Dict_WorldBoss_Type";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictWorldBossType> result = new List<DictWorldBossType>();
            // Every returned row becomes one object in read order. An empty result yields an empty
            // list that is still cached.
            while (query.Step())
            {
                DictWorldBossType dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            // The query is released after all rows have been read and before the list is cached.
            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
