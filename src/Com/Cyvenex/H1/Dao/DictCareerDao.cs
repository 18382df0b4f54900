/*
 * Maps Dict_Career rows to DictCareer objects and stores every result in CacheManager so repeated
 * requests skip the database. GetModel returns the row for one CareerId, or null when none exists.
 * GetList returns rows for an optional filter and ordering. Each method first checks the cache
 * under a key built from cacheAlias, then on a miss queries, maps rows with GenerateModel,
 * releases the reader and caches the answer.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCareerDao
    {
        #region 缓存

        /// <summary>
        /// Leading part of every cache key this class uses.
        /// </summary>
        private static readonly string cacheAlias = "DictCareer";

        #endregion

        #region GenerateModel

        /// <summary>
        /// Fills Id, Name and StaticName from the CareerId, CareerName and StaticName columns of
        /// the current row.
        /// </summary>
        private static DictCareer GenerateModel(SQLiteQuery reader)
        {
            DictCareer model = new DictCareer();
            model.Id = reader.GetInteger("CareerId");
            model.Name = reader.GetString("CareerName");
            model.StaticName = reader.GetString("StaticName");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCareer GetModel(int careerId)
        {
            // careerId 3 becomes the key "DictCareer_3".
            string cacheKey = cacheAlias + "_" + careerId;
            // A cached null is returned as null, so a CareerId that was missing once is not looked
            // up again.
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                if (obj != null)
                {
                    return (DictCareer)obj;
                }
                return null;
            }
            else
            {
                DictCareer model = null;
                // Step is called once, so only the first matching row is read.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT CareerId,CareerName,StaticName FROM Dict_Career WHERE CareerId=" + careerId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
                // The cache is written whether or not a row was found.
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
        public static IList<DictCareer> GetList(string where, string order)
        {
            // For where "CareerId=1" and order "CareerName" the key is
            // "DictCareer_CareerId=1_CareerName". With both null or empty it is just "DictCareer".
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCareer>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT CareerId,CareerName,StaticName FROM Dict_Career";
                // Each clause is added only when its argument is non-empty, and the clause text is
                // the argument itself.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCareer> list = new List<DictCareer>();
                while (reader.Step())
                {
                    DictCareer model = GenerateModel(reader);
                    list.Add(model);
                }

                // After release, the filled list, or an empty one if no row matched, is cached and
                // returned.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
