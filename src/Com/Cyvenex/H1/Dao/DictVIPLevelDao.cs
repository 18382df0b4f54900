/*
 * Loads Dict_VIP_Level rows from SQLite into DictVIPLevel objects and keeps them in CacheManager.
 * GetModel reads one level by VLId and GetList reads several using optional clauses. On a cache
 * miss each method queries, converts rows with GenerateModel, releases the query and caches the
 * result. On a hit it returns the cached value and does not touch the database.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictVIPLevel类。
    /// </summary>
    public class DictVIPLevelDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictVIPLevelDao() { }

        /// <summary>
        /// Prefix for every cache key this class uses.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictVIPLevel";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictVIPLevel GenerateModel(SQLiteQuery q)
        {
            // Reads the current row. StaticName is read as a string and the other three columns as
            // integers. Column names must agree with the SELECT lists.
            return new DictVIPLevel()
            {
                VLId = q.GetInteger("VLId"),
                LevNum = q.GetInteger("LevNum"),
                LevUpExp = q.GetInteger("LevUpExp"),
                StaticName = q.GetString("StaticName"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据VLId。
        /// </summary>
        public static DictVIPLevel GetModel(int VLId)
        {
            // For VLId 3 the key is "DictVIPLevel_3".
            string cacheKey = CACHE_TABLE + "_" + VLId;
            // IsExist is true even for a cached null, which short-circuits ids that matched
            // nothing before.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictVIPLevel)model;
                else
                    return null;
            }
            DictVIPLevel entity = null;
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT VLId,LevNum,LevUpExp,StaticName FROM Dict_VIP_Level WHERE VLId=" + VLId);
            // Only one row is read, since Step is called once; the entity stays null when the
            // table has no such VLId.
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            // Release happens on both paths, before the cache write.
            query.Release();
            query = null;
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictVIPLevel> GetList(string whereClause, string orderClause)
        {
            // For whereClause "LevNum>0" and orderClause "LevNum" the key becomes
            // "DictVIPLevel_LevNum>0_LevNum". Null or empty clauses are skipped.
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictVIPLevel>)CacheManager.Get(cacheKey);

            // The clauses are concatenated as raw SQL, so callers pass full fragments without the
            // WHERE or ORDER BY keywords.
            string sql = "SELECT VLId,LevNum,LevUpExp,StaticName FROM Dict_VIP_Level";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictVIPLevel> result = new List<DictVIPLevel>();
            // Rows are appended in the order the query returns them. An empty table or filter
            // yields a cached empty list.
            while (query.Step())
            {
                DictVIPLevel dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
