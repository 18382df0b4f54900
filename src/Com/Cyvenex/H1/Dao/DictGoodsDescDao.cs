using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictGoodsDescDao
    {

        private static readonly string CACHE_KEY = "DictGoodsDesc";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictGoodsDesc GenerateModel(SQLiteQuery sql)
        {
            // GoodsDesc is read as a string; the three id columns are integers.
            return new DbModel.DictGoodsDesc
            {
                GDId = sql.GetInteger("GDId"),
                GoodsId = sql.GetInteger("GoodsId"),
                EQLId = sql.GetInteger("EQLId"),
                GoodsDesc = sql.GetString("GoodsDesc"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="gDId"></param>
        /// <returns></returns>
        public static DbModel.DictGoodsDesc GetModel(int gDId)
        {
            // GDId 8 uses key "DictGoodsDesc_8"; the null branch below covers a GDId that had no
            // row when first looked up.
            string key = CACHE_KEY + "_" + gDId;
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
                    return (DbModel.DictGoodsDesc)cache;
                }
            }
            DbModel.DictGoodsDesc model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT GDId,GoodsId,EQLId,GoodsDesc FROM Dict_Goods_Desc WHERE GDId=" + gDId);
            // Only one Step is taken, so at most one row becomes the model.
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
        public static IList<DbModel.DictGoodsDesc> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // where "GoodsId=1001" and orderBy "EQLId" give key
                // "DictGoodsDesc_GoodsId=1001_EQLId" and SQL ending "WHERE GoodsId=1001 ORDER BY
                // EQLId".
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictGoodsDesc>)CacheManager.Get(key);
            }
            string cmd = "SELECT GDId,GoodsId,EQLId,GoodsDesc FROM Dict_Goods_Desc";
            if (!string.IsNullOrEmpty(where))
            {
                // A null or empty where skips this clause, so GetList(null, null) returns the
                // whole table and caches it under key "DictGoodsDesc".
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictGoodsDesc> modelList = new List<DbModel.DictGoodsDesc>();
            while (sql.Step())
            {
                DbModel.DictGoodsDesc model = GenerateModel(sql);
                modelList.Add(model);
            }
            // Release follows the loop because GenerateModel reads each row from the open query.
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            return modelList;
        }
    }
}
