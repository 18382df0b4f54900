/*
 * Reads Dict_Hero_Skill_Buff rows from SQLite into DictHeroSkillBuff models, backed by
 * CacheManager. GetModel looks up one row by HSBId, and GetList runs a query with optional
 * caller-supplied WHERE and ORDER BY text. The cache is consulted first, and a query runs only on
 * a miss. Rows are mapped by GenerateModel, the reader is released, and the single model, null or
 * list is cached under a key built from the arguments.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroSkillBuffDao
	/// </summary>
	public class DictHeroSkillBuffDao
    {
		/// <summary>
		/// Only the prefix of cache keys. The SQL text carries its own table name.
		/// </summary>
		private static readonly string dictTableName = "DictHeroSkillBuff";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroSkillBuff GenerateModel(SQLiteQuery reader)
		{
			DictHeroSkillBuff dictHeroSkillBuff = new DictHeroSkillBuff();

            // Copies the current row by column name. All eleven columns here must also appear in
            // the SELECT lists below.
            dictHeroSkillBuff.HSBId = reader.GetInteger("HSBId");
            dictHeroSkillBuff.HSId = reader.GetInteger("HSId");
            dictHeroSkillBuff.BCId = reader.GetInteger("BCId");
            dictHeroSkillBuff.BALId = reader.GetInteger("BALId");
            // The three time values, DefaultBuffTime, GrowUpBuffTime and TickTime, are read as
            // doubles; MaxTickNum is read as an integer.
            dictHeroSkillBuff.DefaultBuffTime = reader.GetDouble("DefaultBuffTime");
            dictHeroSkillBuff.GrowUpBuffTime = reader.GetDouble("GrowUpBuffTime");
            dictHeroSkillBuff.TickTime = reader.GetDouble("TickTime");
            dictHeroSkillBuff.MaxTickNum = reader.GetInteger("MaxTickNum");
            dictHeroSkillBuff.HSRId = reader.GetInteger("HSRId");
            dictHeroSkillBuff.STId = reader.GetInteger("STId");
            // BuffAnimation is read as a string; every column before it is read as a number.
            dictHeroSkillBuff.BuffAnimation = reader.GetString("BuffAnimation");

			return dictHeroSkillBuff;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroSkillBuff GetModel(int HSBId)
		{
			// GetModel(30), for example, caches under "DictHeroSkillBuff_30".
			string cacheKey = dictTableName + "_" + HSBId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// Null under an existing key means a previous query found no row for this HSBId.
				// It is returned as is.
				if (model != null)
				{
					return (DictHeroSkillBuff)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroSkillBuff dictHeroSkillBuff = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HSBId,HSId,BCId,BALId,DefaultBuffTime,GrowUpBuffTime,TickTime,MaxTickNum,HSRId,STId,BuffAnimation FROM Dict_Hero_Skill_Buff WHERE HSBId=" + HSBId);
            // Only one Step is taken, so at most one row becomes the model. A missing id leaves it
            // null.
            if (reader.Step())
			{
				dictHeroSkillBuff = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// A null result is cached too, so later calls for the same missing id take the null
			// branch instead of querying.
			CacheManager.Set(cacheKey, dictHeroSkillBuff);

			return dictHeroSkillBuff;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroSkillBuff> GetList(string whereWithPack, string orderBy)
		{
			// Each non-empty argument is appended after "_". For example, GetList("HSId=9", null)
			// uses "DictHeroSkillBuff_HSId=9". Different text for the same condition, such as
			// "HSId = 9", makes a separate entry.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroSkillBuff>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HSBId,HSId,BCId,BALId,DefaultBuffTime,GrowUpBuffTime,TickTime,MaxTickNum,HSRId,STId,BuffAnimation FROM Dict_Hero_Skill_Buff";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// whereWithPack is used verbatim after " WHERE ".
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroSkillBuff> dictHeroSkillBuffList = new List<DictHeroSkillBuff>();
            // Each Step moves to the next row, and GenerateModel builds a new model from it, so
            // the list keeps the query's row order.
            while (reader.Step())
            {
				DictHeroSkillBuff dictHeroSkillBuff = GenerateModel(reader);
				dictHeroSkillBuffList.Add(dictHeroSkillBuff);
            }
			// Released once the loop ends. A query with no rows yields an empty list, and that
			// list is cached.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroSkillBuffList);

			return dictHeroSkillBuffList;
        }
		#endregion
    }
}
