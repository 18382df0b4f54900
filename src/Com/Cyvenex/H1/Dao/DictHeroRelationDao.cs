/*
 * Reads the Dict_Hero_Relation table from SQLite into DictHeroRelation models and keeps each
 * result in CacheManager. GetModel finds one row by its HRID column, and GetList runs a query
 * built from caller-supplied WHERE and ORDER BY text. On a cache hit, neither method queries. On a
 * miss, each method maps the rows with GenerateModel, releases the reader and then caches the
 * result.
 */
using System.Collections.Generic;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroRelationDao
	/// </summary>
	public class DictHeroRelationDao
    {
		/// <summary>
		/// Cache-key prefix only; the table name is written into the SQL strings separately.
		/// </summary>
		private static readonly string dictTableName = "DictHeroRelation";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroRelation GenerateModel(SQLiteQuery reader)
		{
			DictHeroRelation dictHeroRelation = new DictHeroRelation();

            // The HRID column fills Id, so the Id passed to GetModel is compared against HRID, not
            // against a column named Id. FightPowerValNum is read as a double, and the other
            // columns are read as integers.
            dictHeroRelation.Id = reader.GetInteger("HRID");
            dictHeroRelation.HRTId = reader.GetInteger("HRTID");
            dictHeroRelation.HeroId = reader.GetInteger("HeroId");
            dictHeroRelation.AddFightPower = reader.GetInteger("AddFightPower");
            dictHeroRelation.FightPowerValNum = reader.GetDouble("FightPowerValNum");

			return dictHeroRelation;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroRelation GetModel(int Id)
		{
			// GetModel(12), for example, looks up "DictHeroRelation_12".
			string cacheKey = dictTableName + "_" + Id;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A null found under the key means an earlier lookup found no row, so null is
				// returned without querying.
				if (model != null)
				{
					return (DictHeroRelation)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroRelation dictHeroRelation = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HRID,HRTID,HeroId,AddFightPower,FightPowerValNum FROM Dict_Hero_Relation WHERE HRID=" + Id);
            // Only the first row returned is used. An unmatched id leaves the model null.
            if (reader.Step())
			{
				dictHeroRelation = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// Caching the null as well stops a missing HRID from being queried on every call.
			CacheManager.Set(cacheKey, dictHeroRelation);

			return dictHeroRelation;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroRelation> GetList(string whereWithPack, string orderBy)
		{
			// With whereWithPack "HeroId=5" and an empty orderBy, the key is
			// "DictHeroRelation_HeroId=5". A null or empty orderBy adds no suffix.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroRelation>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HRID,HRTID,HeroId,AddFightPower,FightPowerValNum FROM Dict_Hero_Relation";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// The caller's text is appended after " WHERE " without changes, so it must be
				// valid SQL on its own.
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroRelation> dictHeroRelationList = new List<DictHeroRelation>();
            while (reader.Step())
            {
				DictHeroRelation dictHeroRelation = GenerateModel(reader);
				dictHeroRelationList.Add(dictHeroRelation);
            }
			// The reader is freed only after every row has been copied into the list. An empty
			// result gives an empty list, which is still cached.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroRelationList);

			return dictHeroRelationList;
        }
		#endregion
    }
}
