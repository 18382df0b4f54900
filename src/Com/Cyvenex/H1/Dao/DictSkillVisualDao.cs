/*
 * Fetches Dict_Skill_Visual rows as DictSkillVisual objects and caches the results in
 * CacheManager. A lookup checks the key built from CACHE_KEY first. Only on a miss does it query
 * SQLite through SqliteGate, map rows with GenerateModel and release the query. It then stores the
 * result, null or empty included, and returns it.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能显示类型
    /// </summary>
    public class DictSkillVisualDao
    {
        private static readonly string CACHE_KEY = "DictSkillVisual";

        /// <summary>
        /// Copies the three columns of the current row into a new model, so the query must already
        /// be on a row.
        /// </summary>
        private static DictSkillVisual GenerateModel(SQLiteQuery sp)
        {
            DictSkillVisual model = new DictSkillVisual();
            model.SVId = sp.GetInteger("SVId");
            model.SVName = sp.GetString("SVName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能显示类型
		/// </summary>
		/// <param name="SVId">SVId</param>
		public static DictSkillVisual GetModel(int SVId)
        {
            // SVId 2 gives the key "DictSkillVisual_2".
            string cacheKey = CACHE_KEY + "_" + SVId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // Checking IsExist before Get separates a cached null, which is a known missing
                // id, from a key that has not been loaded yet.
                if (ojb == null) return null;
                else return (DictSkillVisual)ojb;
            }

            DictSkillVisual model = null;

            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SVId,SVName,StaticName FROM Dict_Skill_Visual WHERE SVId=" + SVId);
            // Step is called once, so only the first row is used.
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能显示类型
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillVisual> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            // Null or empty arguments add nothing to the key, so GetList(null, null) and
            // GetList("", "") share the key "DictSkillVisual".
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillVisual>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SVId,SVName,StaticName FROM Dict_Skill_Visual";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            // The ORDER BY keyword is supplied here, so strOrder holds only the column list.
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillVisual> list = new List<DictSkillVisual>();
            while (sp.Step())
            {
                DictSkillVisual model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            // Cached as built, so later calls with the same arguments get the stored list.
            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
