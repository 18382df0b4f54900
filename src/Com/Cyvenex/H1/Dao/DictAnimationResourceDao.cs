/*
 * Loads Dict_Animation_Resource rows from the SQLite database and keeps them in the static
 * CacheManager dictionary. GetModel caches one row under "DictAnimationResource_<pk>", and GetList
 * caches a whole result under a key built from the where and order text. Both use GenerateModel to
 * map the row a query is positioned on into an entity. Entries stay until replaced with
 * CacheManager.Set or dropped by CacheManager.Clear, so table changes made during a run are not
 * re-read.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictAnimationResourceDao
    {
        public DictAnimationResourceDao()
        {
        }

        #region 缓存

        /// <summary>
        /// 缓存标识
        /// </summary>
        private readonly static string STORAGE = "DictAnimationResource";

        #endregion

        #region GenerateModel

        /// <summary>
        /// 产生一个新实体
        /// </summary>
        /// <param name="query"></param>
        private static DictAnimationResource GenerateModel(SQLiteQuery query)
        {
            // Reads columns by name from the current row, so the caller must already have called
            // Step and received true.
            DictAnimationResource de = new DictAnimationResource();
            de.ARId = query.GetInteger("ARId");
            de.ARName = query.GetString("ARName");
            de.ResUrl = query.GetString("ResUrl");
            de.AnimationTime = query.GetDouble("AnimationTime");
            // IsLoop is stored as an integer; 1 maps to true and every other value maps to false.
            de.IsLoop = query.GetInteger("IsLoop") == 1 ? true : false;
            return de;
        }

        #endregion

        #region GetModel

        /// <summary>
        /// 借助于主键获取结点
        /// </summary>
        public static DictAnimationResource GetModel(int pk)
        {
            string storage_name = STORAGE + "_" + pk;

            // A cached null records a miss: the key exists with a null value, so an id with no row
            // is answered with null without querying again.
            if (CacheManager.IsExist(storage_name))
            {
                object storage_data = CacheManager.Get(storage_name);
                if (storage_data != null)
                {
                    return (DictAnimationResource)storage_data;
                }
                return null;
            }

            DictAnimationResource de = null;
            string sql = "";
            sql = "SELECT ARId,ARName,ResUrl,AnimationTime,IsLoop";
            sql = sql + " FROM Dict_Animation_Resource";
            sql = sql + " WHERE ARId=" + pk;
            // pk is an int, so the WHERE clause is plain digits, for example "WHERE ARId=7".
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step())
            {
                de = GenerateModel(query);
            }
            // The query is released once the single row, if any, has been read.
            query.Release();
            query = null;

            // The result is stored even when it is null, which is what lets the existence check
            // above short-circuit later misses.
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
        public static IList<DictAnimationResource> GetList(string where, string order)
        {
            // For example, where "IsLoop=1" and order "ARName" give the key
            // "DictAnimationResource_IsLoop=1_ARName"; only identical text hits the same entry.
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
                // Returns the same list instance that was stored, so changes a caller makes to it
                // are seen by later callers.
                return (IList<DictAnimationResource>)CacheManager.Get(storage_name);
            }

            string sql = "";
            sql = "SELECT ARId,ARName,ResUrl,AnimationTime,IsLoop";
            sql = sql + " FROM Dict_Animation_Resource";
            if (!string.IsNullOrEmpty(where))
            {
                // where and order are inserted as raw SQL text, so they must be valid SQLite
                // clause fragments using this table's column names.
                sql = sql + " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                sql = sql + " ORDER BY " + order;
            }
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            IList<DictAnimationResource> list = new List<DictAnimationResource>();
            // Each Step moves to the next result row; a query with no rows leaves the list empty.
            while (query.Step())
            {
                DictAnimationResource de = GenerateModel(query);
                list.Add(de);
            }
            query.Release();
            query = null;

            // An empty result is cached as an empty list, not null, so callers can read Count
            // safely.
            CacheManager.Set(storage_name, list);
            return list;
        }

        #endregion
    }
}
