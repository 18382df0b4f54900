/*
 * Reads rows of Dict_Skill_BeHit_Animation_Location into DictSkillBeHitAnimationLocation objects
 * and remembers each answer in CacheManager. GetModel and GetList first check the cache. Only on a
 * miss do they run a SQLite query through SqliteGate, map the rows with GenerateModel and release
 * the query. They then store what they built, so a stored key is answered without touching the
 * database.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：技能受击动画播放位置
    /// </summary>
    public class DictSkillBeHitAnimationLocationDao
    {
        private static readonly string CACHE_KEY = "DictSkillBeHitAnimationLocation";

        /// <summary>
        /// Reads the current row by column name, so these names must match the SELECT lists used
        /// below.
        /// </summary>
        private static DictSkillBeHitAnimationLocation GenerateModel(SQLiteQuery sp)
        {
            DictSkillBeHitAnimationLocation model = new DictSkillBeHitAnimationLocation();
            model.SBALId = sp.GetInteger("SBALId");
            model.SBALName = sp.GetString("SBALName");
            model.StaticName = sp.GetString("StaticName");
            return model;
        }

        /// <summary>
        /// 获得数据：技能受击动画播放位置
		/// </summary>
		/// <param name="SBALId">SBALId</param>
		public static DictSkillBeHitAnimationLocation GetModel(int SBALId)
        {
            // For SBALId 4 the key is "DictSkillBeHitAnimationLocation_4".
            string cacheKey = CACHE_KEY + "_" + SBALId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // A stored null records an id that had no row, so it is returned at once instead
                // of querying again.
                if (ojb == null) return null;
                else return (DictSkillBeHitAnimationLocation)ojb;
            }

            DictSkillBeHitAnimationLocation model = null;

            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT SBALId,SBALName,StaticName FROM Dict_Skill_BeHit_Animation_Location WHERE SBALId=" + SBALId);
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            // Stored even when null, which is what the null branch above depends on.
            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：技能受击动画播放位置
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictSkillBeHitAnimationLocation> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            // Null or empty parts are left out of the key; strWhere "SBALId>1" with strOrder
            // "SBALId" gives "DictSkillBeHitAnimationLocation_SBALId>1_SBALId".
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictSkillBeHitAnimationLocation>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT SBALId,SBALName,StaticName FROM Dict_Skill_BeHit_Animation_Location";
            // Both arguments go into the SQL as raw text after WHERE and ORDER BY, so callers pass
            // only the condition or the column list.
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictSkillBeHitAnimationLocation> list = new List<DictSkillBeHitAnimationLocation>();
            while (sp.Step())
            {
                DictSkillBeHitAnimationLocation model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
