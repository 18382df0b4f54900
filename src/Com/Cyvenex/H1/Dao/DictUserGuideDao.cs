/*
 * Loads Dict_UserGuide rows from SQLite into DictUserGuide objects and keeps each result in
 * CacheManager. GetModel and GetList both check the cache first. Only on a miss do they build the
 * SQL, turn each row into an object through GenerateModel, release the query and store the result
 * under a key that starts with CACHE_TABLE. Any later call with the same key is answered from the
 * cache without a query.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictUserGuide类。
    /// </summary>
    public class DictUserGuideDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictUserGuideDao() { }

        /// <summary>
        /// Prefix of every cache key written here, which keeps this table's entries apart from
        /// other tables' entries in the shared cache.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictUserGuide";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictUserGuide GenerateModel(SQLiteQuery q)
        {
            // Reads the row the query currently points at, so it is valid only after Step has
            // returned true. The column names must match the SELECT lists used below.
            return new DictUserGuide()
            {
                UGId = q.GetInteger("UGId"),
                Name = q.GetString("Name"),
                Type = q.GetString("Type"),
                OrderNum = q.GetInteger("OrderNum"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据UGId。
        /// </summary>
        public static DictUserGuide GetModel(int UGId)
        {
            // For UGId 5 the key is "DictUserGuide_5".
            string cacheKey = CACHE_TABLE + "_" + UGId;
            // A cached null also counts as present, so an id that matched no row is answered with
            // null again without a second query.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictUserGuide)model;
                else
                    return null;
            }
            DictUserGuide entity = null;
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT UGId,Name,Type,OrderNum FROM Dict_UserGuide WHERE UGId=" + UGId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            // The query is released whether or not a row was found, and before the result is
            // cached.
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
        public static IList<DictUserGuide> GetList(string whereClause, string orderClause)
        {
            // Null and empty clauses both add nothing to the key. For whereClause "Type='a'" and
            // orderClause "OrderNum" the key becomes "DictUserGuide_Type='a'_OrderNum".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictUserGuide>)CacheManager.Get(cacheKey);

            // Both clauses are pasted in as raw SQL text after WHERE and ORDER BY, so each must be
            // a valid SQLite fragment on its own.
            string sql = "SELECT UGId,Name,Type,OrderNum FROM Dict_UserGuide";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictUserGuide> result = new List<DictUserGuide>();
            // With no matching rows the result is an empty list, not null, and that empty list is
            // cached as well.
            while (query.Step())
            {
                DictUserGuide dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
