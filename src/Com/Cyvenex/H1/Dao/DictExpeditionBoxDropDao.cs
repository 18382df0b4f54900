/*
 * Loads rows of the Dict_Expedition_Box_Drop SQLite table as DbModel.DictExpeditionBoxDrop objects
 * and caches each result in CacheManager. GetModel fetches one row by EBDId, and GetList runs a
 * query built from caller-supplied WHERE and ORDER BY text. Both map rows through GenerateModel
 * and build their cache keys from CACHE_KEY. Each call checks the cache first; on a miss it
 * queries, releases the handle and caches the result, even a null or empty one. Nothing in this
 * class removes or refreshes a cached entry.
 */
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictExpeditionBoxDropDao
    {

        /// <summary>
        /// GetModel appends "_" and the id to this prefix; GetList appends "_" and each non-empty
        /// where and orderBy string.
        /// </summary>
        private static readonly string CACHE_KEY = "DictExpeditionBoxDrop";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictExpeditionBoxDrop GenerateModel(SQLiteQuery sql)
        {
            // Columns are read by name from the current row, so each name here must appear in the
            // SELECT lists below.
            return new DbModel.DictExpeditionBoxDrop
            {
                EBDId = sql.GetInteger("EBDId"),
                Type = sql.GetString("Type"),
                ClassId = sql.GetInteger("ClassId"),
                ObjId = sql.GetInteger("ObjId"),
                PropId = sql.GetInteger("PropId"),
                ValNum = sql.GetDouble("ValNum"),
                ValMaxNum = sql.GetDouble("ValMaxNum"),
                ValType = sql.GetString("ValType"),
                MinChargeOdds = sql.GetInteger("MinChargeOdds"),
                MaxChargeOdds = sql.GetInteger("MaxChargeOdds"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="eBDId"></param>
        /// <returns></returns>
        public static DbModel.DictExpeditionBoxDrop GetModel(int eBDId)
        {
            string key = CACHE_KEY + "_" + eBDId;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                object cache = CacheManager.Get(key);
                // A stored null marks an EBDId with no row, so a missing id reaches the database
                // only once; EBDId 12 uses key "DictExpeditionBoxDrop_12".
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictExpeditionBoxDrop)cache;
                }
            }
            DbModel.DictExpeditionBoxDrop model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT EBDId,Type,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType,MinChargeOdds,MaxChargeOdds FROM Dict_Expedition_Box_Drop WHERE EBDId=" + eBDId);
            // Only the first returned row is read; if there is none, the cached value is null.
            if (sql.Step())
            {
                model = GenerateModel(sql);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, model);
            return model;
        }

        /// <summary>
        /// 根据条件查找得到实体集合
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序方式</param>
        public static IList<DbModel.DictExpeditionBoxDrop> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                // where "ClassId=3" with orderBy "EBDId" gives key
                // "DictExpeditionBoxDrop_ClassId=3_EBDId"; text that differs even in spacing gets
                // its own entry and its own query.
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictExpeditionBoxDrop>)CacheManager.Get(key);
            }
            string cmd = "SELECT EBDId,Type,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType,MinChargeOdds,MaxChargeOdds FROM Dict_Expedition_Box_Drop";
            if (!string.IsNullOrEmpty(where))
            {
                // Both strings go into the SQL as given and must be valid SQLite for this table; a
                // null or empty string omits its clause.
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictExpeditionBoxDrop> modelList = new List<DbModel.DictExpeditionBoxDrop>();
            while (sql.Step())
            {
                DbModel.DictExpeditionBoxDrop model = GenerateModel(sql);
                modelList.Add(model);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            return modelList;
        }
    }
}
