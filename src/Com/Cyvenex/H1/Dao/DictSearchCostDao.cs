/*
 * Reads rows of the Dict_Search_Cost table from SQLite into DictSearchCost objects and keeps each
 * answer in CacheManager. GetModel looks up one row by SCId, and GetList looks up many rows using
 * WHERE and ORDER BY text supplied by the caller. Both build a cache key first and query the
 * database only when that key is missing. On a miss, each opens a query through SqliteGate, maps
 * rows with GenerateModel, releases the query and stores the result under the same key.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictSearchCost数据访问类
	/// </summary>
	public class DictSearchCostDao{
		 public DictSearchCostDao() {}
		

		#region private members
			/// <summary>
			/// Prefix of every cache key this class writes; the single-row and list lookups each
			/// extend it differently.
			/// </summary>
			private static readonly string CACHE_KEY="DictSearchCost";
		#endregion
		

		#region override methods
		/// <summary>
		/// 通过一个reader生成实体类
		/// </summary>
		/// <returns></returns>
		private static DictSearchCost GenerateModel(SQLiteQuery query)
		{
			DictSearchCost dictSearchCost = new DictSearchCost();
						
			// Columns are read from the row the query currently points at, so this runs only after
			// Step has returned true.
			dictSearchCost.SCId = query.GetInteger("SCId");
			dictSearchCost.STimes = query.GetInteger("STimes");
			dictSearchCost.CostClassId = query.GetInteger("CostClassId");
			dictSearchCost.CostPropId = query.GetInteger("CostPropId");
			dictSearchCost.CostNum = query.GetInteger("CostNum");
			return dictSearchCost;
		}
		#endregion
		
		#region 基本方法 
		/// <summary>
		/// 通过主键加载数据实体
		/// </summary>
		/// <param name="id">用来检索的主键</param>
		/// <returns>如果有符合条件的数据, 将返回实体对象, 否则返回null</returns>
		public static DictSearchCost GetModel(int id)
		{
			// For id 7 the key becomes "DictSearchCost_7".
			string CACHE_KEY_RECORD = CACHE_KEY + "_" + id;
			if (CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
			{
				object objModel = CacheManager.Get(CACHE_KEY_RECORD);
				// A key that exists but holds null gives back null without running any query.
				if(objModel != null)
					return (DictSearchCost)objModel;
				return null;
			}
			DictSearchCost dictSearchCost = null;
			
			SQLiteQuery query = SqliteGate.GetDao().Query("SELECT SCId,STimes,CostClassId,CostPropId,CostNum FROM Dict_Search_Cost WHERE SCId="+id);
			if(query.Step())
			{
				dictSearchCost = GenerateModel(query);
            }
			// The query is released after its last column read and before the result, null
			// included, is written to the cache.
			query.Release();
            query = null;
			
			//write to cache
			CacheManager.Set(CACHE_KEY_RECORD, dictSearchCost);

			return dictSearchCost;
		}
		/// <summary>
		/// 通过指定条件加载实体列表。
		/// </summary>
		/// <param name="cString">查询条件( SQL 语句中的 WHERE 字句, 如: "column_a=value_a AND column_b=value_b", 不必以“WHERE”开头.)</param>
		/// <param name="orderBy">排序表达式( SQL 语句中的 ORDER BY 字句, 比如: "iid DESC, chrmc". 不必以“ORDER BY”开头.)</param>
		/// <returns></returns>
		public static IList<DictSearchCost> GetList(string cString,string orderBy)
		{
			// Empty parts are skipped: cString "STimes=2" with orderBy "SCId" gives
			// "DictSearchCost_STimes=2_SCId", and two empty texts give just "DictSearchCost".
			string CACHE_KEY_RECORD =  CACHE_KEY;

			if(!string.IsNullOrEmpty(cString))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + cString;
			if(!string.IsNullOrEmpty(orderBy))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + orderBy;

			if(CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
				return (IList<DictSearchCost>)CacheManager.Get(CACHE_KEY_RECORD);

			string sql;
			sql = "SELECT SCId,STimes,CostClassId,CostPropId,CostNum FROM Dict_Search_Cost";
			// Both texts are spliced in verbatim after " WHERE " and " ORDER BY ", so callers pass
			// bare SQLite clauses without those keywords.
			if(!string.IsNullOrEmpty(cString))
				sql = sql + " WHERE " + cString;
			if(!string.IsNullOrEmpty(orderBy))
				sql = sql + " ORDER BY " + orderBy;

			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
           
            IList<DictSearchCost> list = new List<DictSearchCost>();
            // When no row matches, the loop never runs and an empty list is cached and returned.
            while (query.Step())
			{
				DictSearchCost entity = GenerateModel(query);
				list.Add(entity);
			}
			query.Release();
            query = null;

			CacheManager.Set(CACHE_KEY_RECORD, list);
			return list;
		}
		#endregion
	}
	
}
