/*
 * Loads rows of the Dict_Hero_Relation_Add_Prop table from SQLite into DictHeroRelationAddProp
 * models and keeps every result in CacheManager. GetModel fetches one row by HRAPID, and GetList
 * fetches rows using a WHERE clause and ORDER BY text that the caller builds. Both methods check
 * the cache first and query through SqliteGate only on a miss. Each row is mapped with
 * GenerateModel, then the reader is released and the result is stored under a key built from the
 * arguments.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroRelationAddPropDao
	/// </summary>
	public class DictHeroRelationAddPropDao
    {
		/// <summary>
		/// Used only as the cache-key prefix. The SQL strings name the table themselves, so
		/// changing this value changes keys but not what is queried.
		/// </summary>
		private static readonly string dictTableName = "DictHeroRelationAddProp";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroRelationAddProp GenerateModel(SQLiteQuery reader)
		{
			// Reads the reader's current row by column name, so each name read here must appear in
			// both SELECT lists below. ValNum is read as a double and ValType as a string.
			DictHeroRelationAddProp dictHeroRelationAddProp = new DictHeroRelationAddProp();

            dictHeroRelationAddProp.HRAPId = reader.GetInteger("HRAPID");
            dictHeroRelationAddProp.HRId = reader.GetInteger("HRID");
            dictHeroRelationAddProp.ValType = reader.GetString("ValType");
            dictHeroRelationAddProp.PropId = reader.GetInteger("PropId");
            dictHeroRelationAddProp.ValNum = reader.GetDouble("ValNum");

			return dictHeroRelationAddProp;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroRelationAddProp GetModel(int HRAPId)
		{
			// For example, GetModel(7) uses the key "DictHeroRelationAddProp_7".
			string cacheKey = dictTableName + "_" + HRAPId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A cached null stands for an id that had no row. Such an id is answered from the
				// cache as null without running the query again.
				if (model != null)
				{
					return (DictHeroRelationAddProp)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroRelationAddProp dictHeroRelationAddProp = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HRAPID,HRID,ValType,PropId,ValNum FROM Dict_Hero_Relation_Add_Prop WHERE HRAPID=" + HRAPId);
            // Steps once, so only the first matching row is mapped. When nothing matches, the null
            // from above is kept.
            if (reader.Step())
			{
				dictHeroRelationAddProp = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// Stored even when null; the null branch of the cache check depends on this.
			CacheManager.Set(cacheKey, dictHeroRelationAddProp);

			return dictHeroRelationAddProp;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroRelationAddProp> GetList(string whereWithPack, string orderBy)
		{
			// The key is built from the raw argument text. GetList("HRID=3", "PropId") uses
			// "DictHeroRelationAddProp_HRID=3_PropId", while a null or empty argument adds nothing
			// to the key.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroRelationAddProp>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HRAPID,HRID,ValType,PropId,ValNum FROM Dict_Hero_Relation_Add_Prop";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// whereWithPack is inserted as given, so it must already be a complete SQL
				// condition, such as "HRID=3".
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroRelationAddProp> dictHeroRelationAddPropList = new List<DictHeroRelationAddProp>();
            while (reader.Step())
            {
				DictHeroRelationAddProp dictHeroRelationAddProp = GenerateModel(reader);
				dictHeroRelationAddPropList.Add(dictHeroRelationAddProp);
            }
			// Released only after the loop has mapped every row. A query with no rows still
			// returns, and caches, an empty list.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroRelationAddPropList);

			return dictHeroRelationAddPropList;
        }
		#endregion
    }
}
