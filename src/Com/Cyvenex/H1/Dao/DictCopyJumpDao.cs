/*
 * Reads Dict_Copy_Jump rows into DictCopyJump objects and caches every result in CacheManager.
 * GetModel returns the row for one DCJId, or null, and GetList returns the rows for optional where
 * and order text. Both check a cacheAlias-based key first. On a miss they query through
 * SqliteGate, map rows with GenerateModel, release the reader and cache the answer.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCopyJumpDao
    {
        #region 缓存

        /// <summary>
        /// Every cache key here begins with "DictCopyJump".
        /// </summary>
        private static readonly string cacheAlias = "DictCopyJump";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Reads DCJId, CId, GoodsId and GoodsNum as integers from the row the reader is on.
        /// </summary>
        private static DictCopyJump GenerateModel(SQLiteQuery reader)
        {
            DictCopyJump model = new DictCopyJump();
            model.Id = reader.GetInteger("DCJId");
            model.CId = reader.GetInteger("CId");
            model.GoodsId = reader.GetInteger("GoodsId");
            model.GoodsNum = reader.GetInteger("GoodsNum");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCopyJump GetModel(int dCJId)
        {
            // dCJId 2 gives "DictCopyJump_2".
            string cacheKey = cacheAlias + "_" + dCJId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // A null under an existing key is an earlier miss, returned without another query.
                if (obj != null)
                {
                    return (DictCopyJump)obj;
                }
                return null;
            }
            else
            {
                DictCopyJump model = null;
                // A false from Step means no row matched, and null is returned.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT DCJId,CId,GoodsId,GoodsNum FROM Dict_Copy_Jump WHERE DCJId=" + dCJId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
                // The model, or null, is cached before it is returned, so the same id does not
                // query twice.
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
        public static IList<DictCopyJump> GetList(string where, string order)
        {
            // Where "CId=101" and order "GoodsId" give "DictCopyJump_CId=101_GoodsId". Both empty
            // gives "DictCopyJump".
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCopyJump>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT DCJId,CId,GoodsId,GoodsNum FROM Dict_Copy_Jump";
                // Each clause is added only when its argument is non-empty. GetList(null, null)
                // reads every row.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCopyJump> list = new List<DictCopyJump>();
                while (reader.Step())
                {
                    DictCopyJump model = GenerateModel(reader);
                    list.Add(model);
                }

                // After the reader is released, the list is cached and returned, and it is empty
                // when no row matched.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
