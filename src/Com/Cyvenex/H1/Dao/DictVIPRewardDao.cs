/*
 * Loads Dict_VIP_Reward rows from SQLite into DictVIPReward objects and keeps results in
 * CacheManager. GetModel looks up one VRId and GetList returns a filtered, ordered list. Both
 * methods read the cache before building SQL. On a miss they map rows through GenerateModel,
 * release the query and store the result, which later identical calls then receive without a
 * query.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictVIPReward类。
    /// </summary>
    public class DictVIPRewardDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictVIPRewardDao() { }

        /// <summary>
        /// Prefix for all cache keys of this class.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictVIPReward";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictVIPReward GenerateModel(SQLiteQuery q)
        {
            // Reads seven columns from the current row. Content is read as a string and the other
            // six as integers. It is valid only after Step has returned true.
            return new DictVIPReward()
            {
                VRId = q.GetInteger("VRId"),
                VLId = q.GetInteger("VLId"),
                ClassId = q.GetInteger("ClassId"),
                ObjId = q.GetInteger("ObjId"),
                PropId = q.GetInteger("PropId"),
                ValNum = q.GetInteger("ValNum"),
                Content = q.GetString("Content"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据VRId。
        /// </summary>
        public static DictVIPReward GetModel(int VRId)
        {
            // For VRId 101 the key is "DictVIPReward_101".
            string cacheKey = CACHE_TABLE + "_" + VRId;
            // A cached null from an earlier miss is returned as null. Only an absent key goes on
            // to query.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictVIPReward)model;
                else
                    return null;
            }
            DictVIPReward entity = null;
            // The id is concatenated into the SQL; only the first matching row is used.
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT VRId,VLId,ClassId,ObjId,PropId,ValNum,Content FROM Dict_VIP_Reward WHERE VRId=" + VRId);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            query.Release();
            query = null;
            // The entity is cached whether or not a row was found.
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictVIPReward> GetList(string whereClause, string orderClause)
        {
            // Non-empty clauses each add "_" and their text. GetList("VLId=4", "VRId") caches
            // under "DictVIPReward_VLId=4_VRId".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictVIPReward>)CacheManager.Get(cacheKey);

            // WHERE is appended before ORDER BY, each only when its clause is non-empty, giving
            // valid SQLite clause order.
            string sql = "SELECT VRId,VLId,ClassId,ObjId,PropId,ValNum,Content FROM Dict_VIP_Reward";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictVIPReward> result = new List<DictVIPReward>();
            // Every row becomes one object. With no rows the method returns, and caches, an empty
            // list.
            while (query.Step())
            {
                DictVIPReward dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            // The query is released only after the loop has consumed all rows.
            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
