/*
 * Provides DictSkillScale records from the Dict_Skill_Scale table, with CacheManager in front.
 * GetModel returns the row for one SSId, and GetList returns the rows for a WHERE and ORDER BY
 * fragment. Both test the cache and query through SqliteGate only on a miss. They then map rows
 * via GenerateModel, release the query and cache the outcome.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能范围比例表
    /// </summary>
    public class DictSkillScaleDao
    {
        /// <summary>
        /// Base of the cache keys; each call appends "_" plus the id or the filter text.
        /// </summary>
        private static readonly string CACHE_KEY = "DictSkillScale";

        private static DictSkillScale GenerateModel(SQLiteQuery sp)
        {
            DictSkillScale model = new DictSkillScale();
            model.SSId = sp.GetInteger("SSId");
            model.SSName = sp.GetString("SSName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能范围比例
		/// </summary>
		/// <param name="SSId">SSId</param>
		public static DictSkillScale GetModel(int SSId)
        {
            // SSId 12 gives the key "DictSkillScale_12".
            string cacheKey = CACHE_KEY + "_" + SSId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // Null is a valid cached answer here; it records an id with no row.
                if (ojb == null) return null;
                else return (DictSkillScale)ojb;
            }

            DictSkillScale model = null;

            // Selects the same three columns that GenerateModel reads.
            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SSId,SSName,StaticName FROM Dict_Skill_Scale WHERE SSId=" + SSId);
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            // Set runs after Release, so the query is freed before the result is stored.
            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能范围比例
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillScale> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            // An empty strWhere with strOrder "SSId DESC" gives the key "DictSkillScale_SSId
            // DESC".
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillScale>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SSId,SSName,StaticName FROM Dict_Skill_Scale";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillScale> list = new List<DictSkillScale>();
            // Rows are added in the order SQLite returns them.
            while (sp.Step())
            {
                DictSkillScale model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
