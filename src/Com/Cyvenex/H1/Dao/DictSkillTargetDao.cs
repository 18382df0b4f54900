/*
 * Returns Dict_Skill_Target rows as DictSkillTarget objects through a CacheManager cache. GetModel
 * and GetList build a key from CACHE_KEY and answer from the cache when the key exists. Otherwise
 * they query SQLite through SqliteGate, convert rows with GenerateModel, release the query and
 * store the result for later calls.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能效果对象
    /// </summary>
    public class DictSkillTargetDao
    {
        private static readonly string CACHE_KEY = "DictSkillTarget";

        private static DictSkillTarget GenerateModel(SQLiteQuery sp)
        {
            DictSkillTarget model = new DictSkillTarget();
            // Reads STId, STName and StaticName by column name from the current row.
            model.STId = sp.GetInteger("STId");
            model.STName = sp.GetString("STName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能效果对象
		/// </summary>
		/// <param name="STId">STId</param>
		public static DictSkillTarget GetModel(int STId)
        {
            // STId 9 gives the key "DictSkillTarget_9".
            string cacheKey = CACHE_KEY + "_" + STId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // A cached null means the id was missing when it was first queried.
                if (ojb == null) return null;
                else return (DictSkillTarget)ojb;
            }

            DictSkillTarget model = null;

            // Only rows whose STId equals the given id are selected, and the Step below takes the
            // first of them.
            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT STId,STName,StaticName FROM Dict_Skill_Target WHERE STId=" + STId);
            if (sp.Step())
                model = GenerateModel(sp);
            // Release comes after GenerateModel, which needs the row to still be open.
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能效果对象
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillTarget> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            // strOrder alone, for example "STName", gives the key "DictSkillTarget_STName".
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillTarget>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT STId,STName,StaticName FROM Dict_Skill_Target";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillTarget> list = new List<DictSkillTarget>();
            while (sp.Step())
            {
                DictSkillTarget model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            // Stored as built, whether empty or not.
            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
