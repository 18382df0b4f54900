/*
 * Loads Dict_Hero_Skill_Buff_Exprot_Transform rows into DictHeroSkillBuffExprotTransform models,
 * with CacheManager in front of every query. GetModel finds a row by HSBETId, and GetList runs a
 * query built from optional WHERE and ORDER BY text supplied by the caller. Each method returns a
 * cached result when one exists. Otherwise it queries via SqliteGate, maps the rows with
 * GenerateModel, releases the reader and caches the model, null or list it returns.
 */
using System.Collections.Generic;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroSkillBuffExprotTransformDao
	/// </summary>
	public class DictHeroSkillBuffExprotTransformDao
    {
		/// <summary>
		/// Used only as the cache-key prefix, separate from the table name in the SQL.
		/// </summary>
		private static readonly string dictTableName = "DictHeroSkillBuffExprotTransform";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroSkillBuffExprotTransform GenerateModel(SQLiteQuery reader)
		{
			DictHeroSkillBuffExprotTransform dictHeroSkillBuffExprotTransform = new DictHeroSkillBuffExprotTransform();

            // Each value comes from the current row by column name, so these four names must match
            // the SELECT lists.
            dictHeroSkillBuffExprotTransform.HSBETId = reader.GetInteger("HSBETId");
            dictHeroSkillBuffExprotTransform.HSBEId = reader.GetInteger("HSBEId");
            dictHeroSkillBuffExprotTransform.TransformPropId = reader.GetInteger("TransformPropId");
            // TransformPercent is read as a double; the three id columns are read as integers.
            dictHeroSkillBuffExprotTransform.TransformPercent = reader.GetDouble("TransformPercent");

			return dictHeroSkillBuffExprotTransform;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroSkillBuffExprotTransform GetModel(int HSBETId)
		{
			// GetModel(21), for example, checks "DictHeroSkillBuffExprotTransform_21".
			string cacheKey = dictTableName + "_" + HSBETId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A cached null means this HSBETId was looked up before and had no row. Null is
				// returned without querying.
				if (model != null)
				{
					return (DictHeroSkillBuffExprotTransform)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroSkillBuffExprotTransform dictHeroSkillBuffExprotTransform = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HSBETId,HSBEId,TransformPropId,TransformPercent FROM Dict_Hero_Skill_Buff_Exprot_Transform WHERE HSBETId=" + HSBETId);
            // Steps once, so only the first matching row is mapped. When no row matches, the model
            // stays null.
            if (reader.Step())
			{
				dictHeroSkillBuffExprotTransform = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// The result is stored even when null, so a missing id costs one query at most.
			CacheManager.Set(cacheKey, dictHeroSkillBuffExprotTransform);

			return dictHeroSkillBuffExprotTransform;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroSkillBuffExprotTransform> GetList(string whereWithPack, string orderBy)
		{
			// Each non-empty argument is appended after "_". For example, GetList("HSBEId=8", "")
			// gives "DictHeroSkillBuffExprotTransform_HSBEId=8". Passing the same condition with
			// different spacing creates a separate entry.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroSkillBuffExprotTransform>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HSBETId,HSBEId,TransformPropId,TransformPercent FROM Dict_Hero_Skill_Buff_Exprot_Transform";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// whereWithPack is appended as raw SQL, so it must be a full condition, such as
				// "HSBEId=8".
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroSkillBuffExprotTransform> dictHeroSkillBuffExprotTransformList = new List<DictHeroSkillBuffExprotTransform>();
            // Each Step produces one model, so the list has exactly one entry per returned row, in
            // query order.
            while (reader.Step())
            {
				DictHeroSkillBuffExprotTransform dictHeroSkillBuffExprotTransform = GenerateModel(reader);
				dictHeroSkillBuffExprotTransformList.Add(dictHeroSkillBuffExprotTransform);
            }
			// Released after the loop has finished. When no rows are found, an empty list is both
			// cached and returned.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroSkillBuffExprotTransformList);

			return dictHeroSkillBuffExprotTransformList;
        }
		#endregion
    }
}
