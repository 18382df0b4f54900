/*
 * Maps the Dict_Hero_Skill_Buff_Export table into DictHeroSkillBuffExport models, caching results
 * in CacheManager. GetModel selects one row by HSBEId, and GetList selects rows using
 * caller-written WHERE and ORDER BY clauses. On a cache hit, both methods return without touching
 * the database. Otherwise they query through SqliteGate, build models with GenerateModel, release
 * the reader and cache what they return.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroSkillBuffExportDao
	/// </summary>
	public class DictHeroSkillBuffExportDao
    {
		/// <summary>
		/// Prefix for the cache keys of this class only; the table name sits in the SQL strings.
		/// </summary>
		private static readonly string dictTableName = "DictHeroSkillBuffExport";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroSkillBuffExport GenerateModel(SQLiteQuery reader)
		{
			DictHeroSkillBuffExport dictHeroSkillBuffExport = new DictHeroSkillBuffExport();

            // Reads by column name from the reader's current row. Every name here must stay in
            // both SELECT lists.
            dictHeroSkillBuffExport.HSBEId = reader.GetInteger("HSBEId");
            dictHeroSkillBuffExport.HSBId = reader.GetInteger("HSBId");
            dictHeroSkillBuffExport.SEId = reader.GetInteger("SEId");
            // DefaultNum and GrowUpNum are read as doubles, ValType as a string, and the ids as
            // integers.
            dictHeroSkillBuffExport.DefaultNum = reader.GetDouble("DefaultNum");
            dictHeroSkillBuffExport.GrowUpNum = reader.GetDouble("GrowUpNum");
            dictHeroSkillBuffExport.ValType = reader.GetString("ValType");

			return dictHeroSkillBuffExport;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroSkillBuffExport GetModel(int HSBEId)
		{
			// GetModel(15) uses the key "DictHeroSkillBuffExport_15".
			string cacheKey = dictTableName + "_" + HSBEId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A null entry records that HSBEId had no row. The method returns null without
				// querying.
				if (model != null)
				{
					return (DictHeroSkillBuffExport)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroSkillBuffExport dictHeroSkillBuffExport = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HSBEId,HSBId,SEId,DefaultNum,GrowUpNum,ValType FROM Dict_Hero_Skill_Buff_Export WHERE HSBEId=" + HSBEId);
            // Only the first row is read. No row leaves the result null.
            if (reader.Step())
			{
				dictHeroSkillBuffExport = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// Null results are cached as well, which is what the cached-null branch relies on.
			CacheManager.Set(cacheKey, dictHeroSkillBuffExport);

			return dictHeroSkillBuffExport;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroSkillBuffExport> GetList(string whereWithPack, string orderBy)
		{
			// For example, ("HSBId=3", "SEId") builds "DictHeroSkillBuffExport_HSBId=3_SEId". An
			// argument that is null or empty contributes nothing.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroSkillBuffExport>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HSBEId,HSBId,SEId,DefaultNum,GrowUpNum,ValType FROM Dict_Hero_Skill_Buff_Export";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// The condition text is inserted unchanged, so it must be complete SQL.
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroSkillBuffExport> dictHeroSkillBuffExportList = new List<DictHeroSkillBuffExport>();
            // The rows are collected in the order the query returns them; an ORDER BY is applied
            // only when orderBy is non-empty.
            while (reader.Step())
            {
				DictHeroSkillBuffExport dictHeroSkillBuffExport = GenerateModel(reader);
				dictHeroSkillBuffExportList.Add(dictHeroSkillBuffExport);
            }
			// The reader is released after all rows are read. An empty result still produces, and
			// caches, an empty list.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroSkillBuffExportList);

			return dictHeroSkillBuffExportList;
        }
		#endregion
    }
}
