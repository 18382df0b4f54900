/*
 * Loads Dict_VIP_Auth rows from SQLite into DictVIPAuth objects, caching every lookup in
 * CacheManager. GetModel fetches one row by VAId and GetList fetches a filtered, ordered set. Each
 * goes cache check, then query, then GenerateModel per row, then Release, then cache store. After
 * the first call for a given key, the database is not read again for that key.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictVIPAuth类。
    /// </summary>
    public class DictVIPAuthDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictVIPAuthDao() { }

        /// <summary>
        /// Leading part of every cache key this class builds.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictVIPAuth";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictVIPAuth GenerateModel(SQLiteQuery q)
        {
            // Reads seven columns from the current row. ValType is read as a string and the rest
            // as integers. The SELECT lists below must supply all of these names.
            return new DictVIPAuth()
            {
                VAId = q.GetInteger("VAId"),
                VLId = q.GetInteger("VLId"),
                ClassId = q.GetInteger("ClassId"),
                ObjId = q.GetInteger("ObjId"),
                PropId = q.GetInteger("PropId"),
                ValNum = q.GetInteger("ValNum"),
                ValType = q.GetString("ValType"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据VAId。
        /// </summary>
        public static DictVIPAuth GetModel(int VAId)
        {
            // For VAId 40 the key is "DictVIPAuth_40".
            string cacheKey = CACHE_TABLE + "_" + VAId;
            // A stored null is a cached miss and is returned as null. Only an absent key leads to
            // the query below.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictVIPAuth)model;
                else
                    return null;
            }
            // The entity stays null if Step finds no row, and that null is what gets cached.
            DictVIPAuth entity = null;
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT VAId,VLId,ClassId,ObjId,PropId,ValNum,ValType FROM Dict_VIP_Auth WHERE VAId=" + VAId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            // The query is released before caching, on every path.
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
        public static IList<DictVIPAuth> GetList(string whereClause, string orderClause)
        {
            // Only non-empty clauses extend the key. For whereClause "VLId=2" and orderClause
            // "VAId" the key is "DictVIPAuth_VLId=2_VAId".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictVIPAuth>)CacheManager.Get(cacheKey);

            // The clauses are added as raw SQL after WHERE and ORDER BY, in that order, matching
            // how the key was built.
            string sql = "SELECT VAId,VLId,ClassId,ObjId,PropId,ValNum,ValType FROM Dict_VIP_Auth";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictVIPAuth> result = new List<DictVIPAuth>();
            // Each row becomes one object in read order. An empty result set yields an empty list
            // that is still cached.
            while (query.Step())
            {
                DictVIPAuth dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
