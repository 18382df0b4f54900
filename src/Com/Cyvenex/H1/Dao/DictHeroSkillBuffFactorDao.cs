/*
 * Reads Dict_Hero_Skill_Buff_Factor rows into DictHeroSkillBuffFactor models and caches every
 * lookup in CacheManager. GetModel returns the row with a given HSBFId, and GetList returns the
 * rows selected by optional caller-built WHERE and ORDER BY text. On a cache miss, each method
 * runs the query through SqliteGate, maps the rows with GenerateModel, releases the reader and
 * caches its result. Later calls with the same arguments skip the database.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroSkillBuffFactorDao
	/// </summary>
	public class DictHeroSkillBuffFactorDao
    {
		/// <summary>
		/// Cache-key prefix; the SQL does not use it.
		/// </summary>
		private static readonly string dictTableName = "DictHeroSkillBuffFactor";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroSkillBuffFactor GenerateModel(SQLiteQuery reader)
		{
			DictHeroSkillBuffFactor dictHeroSkillBuffFactor = new DictHeroSkillBuffFactor();

            // The columns are read by name from the current row, and each one must appear in the
            // SELECT lists below.
            dictHeroSkillBuffFactor.HSBFId = reader.GetInteger("HSBFId");
            dictHeroSkillBuffFactor.HSBId = reader.GetInteger("HSBId");
            dictHeroSkillBuffFactor.BFId = reader.GetInteger("BFId");
            // DefaultBFNum and GrowUpNum are read as doubles and ValType as a string.
            dictHeroSkillBuffFactor.DefaultBFNum = reader.GetDouble("DefaultBFNum");
            dictHeroSkillBuffFactor.GrowUpNum = reader.GetDouble("GrowUpNum");
            dictHeroSkillBuffFactor.ValType = reader.GetString("ValType");

			return dictHeroSkillBuffFactor;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroSkillBuffFactor GetModel(int HSBFId)
		{
			// For example, GetModel(6) looks up "DictHeroSkillBuffFactor_6".
			string cacheKey = dictTableName + "_" + HSBFId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A null stored under the key means HSBFId matched no row earlier. That null is
				// returned directly.
				if (model != null)
				{
					return (DictHeroSkillBuffFactor)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroSkillBuffFactor dictHeroSkillBuffFactor = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HSBFId,HSBId,BFId,DefaultBFNum,GrowUpNum,ValType FROM Dict_Hero_Skill_Buff_Factor WHERE HSBFId=" + HSBFId);
            // Only the first row is taken. An unmatched id leaves the result null.
            if (reader.Step())
			{
				dictHeroSkillBuffFactor = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// Stored even when null; without this, a missing id would be queried on every call.
			CacheManager.Set(cacheKey, dictHeroSkillBuffFactor);

			return dictHeroSkillBuffFactor;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroSkillBuffFactor> GetList(string whereWithPack, string orderBy)
		{
			// The key appends each non-empty argument after "_". For example, ("HSBId=2", "BFId")
			// gives "DictHeroSkillBuffFactor_HSBId=2_BFId".
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroSkillBuffFactor>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HSBFId,HSBId,BFId,DefaultBFNum,GrowUpNum,ValType FROM Dict_Hero_Skill_Buff_Factor";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// The caller's condition is inserted without changes and must be valid SQL.
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroSkillBuffFactor> dictHeroSkillBuffFactorList = new List<DictHeroSkillBuffFactor>();
            // Loops until Step reports no further row, adding one model per row.
            while (reader.Step())
            {
				DictHeroSkillBuffFactor dictHeroSkillBuffFactor = GenerateModel(reader);
				dictHeroSkillBuffFactorList.Add(dictHeroSkillBuffFactor);
            }
			// Released after mapping. Zero rows produce an empty list, which is still cached.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroSkillBuffFactorList);

			return dictHeroSkillBuffFactorList;
        }
		#endregion
    }
}
