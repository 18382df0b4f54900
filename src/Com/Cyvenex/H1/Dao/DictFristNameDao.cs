using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictFristNameDao
    {

        private static readonly string CACHE_KEY = "DictFristName";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictFristName GenerateModel(SQLiteQuery sql)
        {
            // Sex is read as a string, like FristName; Id is the only integer column.
            return new DbModel.DictFristName
            {
                Id = sql.GetInteger("Id"),
                FristName = sql.GetString("FristName"),
                Sex = sql.GetString("Sex"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DbModel.DictFristName GetModel(int id)
        {
            // Id 3 maps to key "DictFristName_3" and to the query "... FROM Dict_FristName WHERE
            // Id=3".
            string key = CACHE_KEY + "_" + id;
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
                    return (DbModel.DictFristName)cache;
                }
            }
            DbModel.DictFristName model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT Id,FristName,Sex FROM Dict_FristName WHERE Id=" + id);
            // No match leaves model null, and that null is cached so the same Id is not queried
            // again.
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
        public static IList<DbModel.DictFristName> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            // Each non-empty argument adds "_" plus its text; where "Id<50" alone gives
            // "DictFristName_Id<50".
            if (!string.IsNullOrEmpty(orderBy))
            {
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictFristName>)CacheManager.Get(key);
            }
            string cmd = "SELECT Id,FristName,Sex FROM Dict_FristName";
            if (!string.IsNullOrEmpty(where))
            {
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictFristName> modelList = new List<DbModel.DictFristName>();
            // Step is called until it reports no further row, so the list holds every matching row
            // in query order.
            while (sql.Step())
            {
                DbModel.DictFristName model = GenerateModel(sql);
                modelList.Add(model);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            // When the query matches nothing, the empty list is also cached and returned.
            return modelList;
        }
    }
}
