/*
 * Reads Dict_Shop_Seller rows, an integer SSId and a text SellerName, into DictShopSeller objects
 * and caches them through CacheManager. GetModel finds one seller by SSId, and GetList finds
 * sellers matching optional condition and order text. Each builds a key, returns the cached entry
 * when the key is present, and otherwise queries through SqliteGate. On a miss it maps rows with
 * GenerateModel, releases the query and stores the result.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictShopSeller数据访问类
	/// </summary>
	public class DictShopSellerDao{
		 public DictShopSellerDao() {}
		

		#region private members
			/// <summary>
			/// Base string for the per-id and per-query cache keys.
			/// </summary>
			private static readonly string CACHE_KEY="DictShopSeller";
		#endregion
		

		#region override methods
		/// <summary>
		/// 通过一个reader生成实体类
		/// </summary>
		/// <returns></returns>
		private static DictShopSeller GenerateModel(SQLiteQuery query)
		{
			DictShopSeller dictShopSeller = new DictShopSeller();
						
			// SellerName is read as a string from the current row, so Step must already have
			// succeeded.
			dictShopSeller.SSId = query.GetInteger("SSId");
			dictShopSeller.SellerName = query.GetString("SellerName");
			return dictShopSeller;
		}
		#endregion
		
		#region 基本方法 
		/// <summary>
		/// 通过主键加载数据实体
		/// </summary>
		/// <param name="id">用来检索的主键</param>
		/// <returns>如果有符合条件的数据, 将返回实体对象, 否则返回null</returns>
		public static DictShopSeller GetModel(int id)
		{
			// SSId 5 is stored under "DictShopSeller_5".
			string CACHE_KEY_RECORD = CACHE_KEY + "_" + id;
			if (CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
			{
				object objModel = CacheManager.Get(CACHE_KEY_RECORD);
				// When the key holds null, null is returned and the database is skipped.
				if(objModel != null)
					return (DictShopSeller)objModel;
				return null;
			}
			DictShopSeller dictShopSeller = null;
			
			SQLiteQuery query = SqliteGate.GetDao().Query("SELECT SSId,SellerName FROM Dict_Shop_Seller WHERE SSId="+id);
			// If nothing matches, null is cached and returned.
			if(query.Step())
			{
				dictShopSeller = GenerateModel(query);
            }
			query.Release();
            query = null;
			
			//write to cache
			CacheManager.Set(CACHE_KEY_RECORD, dictShopSeller);

			return dictShopSeller;
		}
		/// <summary>
		/// 通过指定条件加载实体列表。
		/// </summary>
		/// <param name="cString">查询条件( SQL 语句中的 WHERE 字句, 如: "column_a=value_a AND column_b=value_b", 不必以“WHERE”开头.)</param>
		/// <param name="orderBy">排序表达式( SQL 语句中的 ORDER BY 字句, 比如: "iid DESC, chrmc". 不必以“ORDER BY”开头.)</param>
		/// <returns></returns>
		public static IList<DictShopSeller> GetList(string cString,string orderBy)
		{
			// Null or empty arguments add nothing, so GetList(null, null) uses the key
			// "DictShopSeller".
			string CACHE_KEY_RECORD =  CACHE_KEY;

			if(!string.IsNullOrEmpty(cString))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + cString;
			if(!string.IsNullOrEmpty(orderBy))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + orderBy;

			if(CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
				return (IList<DictShopSeller>)CacheManager.Get(CACHE_KEY_RECORD);

			string sql;
			sql = "SELECT SSId,SellerName FROM Dict_Shop_Seller";
			// The condition and ordering are inserted verbatim after the WHERE and ORDER BY
			// keywords.
			if(!string.IsNullOrEmpty(cString))
				sql = sql + " WHERE " + cString;
			if(!string.IsNullOrEmpty(orderBy))
				sql = sql + " ORDER BY " + orderBy;

			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
           
            IList<DictShopSeller> list = new List<DictShopSeller>();
            while (query.Step())
			{
				DictShopSeller entity = GenerateModel(query);
				list.Add(entity);
			}
			query.Release();
            query = null;

			// The list is cached even when empty, under the key computed at the top.
			CacheManager.Set(CACHE_KEY_RECORD, list);
			return list;
		}
		#endregion
	}
	
}
