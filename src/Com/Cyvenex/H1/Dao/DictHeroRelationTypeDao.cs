/*
 * Turns rows of Dict_Hero_Relation_Type into DictHeroRelationType models and remembers each lookup
 * in CacheManager. GetModel reads a single row keyed by HRTID, and GetList reads rows chosen by
 * caller-built WHERE and ORDER BY strings. Each method checks the cache first. On a miss, it runs
 * the query through SqliteGate, maps the rows with GenerateModel, releases the reader and stores
 * the outcome for later calls with the same arguments.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroRelationTypeDao
	/// </summary>
	public class DictHeroRelationTypeDao
    {
		/// <summary>
		/// Forms the start of every cache key in this class. It is not used in any SQL.
		/// </summary>
		private static readonly string dictTableName = "DictHeroRelationType";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroRelationType GenerateModel(SQLiteQuery reader)
		{
			DictHeroRelationType dictHeroRelationType = new DictHeroRelationType();

            // HRTID is mapped to Id, and GetModel filters on that column. RelationName and DescStr
            // are read as strings, and HeroId as an integer.
            dictHeroRelationType.Id = reader.GetInteger("HRTID");
            dictHeroRelationType.RelationName = reader.GetString("RelationName");
            dictHeroRelationType.HeroId = reader.GetInteger("HeroId");
            dictHeroRelationType.DescStr = reader.GetString("DescStr");

			return dictHeroRelationType;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroRelationType GetModel(int Id)
		{
			// For instance, GetModel(4) uses "DictHeroRelationType_4" as its key.
			string cacheKey = dictTableName + "_" + Id;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A stored null marks an HRTID known to have no row. Returning it here avoids a
				// second query for the same id.
				if (model != null)
				{
					return (DictHeroRelationType)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroRelationType dictHeroRelationType = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HRTID,RelationName,HeroId,DescStr FROM Dict_Hero_Relation_Type WHERE HRTID=" + Id);
            // A single Step takes the first row only. If there is none, the method returns null.
            if (reader.Step())
			{
				dictHeroRelationType = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// Stored whether or not a row was found, which makes the cached-null branch above
			// reachable.
			CacheManager.Set(cacheKey, dictHeroRelationType);

			return dictHeroRelationType;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroRelationType> GetList(string whereWithPack, string orderBy)
		{
			// The key joins the prefix and each non-empty argument with "_". For example,
			// ("HeroId=2", "HRTID") gives "DictHeroRelationType_HeroId=2_HRTID". Callers must pass
			// the same text to hit the same entry.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroRelationType>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HRTID,RelationName,HeroId,DescStr FROM Dict_Hero_Relation_Type";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// Appended as given, so whereWithPack has to be a complete condition.
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroRelationType> dictHeroRelationTypeList = new List<DictHeroRelationType>();
            while (reader.Step())
            {
				DictHeroRelationType dictHeroRelationType = GenerateModel(reader);
				dictHeroRelationTypeList.Add(dictHeroRelationType);
            }
			// Freed after the loop. When no rows match, the list stays empty and is still cached.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroRelationTypeList);

			return dictHeroRelationTypeList;
        }
		#endregion
    }
}
