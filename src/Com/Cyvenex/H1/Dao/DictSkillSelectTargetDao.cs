/*
 * Maps Dict_Skill_Select_Target rows to DictSkillSelectTarget objects and caches them in
 * CacheManager by key. Single lookups by SSTId and list lookups by filter share one flow. They
 * check the cache, query SQLite via SqliteGate if the entry is absent, build objects with
 * GenerateModel and release the query. They then store the result, even when it is null or empty.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能选择目标表
    /// </summary>
    public class DictSkillSelectTargetDao
    {
        private static readonly string CACHE_KEY = "DictSkillSelectTarget";

        private static DictSkillSelectTarget GenerateModel(SQLiteQuery sp)
        {
            // Each call makes a new object from the row under the query's cursor.
            DictSkillSelectTarget model = new DictSkillSelectTarget();
            model.SSTId = sp.GetInteger("SSTId");
            model.SSTName = sp.GetString("SSTName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能选择目标
		/// </summary>
		/// <param name="SSTId">SSTId</param>
		public static DictSkillSelectTarget GetModel(int SSTId)
        {
            // SSTId 3 becomes the key "DictSkillSelectTarget_3".
            string cacheKey = CACHE_KEY + "_" + SSTId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // IsExist came first, so a null here is a remembered miss rather than an absent
                // entry.
                if (ojb == null) return null;
                else return (DictSkillSelectTarget)ojb;
            }

            DictSkillSelectTarget model = null;

            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SSTId,SSTName,StaticName FROM Dict_Skill_Select_Target WHERE SSTId=" + SSTId);
            // A second matching row, if any, is ignored.
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能选择目标
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillSelectTarget> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            // With both arguments set, the key joins them in order: "DictSkillSelectTarget_" +
            // strWhere + "_" + strOrder.
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillSelectTarget>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SSTId,SSTName,StaticName FROM Dict_Skill_Select_Target";
            // The fragment is appended as raw SQL; the WHERE keyword is added here, so strWhere
            // must not contain it.
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillSelectTarget> list = new List<DictSkillSelectTarget>();
            while (sp.Step())
            {
                DictSkillSelectTarget model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            // An empty list is stored too.
            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
