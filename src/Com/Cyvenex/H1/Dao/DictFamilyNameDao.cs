using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictFamilyNameDao
    {

        private static readonly string CACHE_KEY = "DictFamilyName";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictFamilyName GenerateModel(SQLiteQuery sql)
        {
            // GetModel and GetList both rely on this mapping, so a column added here must also be
            // added to their SELECT lists.
            return new DbModel.DictFamilyName
            {
                Id = sql.GetInteger("Id"),
                FamilyName = sql.GetString("FamilyName"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DbModel.DictFamilyName GetModel(int id)
        {
            string key = CACHE_KEY + "_" + id;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                object cache = CacheManager.Get(key);
                // IsExist is checked rather than the value, because a stored null is a valid
                // answer meaning the Id has no row.
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictFamilyName)cache;
                }
            }
            DbModel.DictFamilyName model = null;
            // Id 7 produces "SELECT Id,FamilyName FROM Dict_FamilyName WHERE Id=7" and cache key
            // "DictFamilyName_7".
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT Id,FamilyName FROM Dict_FamilyName WHERE Id=" + id);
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
        public static IList<DbModel.DictFamilyName> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // where "Id>100" and orderBy "Id DESC" yield key "DictFamilyName_Id>100_Id DESC"
                // and the clauses "WHERE Id>100 ORDER BY Id DESC".
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictFamilyName>)CacheManager.Get(key);
            }
            string cmd = "SELECT Id,FamilyName FROM Dict_FamilyName";
            if (!string.IsNullOrEmpty(where))
            {
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictFamilyName> modelList = new List<DbModel.DictFamilyName>();
            // Rows are mapped in the order SQLite returns them; when nothing matches, the empty
            // list is cached too.
            while (sql.Step())
            {
                DbModel.DictFamilyName model = GenerateModel(sql);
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
