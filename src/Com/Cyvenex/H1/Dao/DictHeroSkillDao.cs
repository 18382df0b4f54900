/*
 * Loads Dict_Hero_Skill rows from SQLite into DictHeroSkill models, caching each lookup in
 * CacheManager. GetModel selects one row by HSId, and GetList selects rows using caller-built
 * WHERE and ORDER BY text. Both methods check the cache first. On a miss, they query through
 * SqliteGate, convert each row with GenerateModel (which also turns two integer flag columns into
 * booleans), release the reader and cache the result.
 */
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictHeroSkillDao
	/// </summary>
	public class DictHeroSkillDao
    {
		/// <summary>
		/// Start of every cache key in this class; it does not appear in the SQL.
		/// </summary>
		private static readonly string dictTableName = "DictHeroSkill";
		#region 获取BaseModel实例（私有方法）
		/// <summary>
		/// 获取BaseModel实例（私有方法）
		/// </summary>
		private static DictHeroSkill GenerateModel(SQLiteQuery reader)
		{
			DictHeroSkill dictHeroSkill = new DictHeroSkill();

            // Reads the current row by column name. All 26 columns mapped here must also be in the
            // two SELECT lists, which repeat the same column list.
            dictHeroSkill.HSId = reader.GetInteger("HSId");
            dictHeroSkill.SCId = reader.GetInteger("SCId");
            dictHeroSkill.HeroId = reader.GetInteger("HeroId");
            dictHeroSkill.SkillName = reader.GetString("SkillName");
            dictHeroSkill.SkillDesc = reader.GetString("SkillDesc");
            dictHeroSkill.SkillSeq = reader.GetInteger("SkillSeq");
            // The time and range values from AnimationTime through SelectTargetRange are read as
            // doubles.
            dictHeroSkill.AnimationTime = reader.GetDouble("AnimationTime");
            dictHeroSkill.ReleaseTime = reader.GetDouble("ReleaseTime");
            dictHeroSkill.CDTime = reader.GetDouble("CDTime");
            dictHeroSkill.BeforeCDTime = reader.GetDouble("BeforeCDTime");
            dictHeroSkill.AfterCDTime = reader.GetDouble("AfterCDTime");
            dictHeroSkill.StartCDTime = reader.GetDouble("StartCDTime");
            dictHeroSkill.SelectTargetRange = reader.GetDouble("SelectTargetRange");
            dictHeroSkill.HeroAnimation = reader.GetString("HeroAnimation");
            // LessThanHeroLevel, the two FightExp values and ReleaseWeight are read as integers.
            dictHeroSkill.LessThanHeroLevel = reader.GetInteger("LessThanHeroLevel");
            dictHeroSkill.DefaultFightExp = reader.GetInteger("DefaultFightExp");
            dictHeroSkill.GrowUpFightExp = reader.GetInteger("GrowUpFightExp");
            dictHeroSkill.ReleaseWeight = reader.GetInteger("ReleaseWeight");
            // PauseStartTime and PauseEndTime are read as doubles.
            dictHeroSkill.PauseStartTime = reader.GetDouble("PauseStartTime");
            dictHeroSkill.PauseEndTime = reader.GetDouble("PauseEndTime");
            dictHeroSkill.HQId = reader.GetInteger("HQId");
            // Only a stored value of exactly 1 gives true. For example, 1 becomes true, while 0 or
            // 2 becomes false.
            dictHeroSkill.ReplaceNormalAttack = (reader.GetInteger("ReplaceNormalAttack")==1);
            // Uses the same rule as ReplaceNormalAttack: true only when the stored value is
            // exactly 1.
            dictHeroSkill.CanBeSilence = (reader.GetInteger("CanBeSilence")==1);
            // The last three values are read as strings.
            dictHeroSkill.ResourceName = reader.GetString("ResourceName");
            dictHeroSkill.SkillAudio = reader.GetString("SkillAudio");
            dictHeroSkill.SkillImage = reader.GetString("SkillImage");

			return dictHeroSkill;
		}
		#endregion
		

		#region 获取一个数据Model
		/// <summary>
		/// 获取一个实体Model
		/// </summary>
		public static DictHeroSkill GetModel(int HSId)
		{
			// For example, GetModel(101) uses the key "DictHeroSkill_101".
			string cacheKey = dictTableName + "_" + HSId;
			if (CacheManager.IsExist(cacheKey))
			{
				object model = CacheManager.Get(cacheKey);
				// A null under the key means an earlier lookup for this HSId found no row. Null is
				// returned without querying.
				if (model != null)
				{
					return (DictHeroSkill)model;
				}
				else
				{
					return null;
				}
			}

			DictHeroSkill dictHeroSkill = null;
            SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT HSId,SCId,HeroId,SkillName,SkillDesc,SkillSeq,AnimationTime,ReleaseTime,CDTime,BeforeCDTime,AfterCDTime,StartCDTime,SelectTargetRange,HeroAnimation,LessThanHeroLevel,DefaultFightExp,GrowUpFightExp,ReleaseWeight,PauseStartTime,PauseEndTime,HQId,ReplaceNormalAttack,CanBeSilence,ResourceName,SkillAudio,SkillImage FROM Dict_Hero_Skill WHERE HSId=" + HSId);
            // Only the first row is mapped. No match leaves the model null.
            if (reader.Step())
			{
				dictHeroSkill = GenerateModel(reader);
			}
			reader.Release();
			reader = null;

			// Caching the null result is what makes the cached-null branch above return without
			// querying.
			CacheManager.Set(cacheKey, dictHeroSkill);

			return dictHeroSkill;
        }
        #endregion


    	#region 根据where打包好的条件和order by拼凑好的字符串查询
		/// <summary>
		/// 获取信息List
		/// </summary>
		public static IList<DictHeroSkill> GetList(string whereWithPack, string orderBy)
		{
			// Each non-empty argument is added after "_". For example, GetList("HeroId=7",
			// "SkillSeq") caches under "DictHeroSkill_HeroId=7_SkillSeq". The same condition
			// written differently gets its own entry.
			string cacheKey = dictTableName;
			if (!string.IsNullOrEmpty(whereWithPack))
				cacheKey = cacheKey + "_" + whereWithPack;
			if (!string.IsNullOrEmpty(orderBy))
                cacheKey = cacheKey + "_" + orderBy;
            if (CacheManager.IsExist(cacheKey))
			{
                return (IList<DictHeroSkill>)CacheManager.Get(cacheKey);
			}

			string strSQL = "SELECT HSId,SCId,HeroId,SkillName,SkillDesc,SkillSeq,AnimationTime,ReleaseTime,CDTime,BeforeCDTime,AfterCDTime,StartCDTime,SelectTargetRange,HeroAnimation,LessThanHeroLevel,DefaultFightExp,GrowUpFightExp,ReleaseWeight,PauseStartTime,PauseEndTime,HQId,ReplaceNormalAttack,CanBeSilence,ResourceName,SkillAudio,SkillImage FROM Dict_Hero_Skill";
			if (!string.IsNullOrEmpty(whereWithPack))
            {
				// The condition is inserted unchanged after " WHERE ".
				strSQL = strSQL + " WHERE " + whereWithPack;
			}
			if (!string.IsNullOrEmpty(orderBy))
            {
				// With orderBy "SkillSeq", the rows come back sorted by that column. Without
				// orderBy, no ORDER BY clause is added.
				strSQL = strSQL + " ORDER BY " + orderBy;
			}

			SQLiteQuery reader = SqliteGate.GetDao().Query(strSQL);
			IList<DictHeroSkill> dictHeroSkillList = new List<DictHeroSkill>();
            // One model is built per row, and the list follows the query's row order.
            while (reader.Step())
            {
				DictHeroSkill dictHeroSkill = GenerateModel(reader);
				dictHeroSkillList.Add(dictHeroSkill);
            }
			// Released after all rows are read. An empty result still caches an empty list.
			reader.Release();
			reader = null;

			CacheManager.Set(cacheKey, dictHeroSkillList);

			return dictHeroSkillList;
        }
		#endregion
    }
}
