/*
 * Reads Dict_Buff_Factor into DictBuffFactor objects and caches every answer in CacheManager under
 * keys that start with cacheAlias. GetModel looks up one BFId, and GetList runs a query shaped by
 * optional where and order text. On a cache miss each method queries through SqliteGate, turns
 * rows into models with GenerateModel, releases the reader and stores the result for later calls.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictBuffFactorDao
    {
        #region 缓存

        /// <summary>
        /// Every key this class writes starts with this prefix, which keeps its entries apart from
        /// those of the other loaders.
        /// </summary>
        private static readonly string cacheAlias = "DictBuffFactor";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Copies BFId, BFName and StaticName from the reader's current row, so it must only be
        /// called after Step has returned true.
        /// </summary>
        private static DictBuffFactor GenerateModel(SQLiteQuery reader)
        {
            DictBuffFactor model = new DictBuffFactor();
            model.Id = reader.GetInteger("BFId");
            model.Name = reader.GetString("BFName");
            model.StaticName = reader.GetString("StaticName");
            return model;
        }

        #endregion

        #region GetModel

        public static DictBuffFactor GetModel(int bFId)
        {
            // BFId 12 gives "DictBuffFactor_12".
            string cacheKey = cacheAlias + "_" + bFId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // A stored null means no row had this BFId the first time it was asked for.
                if (obj != null)
                {
                    return (DictBuffFactor)obj;
                }
                return null;
            }
            else
            {
                DictBuffFactor model = null;
                // If Step finds no row, model stays null and that null is what gets cached and
                // returned.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT BFId,BFName,StaticName FROM Dict_Buff_Factor WHERE BFId=" + bFId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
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
        public static IList<DictBuffFactor> GetList(string where, string order)
        {
            string cacheKey = cacheAlias;
            // The key mirrors the SQL text: where "BFId<5" and no order gives
            // "DictBuffFactor_BFId<5".
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictBuffFactor>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT BFId,BFName,StaticName FROM Dict_Buff_Factor";
                // The where and order strings are inserted as they are, after " WHERE " and "
                // ORDER BY ".
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictBuffFactor> list = new List<DictBuffFactor>();
                while (reader.Step())
                {
                    DictBuffFactor model = GenerateModel(reader);
                    list.Add(model);
                }

                // Releasing happens before caching, and an empty result still caches an empty
                // list.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
