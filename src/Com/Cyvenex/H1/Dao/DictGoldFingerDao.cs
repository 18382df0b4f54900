using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictGoldFingerDao
    {

        private static readonly string CACHE_KEY = "DictGoldFinger";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictGoldFinger GenerateModel(SQLiteQuery sql)
        {
            // Odds is the one column read as a double; GFId, UseNum and CostRuby are integers.
            return new DbModel.DictGoldFinger
            {
                GFId = sql.GetInteger("GFId"),
                UseNum = sql.GetInteger("UseNum"),
                CostRuby = sql.GetInteger("CostRuby"),
                Odds = sql.GetDouble("Odds"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="gFId"></param>
        /// <returns></returns>
        public static DbModel.DictGoldFinger GetModel(int gFId)
        {
            // GFId 2 gives key "DictGoldFinger_2"; that key stays in the cache even when its value
            // is null.
            string key = CACHE_KEY + "_" + gFId;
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
                    return (DbModel.DictGoldFinger)cache;
                }
            }
            DbModel.DictGoldFinger model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT GFId,UseNum,CostRuby,Odds FROM Dict_Gold_Finger WHERE GFId=" + gFId);
            if (sql.Step())
            {
                model = GenerateModel(sql);
            }
            // The row has been read into model before this Release, which comes after the last
            // Step.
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
        public static IList<DbModel.DictGoldFinger> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // where "UseNum<=3" plus orderBy "UseNum" gives key
                // "DictGoldFinger_UseNum<=3_UseNum" and SQL "... WHERE UseNum<=3 ORDER BY UseNum".
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                // The cached object is cast back to IList<DbModel.DictGoldFinger>, the type this
                // method stores under such a key.
                return (IList<DbModel.DictGoldFinger>)CacheManager.Get(key);
            }
            string cmd = "SELECT GFId,UseNum,CostRuby,Odds FROM Dict_Gold_Finger";
            if (!string.IsNullOrEmpty(where))
            {
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictGoldFinger> modelList = new List<DbModel.DictGoldFinger>();
            while (sql.Step())
            {
                DbModel.DictGoldFinger model = GenerateModel(sql);
                modelList.Add(model);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            // This list object is the one just handed to CacheManager.Set.
            return modelList;
        }
    }
}
