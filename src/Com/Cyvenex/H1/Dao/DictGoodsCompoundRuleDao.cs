using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictGoodsCompoundRuleDao
    {

        private static readonly string CACHE_KEY = "DictGoodsCompoundRule";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictGoodsCompoundRule GenerateModel(SQLiteQuery sql)
        {
            // Every field is an integer read by column name from the row the query is on.
            return new DbModel.DictGoodsCompoundRule
            {
                GCRId = sql.GetInteger("GCRId"),
                GoodsId = sql.GetInteger("GoodsId"),
                NeedGoodsId = sql.GetInteger("NeedGoodsId"),
                NeedNum = sql.GetInteger("NeedNum"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="gCRId"></param>
        /// <returns></returns>
        public static DbModel.DictGoodsCompoundRule GetModel(int gCRId)
        {
            string key = CACHE_KEY + "_" + gCRId;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                // Reached only when the key exists; the stored value may be null for a GCRId with
                // no row.
                object cache = CacheManager.Get(key);
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictGoodsCompoundRule)cache;
                }
            }
            DbModel.DictGoodsCompoundRule model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT GCRId,GoodsId,NeedGoodsId,NeedNum FROM Dict_Goods_Compound_Rule WHERE GCRId=" + gCRId);
            // This is an if rather than a while, so at most one row is turned into a model.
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
        public static IList<DbModel.DictGoodsCompoundRule> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                // where "GoodsId=1001" and orderBy "GCRId" build key
                // "DictGoodsCompoundRule_GoodsId=1001_GCRId" and SQL "... WHERE GoodsId=1001 ORDER
                // BY GCRId".
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictGoodsCompoundRule>)CacheManager.Get(key);
            }
            string cmd = "SELECT GCRId,GoodsId,NeedGoodsId,NeedNum FROM Dict_Goods_Compound_Rule";
            if (!string.IsNullOrEmpty(where))
            {
                // The where text is added unchanged, so column names in it must match those of
                // Dict_Goods_Compound_Rule.
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictGoodsCompoundRule> modelList = new List<DbModel.DictGoodsCompoundRule>();
            while (sql.Step())
            {
                DbModel.DictGoodsCompoundRule model = GenerateModel(sql);
                modelList.Add(model);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            // When no rule matches, an empty list is still cached and returned.
            return modelList;
        }
    }
}
