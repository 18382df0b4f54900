/*
 * Loads Dict_VIP_Func_Desc rows from SQLite into DictVIPFuncDesc objects and keeps them in
 * CacheManager. GetModel looks up a single VFDId and GetList runs an optional WHERE and ORDER BY.
 * Both consult the cache before querying, map rows through GenerateModel, release the query, and
 * then store the result, so repeated identical calls are served from the cache.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictVIPFuncDesc类。
    /// </summary>
    public class DictVIPFuncDescDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictVIPFuncDescDao() { }

        /// <summary>
        /// Prefix of every cache key written by this class.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictVIPFuncDesc";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictVIPFuncDesc GenerateModel(SQLiteQuery q)
        {
            // Maps the current row. FuncDesc is read with GetString and the other three columns
            // with GetInteger. It must be called only after a successful Step.
            return new DictVIPFuncDesc()
            {
                VFDId = q.GetInteger("VFDId"),
                VLId = q.GetInteger("VLId"),
                FuncDesc = q.GetString("FuncDesc"),
                ViewNum = q.GetInteger("ViewNum"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据VFDId。
        /// </summary>
        public static DictVIPFuncDesc GetModel(int VFDId)
        {
            // For VFDId 7 the key is "DictVIPFuncDesc_7".
            string cacheKey = CACHE_TABLE + "_" + VFDId;
            // Presence, not value, decides the cache hit. An id that found no row earlier is
            // cached as null and is returned as null here.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictVIPFuncDesc)model;
                else
                    return null;
            }
            DictVIPFuncDesc entity = null;
            // The integer id is appended straight into the WHERE text. At most the first matching
            // row is read, because Step is called once.
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT VFDId,VLId,FuncDesc,ViewNum FROM Dict_VIP_Func_Desc WHERE VFDId=" + VFDId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            query.Release();
            query = null;
            // Caching runs even for a null entity.
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictVIPFuncDesc> GetList(string whereClause, string orderClause)
        {
            // Null and empty clauses add nothing to the key. GetList(null, "ViewNum") caches under
            // "DictVIPFuncDesc_ViewNum".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictVIPFuncDesc>)CacheManager.Get(cacheKey);

            // The base SELECT is extended with WHERE and then ORDER BY, each only when its clause
            // is non-empty.
            string sql = "SELECT VFDId,VLId,FuncDesc,ViewNum FROM Dict_VIP_Func_Desc";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictVIPFuncDesc> result = new List<DictVIPFuncDesc>();
            // The loop collects every remaining row. No rows gives an empty list, which is cached
            // too.
            while (query.Step())
            {
                DictVIPFuncDesc dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            // The query is released once all rows have been read.
            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
