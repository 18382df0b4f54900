/*
 * Serves Dict_Skill_Offset rows as DictSkillOffset objects, with CacheManager in front of SQLite.
 * GetModel and GetList derive a key from CACHE_KEY and return the cached value when IsExist
 * reports it. Otherwise they query through SqliteGate, map rows with GenerateModel, release the
 * query and cache the result before returning it.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能位移方式表
    /// </summary>
    public class DictSkillOffsetDao
    {
        private static readonly string CACHE_KEY = "DictSkillOffset";

        private static DictSkillOffset GenerateModel(SQLiteQuery sp)
        {
            DictSkillOffset model = new DictSkillOffset();
            model.SOId = sp.GetInteger("SOId");
            // The name column of this table is OffsetName, and the model field shares that name.
            model.OffsetName = sp.GetString("OffsetName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能位移方式
		/// </summary>
		/// <param name="SOId">SOId</param>
		public static DictSkillOffset GetModel(int SOId)
        {
            // SOId 1 maps to the key "DictSkillOffset_1".
            string cacheKey = CACHE_KEY + "_" + SOId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // A null here means the row was missing on the first lookup, and the id is not
                // queried again.
                if (ojb == null) return null;
                else return (DictSkillOffset)ojb;
            }

            DictSkillOffset model = null;

            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SOId,OffsetName,StaticName FROM Dict_Skill_Offset WHERE SOId=" + SOId);
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            // Caching the null as well as a found model is what lets the branch above skip repeat
            // queries for absent ids.
            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能位移方式
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillOffset> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillOffset>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SOId,OffsetName,StaticName FROM Dict_Skill_Offset";
            // strWhere is inserted verbatim after " WHERE ", so it must be a valid SQL condition
            // on this table's columns.
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillOffset> list = new List<DictSkillOffset>();
            while (sp.Step())
            {
                DictSkillOffset model = GenerateModel(sp);
                list.Add(model);
            }
            // Released after the loop, once every row has been copied into the list.
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
