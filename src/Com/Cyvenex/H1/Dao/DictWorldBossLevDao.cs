/*
 * Loads Dict_WorldBoss_Lev rows from SQLite into DictWorldBossLev objects and keeps them in
 * CacheManager. GetModel fetches one row by WLID and GetList fetches a filtered, sorted set. Both
 * check the cache first. On a miss they select all sixteen columns, convert rows with
 * GenerateModel, release the query and cache the result, so later calls with the same key skip the
 * database.
 */
using Com.Cyvenex.H1.DbModel;
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 操作表DictWorldBossLev类。
    /// </summary>
    public class DictWorldBossLevDao
    {
        /// <summary>
        /// 构造函数
        /// </summary> 
        public DictWorldBossLevDao() { }

        /// <summary>
        /// Prefix of every cache key this class writes.
        /// </summary>
        private static readonly string CACHE_TABLE = "DictWorldBossLev";

        /// <summary>
        /// 根据一个表的一行记录，生成一个对象。
        /// <param name="q">sqlite的查询结果集</param>
        /// </summary>
        private static DictWorldBossLev GenerateModel(SQLiteQuery q)
        {
            // Maps sixteen columns from the current row. PhyAtt, MagAtt, PhyDef, MagDef, PhyCrit
            // and MagCrit are read with GetDouble, BossDesc with GetString, and the rest with
            // GetInteger. Adding a column means changing this initializer and both SELECT lists
            // together.
            return new DictWorldBossLev()
            {
                WLID = q.GetInteger("WLID"),
                WTID = q.GetInteger("WTID"),
                BossId = q.GetInteger("BossId"),
                Lev = q.GetInteger("Lev"),
                DayOfWeek = q.GetInteger("DayOfWeek"),
                Year = q.GetInteger("Year"),
                Month = q.GetInteger("Month"),
                Day = q.GetInteger("Day"),
                Hp = q.GetInteger("Hp"),
                PhyAtt = q.GetDouble("PhyAtt"),
                MagAtt = q.GetDouble("MagAtt"),
                PhyDef = q.GetDouble("PhyDef"),
                MagDef = q.GetDouble("MagDef"),
                PhyCrit = q.GetDouble("PhyCrit"),
                MagCrit = q.GetDouble("MagCrit"),
                BossDesc = q.GetString("BossDesc"),
            };
        }
        /// <summary>
        /// 获取单一的数据对象-根据WLID。
        /// </summary>
        public static DictWorldBossLev GetModel(int WLID)
        {
            // For WLID 9 the key is "DictWorldBossLev_9".
            string cacheKey = CACHE_TABLE + "_" + WLID;
            // A present key ends the lookup even when its value is null, so a WLID that matched
            // nothing is not queried a second time.
            if (CacheManager.IsExist(cacheKey))
            {
                object model = CacheManager.Get(cacheKey);
                if (model != null)
                    return (DictWorldBossLev)model;
                else
                    return null;
            }
            DictWorldBossLev entity = null;
            // Step is called once, so at most the first matching row is read; the entity remains
            // null when nothing matches.
            SQLiteQuery query = SqliteGate.GetDao().Query("SELECT WLID,WTID,BossId,Lev,DayOfWeek,Year,Month,Day,Hp,PhyAtt,MagAtt,PhyDef,MagDef,PhyCrit,MagCrit,BossDesc FROM Dict_WorldBoss_Lev WHERE WLID=" + WLID);
            if (query.Step())
            {
                entity = GenerateModel(query);
            }
            // The query is released on every path, before the cache write.
            query.Release();
            query = null;
            CacheManager.Set(cacheKey, entity);
            return entity;
        }
        /// <summary>
        /// 批量获取数据对象集合。
        /// </summary>
        /// <param name="whereClause">查询的where过滤语句</param>
        /// <param name="orderClause">排序语句</param>
        public static IList<DictWorldBossLev> GetList(string whereClause, string orderClause)
        {
            // Null and empty clauses are skipped. For whereClause "WTID=1" and orderClause "Lev"
            // the key is "DictWorldBossLev_WTID=1_Lev".
            string cacheKey = CACHE_TABLE;
            if (!string.IsNullOrEmpty(whereClause))
                cacheKey += "_" + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                cacheKey += "_" + orderClause;
            if (CacheManager.IsExist(cacheKey))
                return (IList<DictWorldBossLev>)CacheManager.Get(cacheKey);

            // The base SELECT lists the same sixteen columns GenerateModel reads, and the raw
            // clauses are appended after it.
            string sql = "SELECT WLID,WTID,BossId,Lev,DayOfWeek,Year,Month,Day,Hp,PhyAtt,MagAtt,PhyDef,MagDef,PhyCrit,MagCrit,BossDesc FROM Dict_WorldBoss_Lev";
            if (!string.IsNullOrEmpty(whereClause))
                sql += " WHERE " + whereClause;
            if (!string.IsNullOrEmpty(orderClause))
                sql += " ORDER BY " + orderClause;
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictWorldBossLev> result = new List<DictWorldBossLev>();
            // Rows are collected in read order. An empty result is returned and cached as an empty
            // list.
            while (query.Step())
            {
                DictWorldBossLev dataEntity = GenerateModel(query);
                result.Add(dataEntity);
            }

            query.Release();
            query = null;
            CacheManager.Set(cacheKey, result);
            return result;
        }
    }
}
