/*
 * Loads Dict_WorldBoss_Rank_Reward rows from SQLite into DictWorldBossRankReward objects and keeps
 * them in CacheManager. GetModel fetches a single row by WRRId and GetList fetches many by
 * optional clauses. Both consult the cache first. On a miss they query, map each row through
 * GenerateModel, release the query and cache the outcome, so repeated calls with the same key skip
 * the database.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictWorldBossRankReward类。
    /// </summary>
    public class DictWorldBossRankRewardDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictWorldBossRankRewardDao() { }

        /// <summary>
        /// Prefix for every cache key this class writes.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictWorldBossRankReward";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictWorldBossRankReward GenerateModel(SQLiteQuery q)
        {
            // Reads eight integer columns from the current row. The SELECT lists below fetch ObjId
            // after PropId, but lookup is by name, so their order does not matter here.
            return new DictWorldBossRankReward()
            {
                WRRId = q.GetInteger("WRRId"),
                WTId = q.GetInteger("WTId"),
                RankBegin = q.GetInteger("RankBegin"),
                RankEnd = q.GetInteger("RankEnd"),
                ClassId = q.GetInteger("ClassId"),
                PropId = q.GetInteger("PropId"),
                ObjId = q.GetInteger("ObjId"),
                ValNum = q.GetInteger("ValNum"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据WRRId。
        /// </summary>
        public static DictWorldBossRankReward GetModel(int WRRId)
        {
            // For WRRId 15 the key is "DictWorldBossRankReward_15".
            string cacheKey = CACHE_TABLE + "_" + WRRId;
            // A cached null counts as a hit. An id that found no row before returns null without
            // querying.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictWorldBossRankReward)model;
                else
                    return null;
            }
            DictWorldBossRankReward entity = null;
            // Only the first matching row is read, because Step is called once.
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT WRRId,WTId,RankBegin,RankEnd,ClassId,PropId,ObjId,ValNum FROM Dict_WorldBoss_Rank_Reward WHERE WRRId=" + WRRId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            // The query is released on both the found and not-found paths, before caching.
            query.Release();
            query = null;
            // The entity is cached whether or not it is null.
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictWorldBossRankReward> GetList(string whereClause, string orderClause)
        {
            // Null and empty clauses add nothing. For whereClause "WTId=1" and orderClause
            // "RankBegin" the key becomes "DictWorldBossRankReward_WTId=1_RankBegin".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictWorldBossRankReward>)CacheManager.Get(cacheKey);

            // The raw clauses follow the base SELECT in WHERE-then-ORDER BY order, matching the
            // order used to build the key.
            string sql = "SELECT WRRId,WTId,RankBegin,RankEnd,ClassId,PropId,ObjId,ValNum FROM Dict_WorldBoss_Rank_Reward";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictWorldBossRankReward> result = new List<DictWorldBossRankReward>();
            // One object is added per row. No rows yields an empty list, which is still cached.
            while (query.Step())
            {
                DictWorldBossRankReward dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
