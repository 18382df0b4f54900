/*
 * Turns Dict_Skill_Export rows into DictSkillExport objects and caches the results in
 * CacheManager. Both lookups follow the same order: build a key from CACHE_KEY and return a cached
 * value if one is present. Otherwise they query SQLite through SqliteGate, map rows with
 * GenerateModel, release the query and store the result, null and empty lists included.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能效果出口
    /// </summary>
    public class DictSkillExportDao
    {
        /// <summary>
        /// Prefix of every key this class stores; GetModel adds the id and GetList adds the filter
        /// text.
        /// </summary>
        private static readonly string CACHE_KEY = "DictSkillExport";

        private static DictSkillExport GenerateModel(SQLiteQuery sp)
        {
            DictSkillExport model = new DictSkillExport();
            // SEId, SEName and StaticName are read by column name from the current row, matching
            // the SELECT lists below.
            model.SEId = sp.GetInteger("SEId");
            model.SEName = sp.GetString("SEName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能效果出口
		/// </summary>
		/// <param name="SEId">SEId</param>
		public static DictSkillExport GetModel(int SEId)
        {
            // For SEId 7 the key is "DictSkillExport_7".
            string cacheKey = CACHE_KEY + "_" + SEId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                if (ojb == null) return null;
                else return (DictSkillExport)ojb;
            }

            DictSkillExport model = null;

            // The id is an int, so it is appended as a plain number with no quoting.
            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SEId,SEName,StaticName FROM Dict_Skill_Export WHERE SEId=" + SEId);
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能效果出口
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillExport> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            // With no filter and strOrder "SEName", the key is "DictSkillExport_SEName" and the
            // SQL ends in " ORDER BY SEName".
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillExport>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SEId,SEName,StaticName FROM Dict_Skill_Export";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillExport> list = new List<DictSkillExport>();
            // Each Step advances one row; the loop ends when rows run out, possibly at once, which
            // gives an empty list.
            while (sp.Step())
            {
                DictSkillExport model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
