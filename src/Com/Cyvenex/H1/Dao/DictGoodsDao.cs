using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictGoodsDao
    {

        private static readonly string CACHE_KEY = "DictGoods";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictGoods GenerateModel(SQLiteQuery sql)
        {
            // GoodsName, Voiceover and ResourceName are read as strings and the other nine columns
            // as integers; adding a column needs a matching entry in both SELECT lists.
            return new DbModel.DictGoods
            {
                GoodsId = sql.GetInteger("GoodsId"),
                GTId = sql.GetInteger("GTId"),
                GoodsName = sql.GetString("GoodsName"),
                StackNum = sql.GetInteger("StackNum"),
                SellPrice = sql.GetInteger("SellPrice"),
                Voiceover = sql.GetString("Voiceover"),
                CompoundPrice = sql.GetInteger("CompoundPrice"),
                NeedHeroLevel = sql.GetInteger("NeedHeroLevel"),
                GQId = sql.GetInteger("GQId"),
                ViewLev = sql.GetInteger("ViewLev"),
                ResourceName = sql.GetString("ResourceName"),
                EnchantingExp = sql.GetInteger("EnchantingExp"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public static DbModel.DictGoods GetModel(int goodsId)
        {
            // GoodsId 1001 gives key "DictGoods_1001" and the query "... FROM Dict_Goods WHERE
            // GoodsId=1001".
            string key = CACHE_KEY + "_" + goodsId;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                object cache = CacheManager.Get(key);
                // A cached null means the GoodsId had no row on its first lookup; it is returned
                // without querying again.
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictGoods)cache;
                }
            }
            DbModel.DictGoods model = null;
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT GoodsId,GTId,GoodsName,StackNum,SellPrice,Voiceover,CompoundPrice,NeedHeroLevel,GQId,ViewLev,ResourceName,EnchantingExp FROM Dict_Goods WHERE GoodsId=" + goodsId);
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
        public static IList<DbModel.DictGoods> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // where "GTId=2" with orderBy "GoodsId" gives key "DictGoods_GTId=2_GoodsId"; a
                // call with only where "GTId=2" uses a different key, "DictGoods_GTId=2".
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictGoods>)CacheManager.Get(key);
            }
            string cmd = "SELECT GoodsId,GTId,GoodsName,StackNum,SellPrice,Voiceover,CompoundPrice,NeedHeroLevel,GQId,ViewLev,ResourceName,EnchantingExp FROM Dict_Goods";
            if (!string.IsNullOrEmpty(where))
            {
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictGoods> modelList = new List<DbModel.DictGoods>();
            // Each Step advances to the next matching row, which GenerateModel reads before the
            // next Step.
            while (sql.Step())
            {
                DbModel.DictGoods model = GenerateModel(sql);
                modelList.Add(model);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            // The same list instance that went to CacheManager.Set is returned to the caller.
            return modelList;
        }
    }
}
