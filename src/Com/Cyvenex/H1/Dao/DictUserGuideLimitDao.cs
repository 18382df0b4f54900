/*
 * Loads Dict_UserGuide_Limit rows from SQLite into DictUserGuideLimit objects and keeps them in
 * CacheManager. GetModel fetches one row by UGLId. GetList fetches many rows using a
 * caller-supplied filter and sort. Both try the cache first, map rows through GenerateModel,
 * release the query, and then cache whatever they got, so a repeated call with the same arguments
 * never reaches the database.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictUserGuideLimit类。
    /// </summary>
    public class DictUserGuideLimitDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictUserGuideLimitDao() { }

        /// <summary>
        /// Prefix shared by every cache key this class writes.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictUserGuideLimit";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictUserGuideLimit GenerateModel(SQLiteQuery q)
        {
            // Must only be called while the query sits on a valid row. ValNum is read with
            // GetDouble, while the other five columns are read with GetInteger.
            return new DictUserGuideLimit()
            {
                UGLId = q.GetInteger("UGLId"),
                UGId = q.GetInteger("UGId"),
                ClassId = q.GetInteger("ClassId"),
                ObjId = q.GetInteger("ObjId"),
                PropId = q.GetInteger("PropId"),
                ValNum = q.GetDouble("ValNum"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据UGLId。
        /// </summary>
        public static DictUserGuideLimit GetModel(int UGLId)
        {
            // For UGLId 12 the key is "DictUserGuideLimit_12".
            string cacheKey = CACHE_TABLE + "_" + UGLId;
            // The entry may hold null from an earlier miss. The null branch returns that without
            // querying again.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictUserGuideLimit)model;
                else
                    return null;
            }
            DictUserGuideLimit entity = null;
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT UGLId,UGId,ClassId,ObjId,PropId,ValNum FROM Dict_UserGuide_Limit WHERE UGLId=" + UGLId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            // Release runs on both the found and not-found paths.
            query.Release();
            query = null;
            // The entity is cached even when it is null, which is what makes the null branch above
            // reachable.
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictUserGuideLimit> GetList(string whereClause, string orderClause)
        {
            // Each non-empty clause adds "_" plus its text. GetList("UGId=3", null) uses the key
            // "DictUserGuideLimit_UGId=3".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictUserGuideLimit>)CacheManager.Get(cacheKey);

            // The SQL is built in the same order as the key: the base SELECT, then WHERE, then
            // ORDER BY, each only when its clause is non-empty.
            string sql = "SELECT UGLId,UGId,ClassId,ObjId,PropId,ValNum FROM Dict_UserGuide_Limit";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictUserGuideLimit> result = new List<DictUserGuideLimit>();
            // Step advances one row per pass and returns false after the last row, which ends the
            // loop.
            while (query.Step())
            {
                DictUserGuideLimit dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
