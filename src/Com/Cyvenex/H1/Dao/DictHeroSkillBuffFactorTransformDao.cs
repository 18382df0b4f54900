/*
 * Turns Dict_Hero_Skill_Buff_Factor_Transform rows into DictHeroSkillBuffFactorTransform models
 * and puts CacheManager in front of each query. GetModel reads one row by HSBFTId, and GetList
 * reads rows matching optional WHERE and ORDER BY text from the caller. Each method returns a
 * cached value when its key exists. Otherwise it queries via SqliteGate, maps the rows with
 * GenerateModel, releases the reader and caches the result, including a null or an empty list.
 */
using System.Collections.Generic;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroSkillBuffFactorTransformDao
	/// </summary>
	public class DictHeroSkillBuffFactorTransformDao
    {
		/// <summary>
		/// Prefix for cache keys only; the table name used in queries is spelled out in the SQL.
		/// </summary>
		private static readonly string dictTableName = "DictHeroSkillBuffFactorTransform";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroSkillBuffFactorTransform GenerateModel(SQLiteQuery reader)
		{
			DictHeroSkillBuffFactorTransform dictHeroSkillBuffFactorTransform = new DictHeroSkillBuffFactorTransform();

            // Values are taken by column name from the reader's current row. These four names must
            // stay in the SELECT lists.
            dictHeroSkillBuffFactorTransform.HSBFTId = reader.GetInteger("HSBFTId");
            dictHeroSkillBuffFactorTransform.HSBFId = reader.GetInteger("HSBFId");
            dictHeroSkillBuffFactorTransform.TransformPropId = reader.GetInteger("TransformPropId");
            // TransformPercent is read as a double; HSBFTId, HSBFId and TransformPropId are read
            // as integers.
            dictHeroSkillBuffFactorTransform.TransformPercent = reader.GetDouble("TransformPercent");

			return dictHeroSkillBuffFactorTransform;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroSkillBuffFactorTransform GetModel(int HSBFTId)
		{
			// For example, GetModel(11) uses the key "DictHeroSkillBuffFactorTransform_11".
			string cacheKey = dictTableName + "_" + HSBFTId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A null stored earlier marks an HSBFTId with no row. Returning it here avoids
				// repeating the query.
				if (model != null)
				{
					return (DictHeroSkillBuffFactorTransform)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroSkillBuffFactorTransform dictHeroSkillBuffFactorTransform = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HSBFTId,HSBFId,TransformPropId,TransformPercent FROM Dict_Hero_Skill_Buff_Factor_Transform WHERE HSBFTId=" + HSBFTId);
            // A single Step maps at most the first row. If no row exists, the model stays null.
            if (reader.Step())
			{
				dictHeroSkillBuffFactorTransform = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// The null case is cached too, which lets the cached-null branch above return without
			// a query.
			CacheManager.Set(cacheKey, dictHeroSkillBuffFactorTransform);

			return dictHeroSkillBuffFactorTransform;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroSkillBuffFactorTransform> GetList(string whereWithPack, string orderBy)
		{
			// For example, GetList("HSBFId=4", "TransformPropId") uses
			// "DictHeroSkillBuffFactorTransform_HSBFId=4_TransformPropId". A null or empty
			// argument is left out of the key.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroSkillBuffFactorTransform>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HSBFTId,HSBFId,TransformPropId,TransformPercent FROM Dict_Hero_Skill_Buff_Factor_Transform";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// whereWithPack is concatenated as given, so it must already be a whole SQL
				// condition.
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroSkillBuffFactorTransform> dictHeroSkillBuffFactorTransformList = new List<DictHeroSkillBuffFactorTransform>();
            // Every row returned becomes its own model, in the order the query yields them.
            while (reader.Step())
            {
				DictHeroSkillBuffFactorTransform dictHeroSkillBuffFactorTransform = GenerateModel(reader);
				dictHeroSkillBuffFactorTransformList.Add(dictHeroSkillBuffFactorTransform);
            }
			// The reader is released after the loop. An empty result set gives an empty list,
			// which is cached like any other.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroSkillBuffFactorTransformList);

			return dictHeroSkillBuffFactorTransformList;
        }
		#endregion
    }
}
