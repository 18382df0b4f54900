/*
 * Loads Dict_SignIn_Reward rows into DictSignInReward objects and keeps every answer in
 * CacheManager. Each row has eleven selected columns: ValNum is read as a double, ValType as a
 * string, and the rest as integers. GetModel returns one reward by SRId, and GetList returns
 * rewards matching optional WHERE and ORDER BY text. Both look in the cache first under a derived
 * key. On a miss they query through SqliteGate, map rows with GenerateModel, release the query and
 * cache the result.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictSignInReward数据访问类
	/// </summary>
	public class DictSignInRewardDao{
		 public DictSignInRewardDao() {}
		

		#region private members
			/// <summary>
			/// Prefix for all cache keys produced by this class.
			/// </summary>
			private static readonly string CACHE_KEY="DictSignInReward";
		#endregion
		

		#region override methods
		/// <summary>
		/// 通过一个reader生成实体类
		/// </summary>
		/// <returns></returns>
		private static DictSignInReward GenerateModel(SQLiteQuery query)
		{
			DictSignInReward dictSignInReward = new DictSignInReward();
						
			// Reads only the current row, so it is called after Step has returned true; ValNum
			// keeps fractional values because it is read with GetDouble.
			dictSignInReward.SRId = query.GetInteger("SRId");
			dictSignInReward.Year = query.GetInteger("Year");
			dictSignInReward.Month = query.GetInteger("Month");
			dictSignInReward.ClassId = query.GetInteger("ClassId");
			dictSignInReward.ObjId = query.GetInteger("ObjId");
			dictSignInReward.PropId = query.GetInteger("PropId");
			dictSignInReward.ValNum = query.GetDouble("ValNum");
			dictSignInReward.ValType = query.GetString("ValType");
			dictSignInReward.VLId = query.GetInteger("VLId");
			dictSignInReward.MultipleNum = query.GetInteger("MultipleNum");
			dictSignInReward.DayNum = query.GetInteger("DayNum");
			return dictSignInReward;
		}
		#endregion
		
		#region 基本方法 
		/// <summary>
		/// 通过主键加载数据实体
		/// </summary>
		/// <param name="id">用来检索的主键</param>
		/// <returns>如果有符合条件的数据, 将返回实体对象, 否则返回null</returns>
		public static DictSignInReward GetModel(int id)
		{
			// For SRId 30 the key is "DictSignInReward_30".
			string CACHE_KEY_RECORD = CACHE_KEY + "_" + id;
			if (CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
			{
				object objModel = CacheManager.Get(CACHE_KEY_RECORD);
				// A present key with a null value returns null and never reaches SQLite.
				if(objModel != null)
					return (DictSignInReward)objModel;
				return null;
			}
			DictSignInReward dictSignInReward = null;
			
			SQLiteQuery query = SqliteGate.GetDao().Query("SELECT SRId,Year,Month,ClassId,ObjId,PropId,ValNum,ValType,VLId,MultipleNum,DayNum FROM Dict_SignIn_Reward WHERE SRId="+id);
			// Only one row is mapped; a missing SRId results in null being cached and returned.
			if(query.Step())
			{
				dictSignInReward = GenerateModel(query);
            }
			query.Release();
            query = null;
			
			//write to cache
			CacheManager.Set(CACHE_KEY_RECORD, dictSignInReward);

			return dictSignInReward;
		}
		/// <summary>
		/// 通过指定条件加载实体列表。
		/// </summary>
		/// <param name="cString">查询条件( SQL 语句中的 WHERE 字句, 如: "column_a=value_a AND column_b=value_b", 不必以“WHERE”开头.)</param>
		/// <param name="orderBy">排序表达式( SQL 语句中的 ORDER BY 字句, 比如: "iid DESC, chrmc". 不必以“ORDER BY”开头.)</param>
		/// <returns></returns>
		public static IList<DictSignInReward> GetList(string cString,string orderBy)
		{
			// cString "Year=2 AND Month=3" with orderBy "DayNum" yields "DictSignInReward_Year=2
			// AND Month=3_DayNum", so filters that differ only in spacing get separate entries.
			string CACHE_KEY_RECORD =  CACHE_KEY;

			if(!string.IsNullOrEmpty(cString))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + cString;
			if(!string.IsNullOrEmpty(orderBy))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + orderBy;

			if(CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
				return (IList<DictSignInReward>)CacheManager.Get(CACHE_KEY_RECORD);

			string sql;
			sql = "SELECT SRId,Year,Month,ClassId,ObjId,PropId,ValNum,ValType,VLId,MultipleNum,DayNum FROM Dict_SignIn_Reward";
			// Caller text is appended verbatim after " WHERE ", so column names such as Year and
			// Month must match the table.
			if(!string.IsNullOrEmpty(cString))
				sql = sql + " WHERE " + cString;
			if(!string.IsNullOrEmpty(orderBy))
				sql = sql + " ORDER BY " + orderBy;

			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
           
            IList<DictSignInReward> list = new List<DictSignInReward>();
            while (query.Step())
			{
				DictSignInReward entity = GenerateModel(query);
				list.Add(entity);
			}
			// The query is released after the final Step returns false, once every row has been
			// added.
			query.Release();
            query = null;

			CacheManager.Set(CACHE_KEY_RECORD, list);
			return list;
		}
		#endregion
	}
	
}
