/*
 * Loads Dict_Arena_Reward rows from the SQLite database and memoises them in CacheManager. A
 * single row is keyed by its ARId and a list by its where and order text. Both query paths build
 * entities through GenerateModel and release the query before caching, and a later identical
 * request is answered from the static dictionary without touching the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using System.Collections;

namespace Com.Cyvenex.H1.Dao
{
    public class DictArenaRewardDao
    {
        public DictArenaRewardDao()
        {
        }

        #region 缓存

        /// <summary>
        /// 缓存标识
        /// </summary>
        private readonly static string STORAGE = "DictArenaReward";

        #endregion

        #region GenerateModel

        /// <summary>
        /// 产生一个新实体
        /// </summary>
        /// <param name="query"></param>
        private static DictArenaReward GenerateModel(SQLiteQuery query)
        {
            // Maps the current query row to a reward; the caller must have advanced the query with
            // Step first.
            DictArenaReward de = new DictArenaReward();
            de.ARId = query.GetInteger("ARId");
            de.Type = query.GetInteger("Type");
            de.Rank = query.GetInteger("Rank");
            de.RankMax = query.GetInteger("RankMax");
            de.ClassId = query.GetInteger("ClassId");
            de.ObjId = query.GetInteger("ObjId");
            de.PropId = query.GetInteger("PropId");
            // ValNum is read as a double, while the other numeric columns are read as integers;
            // ValType is kept as text.
            de.ValNum = query.GetDouble("ValNum");
            de.ValType = query.GetString("ValType");
            return de;
        }

        #endregion

        #region GetModel

        /// <summary>
        /// 借助于主键获取结点
        /// </summary>
        public static DictArenaReward GetModel(int pk)
        {
            string storage_name = STORAGE + "_" + pk;

            // If the key exists its stored value is returned, including a stored null that records
            // an id with no row.
            if (CacheManager.IsExist(storage_name))
            {
                object storage_data = CacheManager.Get(storage_name);
                if (storage_data != null)
                {
                    return (DictArenaReward)storage_data;
                }
                return null;
            }

            DictArenaReward de = null;
            string sql = "";
            sql = "SELECT ARId,Type,Rank,RankMax,ClassId,ObjId,PropId,ValNum,ValType";
            sql = sql + " FROM Dict_Arena_Reward";
            // For pk 5 the statement ends in "WHERE ARId=5", so at most one row is expected and
            // only the first is read.
            sql = sql + " WHERE ARId=" + pk;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step())
            {
                de = GenerateModel(query);
            }
            query.Release();
            query = null;

            // Caching a null here means a missing id costs only one query per run.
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
        public static IList<DictArenaReward> GetList(string where, string order)
        {
            // For example, where "Type=1" and order "Rank" give the key
            // "DictArenaReward_Type=1_Rank"; differently written but equivalent filters get
            // separate entries.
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
                // The stored list object itself is handed back, so edits made by one caller stay
                // in the cache.
                return (IList<DictArenaReward>)CacheManager.Get(storage_name);
            }

            string sql = "";
            sql = "SELECT ARId,Type,Rank,RankMax,ClassId,ObjId,PropId,ValNum,ValType";
            sql = sql + " FROM Dict_Arena_Reward";
            if (!string.IsNullOrEmpty(where))
            {
                // The where text is appended verbatim after WHERE, followed by ORDER BY when an
                // order is given.
                sql = sql + " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                sql = sql + " ORDER BY " + order;
            }
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictArenaReward> list = new List<DictArenaReward>();
            // Builds one entity per result row until Step returns false.
            while (query.Step())
            {
                DictArenaReward de = GenerateModel(query);
                list.Add(de);
            }
            query.Release();
            query = null;

            // The list is cached even when it is empty, so a repeat of an empty query does not hit
            // the database.
            CacheManager.Set(storage_name, list);
            return list;
        }

        #endregion
    }
}
