/*
 * Loads Dict_Copy_First_Drop rows as DictCopyFirstDrop objects and caches each result in
 * CacheManager. GetModel looks up one CFDId, and GetList runs a query shaped by optional where and
 * order strings. On a cache miss each method queries SQLite, maps rows through GenerateModel,
 * releases the reader and stores the model or list under a key derived from cacheAlias.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCopyFirstDropDao
    {
        #region 缓存

        /// <summary>
        /// Prefix for all cache keys of this class.
        /// </summary>
        private static readonly string cacheAlias = "DictCopyFirstDrop";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Copies the CFDId, CId, CEId and GoodsId integers from the current row. Call it only
        /// after Step has returned true.
        /// </summary>
        private static DictCopyFirstDrop GenerateModel(SQLiteQuery reader)
        {
            DictCopyFirstDrop model = new DictCopyFirstDrop();
            model.Id = reader.GetInteger("CFDId");
            model.CId = reader.GetInteger("CId");
            model.CEId = reader.GetInteger("CEId");
            model.GoodsId = reader.GetInteger("GoodsId");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCopyFirstDrop GetModel(int cFDId)
        {
            // cFDId 6 gives "DictCopyFirstDrop_6".
            string cacheKey = cacheAlias + "_" + cFDId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // A cached null means this CFDId was looked up before and had no row.
                if (obj != null)
                {
                    return (DictCopyFirstDrop)obj;
                }
                return null;
            }
            else
            {
                DictCopyFirstDrop model = null;
                // If no row has this CFDId, model remains null.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT CFDId,CId,CEId,GoodsId FROM Dict_Copy_First_Drop WHERE CFDId=" + cFDId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
                // Caching the null keeps later calls for the same missing id from reaching the
                // database.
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
        public static IList<DictCopyFirstDrop> GetList(string where, string order)
        {
            // Where "CId=101" with no order gives "DictCopyFirstDrop_CId=101". Adding order "CEId"
            // gives "DictCopyFirstDrop_CId=101_CEId".
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCopyFirstDrop>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT CFDId,CId,CEId,GoodsId FROM Dict_Copy_First_Drop";
                // The clauses are appended only for non-empty arguments and contain the caller's
                // text unchanged.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCopyFirstDrop> list = new List<DictCopyFirstDrop>();
                while (reader.Step())
                {
                    DictCopyFirstDrop model = GenerateModel(reader);
                    list.Add(model);
                }

                // The reader is released once the rows run out, and an empty list is cached when
                // none matched.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
