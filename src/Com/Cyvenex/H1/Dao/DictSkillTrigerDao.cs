/*
 * Loads Dict_Skill_Triger rows into DictSkillTriger objects, with CacheManager remembering each
 * lookup. Either method derives its key from CACHE_KEY and returns the cached entry when one is
 * present. On a miss it queries SQLite through SqliteGate, builds objects with GenerateModel and
 * releases the query. It then caches the result, including null for a missing id.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能触发条件
    /// </summary>
    public class DictSkillTrigerDao
    {
        /// <summary>
        /// Key prefix for this table; GetModel appends "_" and the id, and GetList appends "_" and
        /// each non-empty argument.
        /// </summary>
        private static readonly string CACHE_KEY = "DictSkillTriger";

        private static DictSkillTriger GenerateModel(SQLiteQuery sp)
        {
            DictSkillTriger model = new DictSkillTriger();
            model.STId = sp.GetInteger("STId");
            model.STName = sp.GetString("STName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能触发条件
		/// </summary>
		/// <param name="STId">STId</param>
		public static DictSkillTriger GetModel(int STId)
        {
            // STId 5 gives the key "DictSkillTriger_5".
            string cacheKey = CACHE_KEY + "_" + STId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // A null entry is returned as is, without querying the table again.
                if (ojb == null) return null;
                else return (DictSkillTriger)ojb;
            }

            DictSkillTriger model = null;

            // Reads the same STId, STName and StaticName columns that GenerateModel expects.
            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT STId,STName,StaticName FROM Dict_Skill_Triger WHERE STId=" + STId);
            if (sp.Step())
                model = GenerateModel(sp);
            // Freed before the result is cached.
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能触发条件
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillTriger> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            // strWhere "STId>0" and strOrder "STId" combine into the key
            // "DictSkillTriger_STId>0_STId".
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillTriger>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT STId,STName,StaticName FROM Dict_Skill_Triger";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillTriger> list = new List<DictSkillTriger>();
            // Loops until Step returns false; no rows leaves the list empty, and that empty list
            // is cached below.
            while (sp.Step())
            {
                DictSkillTriger model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
