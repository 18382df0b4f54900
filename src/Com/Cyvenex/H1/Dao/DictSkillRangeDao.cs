/*
 * Reads Dict_Skill_Range into DictSkillRange objects, either one by SRId or many by filter, and
 * stores every result in CacheManager. A lookup builds its key from CACHE_KEY and returns the
 * cached entry if one exists. Otherwise it queries SQLite through SqliteGate, maps each row with
 * GenerateModel and releases the query before caching.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能范围表
    /// </summary>
    public class DictSkillRangeDao
    {
        private static readonly string CACHE_KEY = "DictSkillRange";

        /// <summary>
        /// Called only after Step has placed the query on a row; it reads SRId, SRName and
        /// StaticName by name.
        /// </summary>
        private static DictSkillRange GenerateModel(SQLiteQuery sp)
        {
            DictSkillRange model = new DictSkillRange();
            model.SRId = sp.GetInteger("SRId");
            model.SRName = sp.GetString("SRName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能范围
		/// </summary>
		/// <param name="SRId">SRId</param>
		public static DictSkillRange GetModel(int SRId)
        {
            // Zero or negative ids are handled like any other, giving keys such as
            // "DictSkillRange_0".
            string cacheKey = CACHE_KEY + "_" + SRId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                if (ojb == null) return null;
                else return (DictSkillRange)ojb;
            }

            DictSkillRange model = null;

            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SRId,SRName,StaticName FROM Dict_Skill_Range WHERE SRId=" + SRId);
            if (sp.Step())
                model = GenerateModel(sp);
            // Released whether or not a row was found.
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能范围
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillRange> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            // strWhere "SRId IN (1,2)" with no order gives the key "DictSkillRange_SRId IN (1,2)".
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillRange>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SRId,SRName,StaticName FROM Dict_Skill_Range";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            // A null or empty strOrder leaves the row order to SQLite.
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillRange> list = new List<DictSkillRange>();
            while (sp.Step())
            {
                DictSkillRange model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            // Cached even when empty, so the same filter does not reach the database again while
            // the entry exists.
            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
