using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictFightTransformPropDao
    {

        /// <summary>
        /// Shared start of both methods' keys; changing it leaves entries stored under the old
        /// prefix unused by this class.
        /// </summary>
        private static readonly string CACHE_KEY = "DictFightTransformProp";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictFightTransformProp GenerateModel(SQLiteQuery sql)
        {
            // ValNum is read as a double and ValType as a string; all other fields are integers.
            return new DbModel.DictFightTransformProp
            {
                FTP = sql.GetInteger("FTP"),
                CareerId = sql.GetInteger("CareerId"),
                PropId = sql.GetInteger("PropId"),
                ToPropId = sql.GetInteger("ToPropId"),
                ValNum = sql.GetDouble("ValNum"),
                ValType = sql.GetString("ValType"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="fTP"></param>
        /// <returns></returns>
        public static DbModel.DictFightTransformProp GetModel(int fTP)
        {
            // For FTP 40 the key is "DictFightTransformProp_40"; the same key holds null when no
            // row has that FTP.
            string key = CACHE_KEY + "_" + fTP;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                object cache = CacheManager.Get(key);
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictFightTransformProp)cache;
                }
            }
            DbModel.DictFightTransformProp model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT FTP,CareerId,PropId,ToPropId,ValNum,ValType FROM Dict_Fight_Transform_Prop WHERE FTP=" + fTP);
            if (sql.Step())
            {
                model = GenerateModel(sql);
            }
            // The model is built before Release, so the row is read while the query is still open.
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
        public static IList<DbModel.DictFightTransformProp> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                // A cache hit returns the stored list without running SQL, so changes made to the
                // table after the first call are not seen here.
                return (IList<DbModel.DictFightTransformProp>)CacheManager.Get(key);
            }
            string cmd = "SELECT FTP,CareerId,PropId,ToPropId,ValNum,ValType FROM Dict_Fight_Transform_Prop";
            if (!string.IsNullOrEmpty(where))
            {
                // where "CareerId=2" and orderBy "FTP" give "... WHERE CareerId=2 ORDER BY FTP"
                // and key "DictFightTransformProp_CareerId=2_FTP".
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictFightTransformProp> modelList = new List<DbModel.DictFightTransformProp>();
            while (sql.Step())
            {
                DbModel.DictFightTransformProp model = GenerateModel(sql);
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
