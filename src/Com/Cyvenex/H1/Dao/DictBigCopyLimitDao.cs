/*
 * Reads Dict_BigCopy_Limit rows, each tying a BCId to ClassId, ObjId, PropId and a numeric ValNum,
 * from the SQLite database. Rows are fetched by BCLId with GetModel or by a free-form filter with
 * GetList. Both go through the static CacheManager first, and on a miss they query, map with
 * GenerateModel and cache whatever they get.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictBigCopyLimitDao
    {
        public DictBigCopyLimitDao()
        {
        }

        #region 缓存

        /// <summary>
        /// 缓存标识
        /// </summary>
        private readonly static string STORAGE = "DictBigCopyLimit";

        #endregion

        #region GenerateModel

        /// <summary>
        /// 产生一个新实体
        /// </summary>
        /// <param name="query"></param>
        private static DictBigCopyLimit GenerateModel(SQLiteQuery query)
        {
            // Fills a new entity from the current row; Step must already have returned true for
            // this query.
            DictBigCopyLimit de = new DictBigCopyLimit();
            de.BCLId = query.GetInteger("BCLId");
            de.BCId = query.GetInteger("BCId");
            de.ClassId = query.GetInteger("ClassId");
            de.ObjId = query.GetInteger("ObjId");
            de.PropId = query.GetInteger("PropId");
            // ValNum is the only column read as a double; the id columns are read as integers.
            de.ValNum = query.GetDouble("ValNum");
            return de;
        }

        #endregion

        #region GetModel

        /// <summary>
        /// 借助于主键获取结点
        /// </summary>
        public static DictBigCopyLimit GetModel(int pk)
        {
            string storage_name = STORAGE + "_" + pk;

            // An existing key is answered from the cache, and a stored null means the id was
            // looked up before and had no row.
            if (CacheManager.IsExist(storage_name))
            {
                object storage_data = CacheManager.Get(storage_name);
                if (storage_data != null)
                {
                    return (DictBigCopyLimit)storage_data;
                }
                return null;
            }

            DictBigCopyLimit de = null;
            string sql = "";
            sql = "SELECT BCLId,BCId,ClassId,ObjId,PropId,ValNum";
            sql = sql + " FROM Dict_BigCopy_Limit";
            // For pk 9 the clause is "WHERE BCLId=9"; only the first returned row is used.
            sql = sql + " WHERE BCLId=" + pk;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step())
            {
                de = GenerateModel(query);
            }
            // The query is released before caching, on both the found and not-found paths.
            query.Release();
            query = null;

            // The result is cached even when null, so a repeated miss skips the database.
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
        public static IList<DictBigCopyLimit> GetList(string where, string order)
        {
            // For example, where "BCId=4" and order "PropId" give the key
            // "DictBigCopyLimit_BCId=4_PropId"; the same filter written differently would be
            // queried and cached separately.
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
                // Returns the cached list object itself, so callers share one instance per key.
                return (IList<DictBigCopyLimit>)CacheManager.Get(storage_name);
            }

            string sql = "";
            sql = "SELECT BCLId,BCId,ClassId,ObjId,PropId,ValNum";
            sql = sql + " FROM Dict_BigCopy_Limit";
            if (!string.IsNullOrEmpty(where))
            {
                // The filter and order text go into the SQL unchanged and must be valid SQLite.
                sql = sql + " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                sql = sql + " ORDER BY " + order;
            }
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictBigCopyLimit> list = new List<DictBigCopyLimit>();
            // Adds one entity per row until Step reports no more rows.
            while (query.Step())
            {
                DictBigCopyLimit de = GenerateModel(query);
                list.Add(de);
            }
            query.Release();
            query = null;

            // An empty list is cached as well, so an empty query result is remembered like any
            // other.
            CacheManager.Set(storage_name, list);
            return list;
        }

        #endregion
    }
}
