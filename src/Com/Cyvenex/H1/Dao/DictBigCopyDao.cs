/*
 * Reads Dict_BigCopy rows from the SQLite database and caches them for the run in CacheManager.
 * GetModel looks up one row by BCId, and GetList runs an optional WHERE and ORDER BY. Each path
 * first checks a cache key derived from the table tag and its arguments, queries only on a miss,
 * maps rows with GenerateModel, and stores the result, including null or empty, before returning
 * it.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictBigCopyDao
    {
        public DictBigCopyDao()
        {
        }

        #region 缓存

        /// <summary>
        /// 缓存标识
        /// </summary>
        private readonly static string STORAGE = "DictBigCopy";

        #endregion

        #region GenerateModel

        /// <summary>
        /// 产生一个新实体
        /// </summary>
        /// <param name="query"></param>
        private static DictBigCopy GenerateModel(SQLiteQuery query)
        {
            // Copies the seven selected columns of the current row into a new entity; the column
            // names must match the SELECT list below.
            DictBigCopy de = new DictBigCopy();
            de.BCId = query.GetInteger("BCId");
            de.CopyClassId = query.GetInteger("CopyClassId");
            de.CopyPropId = query.GetInteger("CopyPropId");
            de.BigCopyName = query.GetString("BigCopyName");
            de.BattleLimit = query.GetInteger("BattleLimit");
            de.OrderId = query.GetInteger("OrderId");
            de.Background = query.GetString("Background");
            return de;
        }

        #endregion

        #region GetModel

        /// <summary>
        /// 借助于主键获取结点
        /// </summary>
        public static DictBigCopy GetModel(int pk)
        {
            string storage_name = STORAGE + "_" + pk;

            // A present key means this id was already queried; a stored null is returned as null
            // without another query.
            if (CacheManager.IsExist(storage_name))
            {
                object storage_data = CacheManager.Get(storage_name);
                if (storage_data != null)
                {
                    return (DictBigCopy)storage_data;
                }
                return null;
            }

            DictBigCopy de = null;
            string sql = "";
            sql = "SELECT BCId,CopyClassId,CopyPropId,BigCopyName,BattleLimit,OrderId,Background";
            sql = sql + " FROM Dict_BigCopy";
            // pk is an int, so the clause is plain digits, for example "WHERE BCId=2".
            sql = sql + " WHERE BCId=" + pk;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step())
            {
                de = GenerateModel(query);
            }
            // The query is released before caching, whether or not a row was found.
            query.Release();
            query = null;

            // Storing a null result lets later calls for the same missing id return null from the
            // cache.
            CacheManager.Set(storage_name, de);
            return de;
        }

        #endregion

        #region GetList

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="where">查询条件，为空则全部</param>
        /// <param name="order">排序，为空则取消排序</param>
        /// <returns></returns>
        public static IList<DictBigCopy> GetList(string where, string order)
        {
            // The key grows with each non-empty argument: where "OrderId>0" and no order give
            // "DictBigCopy_OrderId>0".
            string storage_name = STORAGE;
            if (!string.IsNullOrEmpty(where))
            {
                storage_name = storage_name + "_" + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                storage_name = storage_name + "_" + order;
            }

            if (CacheManager.IsExist(storage_name))
            {
                // A cache hit returns the same list instance stored earlier.
                return (IList<DictBigCopy>)CacheManager.Get(storage_name);
            }

            string sql = "";
            sql = "SELECT BCId,CopyClassId,CopyPropId,BigCopyName,BattleLimit,OrderId,Background";
            sql = sql + " FROM Dict_BigCopy";
            if (!string.IsNullOrEmpty(where))
            {
                // where and order are spliced in as raw SQL and must use this table's column
                // names.
                sql = sql + " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                sql = sql + " ORDER BY " + order;
            }
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictBigCopy> list = new List<DictBigCopy>();
            // Collects every result row in the order SQLite returns them, which follows order when
            // one is given.
            while (query.Step())
            {
                DictBigCopy de = GenerateModel(query);
                list.Add(de);
            }
            query.Release();
            query = null;

            // Empty results are cached too, as an empty list rather than null.
            CacheManager.Set(storage_name, list);
            return list;
        }

        #endregion
    }
}
