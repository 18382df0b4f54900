using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictFilterWordsDao
    {

        private static readonly string CACHE_KEY = "DictFilterWords";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictFilterWords GenerateModel(SQLiteQuery sql)
        {
            // Level, IsChat and IsPlayerName are read as integers, and Name as a string.
            return new DbModel.DictFilterWords
            {
                Id = sql.GetInteger("Id"),
                Name = sql.GetString("Name"),
                Level = sql.GetInteger("Level"),
                IsChat = sql.GetInteger("IsChat"),
                IsPlayerName = sql.GetInteger("IsPlayerName"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DbModel.DictFilterWords GetModel(int id)
        {
            string key = CACHE_KEY + "_" + id;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                // When the key exists the stored value is returned as is; null there means an
                // earlier lookup found no row for this Id.
                object cache = CacheManager.Get(key);
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictFilterWords)cache;
                }
            }
            DbModel.DictFilterWords model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT Id,Name,Level,IsChat,IsPlayerName FROM Dict_FilterWords WHERE Id=" + id);
            // A single Step reads at most one row; if the table held two rows with this Id, only
            // the first would be kept.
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
        public static IList<DbModel.DictFilterWords> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // An empty where with orderBy "Level" gives key "DictFilterWords_Level"; adding
                // where "IsChat=1" makes it "DictFilterWords_IsChat=1_Level".
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictFilterWords>)CacheManager.Get(key);
            }
            string cmd = "SELECT Id,Name,Level,IsChat,IsPlayerName FROM Dict_FilterWords";
            if (!string.IsNullOrEmpty(where))
            {
                // The fragment is inserted verbatim after " WHERE ", so it may use any column of
                // Dict_FilterWords, such as IsChat=1.
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictFilterWords> modelList = new List<DbModel.DictFilterWords>();
            while (sql.Step())
            {
                DbModel.DictFilterWords model = GenerateModel(sql);
                modelList.Add(model);
            }
            // Release runs only after every row has been mapped, since GenerateModel reads from
            // the open query.
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            return modelList;
        }
    }
}
