/*
 * Loads Dict_Skill_Class rows as DictSkillClass objects and caches each result in CacheManager
 * under keys built from CACHE_KEY. GetModel fetches one row by SCId, and GetList fetches a
 * filtered, ordered set. Each checks the cache first and queries through SqliteGate only on a
 * miss. It then maps rows with GenerateModel and releases the query before storing the result.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能分类表
    /// </summary>
    public class DictSkillClassDao
    {
        private static readonly string CACHE_KEY = "DictSkillClass";

        private static DictSkillClass GenerateModel(SQLiteQuery sp)
        {
            DictSkillClass model = new DictSkillClass();
            model.SCId = sp.GetInteger("SCId");
            model.SCName = sp.GetString("SCName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能分类
		/// </summary>
		/// <param name="SCId">SCId</param>
		public static DictSkillClass GetModel(int SCId)
        {
            // SCId 2 gives the key "DictSkillClass_2".
            string cacheKey = CACHE_KEY + "_" + SCId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // IsExist is checked before Get so that a cached null, meaning no such row, is
                // told apart from a key never loaded.
                if (ojb == null) return null;
                else return (DictSkillClass)ojb;
            }

            DictSkillClass model = null;

            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SCId,SCName,StaticName FROM Dict_Skill_Class WHERE SCId=" + SCId);
            // Step is called once, so only the first matching row becomes the model; no row leaves
            // it null.
            if (sp.Step())
                model = GenerateModel(sp);
            // The query is released before caching and returning, on both the found and the
            // not-found paths.
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能分类
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillClass> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            // A where-only call such as strWhere "SCId<5" yields the key "DictSkillClass_SCId<5".
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillClass>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SCId,SCName,StaticName FROM Dict_Skill_Class";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillClass> list = new List<DictSkillClass>();
            while (sp.Step())
            {
                DictSkillClass model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            // An empty list is cached too, so a filter with no matches is not run again.
            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
