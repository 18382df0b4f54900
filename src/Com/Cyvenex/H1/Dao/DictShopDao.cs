/*
 * Turns Dict_Shop rows into DictShop objects and caches what it loads in CacheManager. All nine
 * selected columns are read as integers, including OpenRate and InitInfluenceRate. GetModel
 * fetches one shop by Sid, and GetList fetches shops matching optional WHERE and ORDER BY
 * fragments. Each path checks the cache under its own key before calling SqliteGate. On a miss it
 * maps rows through GenerateModel, releases the query and then writes the result back under that
 * key.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictShop数据访问类
	/// </summary>
	public class DictShopDao{
		 public DictShopDao() {}
		

		#region private members
			/// <summary>
			/// Prefix for the cache keys of both lookup methods.
			/// </summary>
			private static readonly string CACHE_KEY="DictShop";
		#endregion
		

		#region override methods
		/// <summary>
		/// 通过一个reader生成实体类
		/// </summary>
		/// <returns></returns>
		private static DictShop GenerateModel(SQLiteQuery query)
		{
			DictShop dictShop = new DictShop();
						
			// Each property comes from the row the query is positioned on, so callers invoke this
			// only after a successful Step.
			dictShop.Sid = query.GetInteger("Sid");
			dictShop.ShopClassId = query.GetInteger("ShopClassId");
			dictShop.ReCostType = query.GetInteger("ReCostType");
			dictShop.ItemNum = query.GetInteger("ItemNum");
			dictShop.AliveType = query.GetInteger("AliveType");
			dictShop.AliveNum = query.GetInteger("AliveNum");
			dictShop.SellerId = query.GetInteger("SellerId");
			dictShop.OpenRate = query.GetInteger("OpenRate");
			dictShop.InitInfluenceRate = query.GetInteger("InitInfluenceRate");
			return dictShop;
		}
		#endregion
		
		#region 基本方法 
		/// <summary>
		/// 通过主键加载数据实体
		/// </summary>
		/// <param name="id">用来检索的主键</param>
		/// <returns>如果有符合条件的数据, 将返回实体对象, 否则返回null</returns>
		public static DictShop GetModel(int id)
		{
			// Sid 100 maps to the key "DictShop_100".
			string CACHE_KEY_RECORD = CACHE_KEY + "_" + id;
			if (CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
			{
				object objModel = CacheManager.Get(CACHE_KEY_RECORD);
				// Even when the key exists, the stored value may be null, and then null is
				// returned with no query.
				if(objModel != null)
					return (DictShop)objModel;
				return null;
			}
			DictShop dictShop = null;
			
			// The id is concatenated into the SQL as its decimal text, so -1 produces "WHERE
			// Sid=-1".
			SQLiteQuery query = SqliteGate.GetDao().Query("SELECT Sid,ShopClassId,ReCostType,ItemNum,AliveType,AliveNum,SellerId,OpenRate,InitInfluenceRate FROM Dict_Shop WHERE Sid="+id);
			if(query.Step())
			{
				dictShop = GenerateModel(query);
            }
			// The query is released whether or not a row was found, before anything is cached.
			query.Release();
            query = null;
			
			//write to cache
			CacheManager.Set(CACHE_KEY_RECORD, dictShop);

			return dictShop;
		}
		/// <summary>
		/// 通过指定条件加载实体列表。
		/// </summary>
		/// <param name="cString">查询条件( SQL 语句中的 WHERE 字句, 如: "column_a=value_a AND column_b=value_b", 不必以“WHERE”开头.)</param>
		/// <param name="orderBy">排序表达式( SQL 语句中的 ORDER BY 字句, 比如: "iid DESC, chrmc". 不必以“ORDER BY”开头.)</param>
		/// <returns></returns>
		public static IList<DictShop> GetList(string cString,string orderBy)
		{
			// Passing two empty strings leaves the key as plain "DictShop" and, further down,
			// selects every shop row.
			string CACHE_KEY_RECORD =  CACHE_KEY;

			if(!string.IsNullOrEmpty(cString))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + cString;
			if(!string.IsNullOrEmpty(orderBy))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + orderBy;

			if(CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
				return (IList<DictShop>)CacheManager.Get(CACHE_KEY_RECORD);

			string sql;
			sql = "SELECT Sid,ShopClassId,ReCostType,ItemNum,AliveType,AliveNum,SellerId,OpenRate,InitInfluenceRate FROM Dict_Shop";
			// Fragments are appended verbatim behind the WHERE and ORDER BY keywords, which
			// callers must not include themselves.
			if(!string.IsNullOrEmpty(cString))
				sql = sql + " WHERE " + cString;
			if(!string.IsNullOrEmpty(orderBy))
				sql = sql + " ORDER BY " + orderBy;

			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
           
            IList<DictShop> list = new List<DictShop>();
            // One DictShop is created per returned row, in the order SQLite yields them.
            while (query.Step())
			{
				DictShop entity = GenerateModel(query);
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
