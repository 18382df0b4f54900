/*
 * Reads Dict_Copy_Drop rows into DictCopyDrop objects and caches each result in CacheManager.
 * GetModel fetches one row by CDId and GetList fetches rows for optional where and order text.
 * Each method checks the cache under a cacheAlias-based key, and on a miss it queries SQLite, maps
 * rows through GenerateModel, releases the reader and stores the model or list.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCopyDropDao
    {
        #region 缓存

        /// <summary>
        /// Prefix shared by this class's cache keys.
        /// </summary>
        private static readonly string cacheAlias = "DictCopyDrop";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Some columns land on differently named properties: Cid goes to CId, CEId goes to Type
        /// and GoodsId goes to TypeValue. Rate and IsShow are kept as plain integers.
        /// </summary>
        private static DictCopyDrop GenerateModel(SQLiteQuery reader)
        {
            DictCopyDrop model = new DictCopyDrop();
            model.Id = reader.GetInteger("CDId");
            model.CId = reader.GetInteger("Cid");
            model.Type = reader.GetInteger("CEId");
            model.TypeValue = reader.GetInteger("GoodsId");
            model.Rate = reader.GetInteger("Rate");
            model.IsShow = reader.GetInteger("IsShow");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCopyDrop GetModel(int cDId)
        {
            // cDId 9 yields the key "DictCopyDrop_9".
            string cacheKey = cacheAlias + "_" + cDId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // Null comes back from the cache when an earlier lookup of this CDId found
                // nothing.
                if (obj != null)
                {
                    return (DictCopyDrop)obj;
                }
                return null;
            }
            else
            {
                DictCopyDrop model = null;
                // Column names here are spelled as GenerateModel reads them, including "Cid".
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT CDId,Cid,CEId,GoodsId,Rate,IsShow FROM Dict_Copy_Drop WHERE CDId=" + cDId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
                // Caching null as well means a missing CDId costs one query at most.
                CacheManager.Set(cacheKey, model);
                return model;
            }
        }


        #endregion

        #region GetList

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="where">后面会以and为连接条件, 例如a=1 and b=2</param>
        /// <param name="order">后面会以,为连接条件, 例如a,b</param>
        public static IList<DictCopyDrop> GetList(string where, string order)
        {
            // For where "Cid=101" and order "Rate" the key is "DictCopyDrop_Cid=101_Rate". The
            // order alone, such as "Rate", gives "DictCopyDrop_Rate".
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCopyDrop>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT CDId,Cid,CEId,GoodsId,Rate,IsShow FROM Dict_Copy_Drop";
                // A clause appears only for a non-empty argument, and the caller's text is used as
                // it is.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCopyDrop> list = new List<DictCopyDrop>();
                while (reader.Step())
                {
                    DictCopyDrop model = GenerateModel(reader);
                    list.Add(model);
                }

                // The reader is released after the last row, and the list is cached even when it
                // is empty.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
