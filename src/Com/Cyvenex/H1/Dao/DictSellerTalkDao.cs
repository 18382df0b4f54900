/*
 * Maps rows of Dict_Seller_Talk (three integer columns plus the Content text) into DictSellerTalk
 * objects and remembers results in CacheManager. GetModel serves one STId, and GetList serves a
 * filtered and ordered set. Each first computes a key and answers from the cache when that key
 * exists. Otherwise it queries through SqliteGate, turns rows into objects with GenerateModel,
 * releases the query and stores the outcome under the key.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictSellerTalk数据访问类
	/// </summary>
	public class DictSellerTalkDao{
		 public DictSellerTalkDao() {}
		

		#region private members
			/// <summary>
			/// Shared start of the per-id and per-filter cache keys built below.
			/// </summary>
			private static readonly string CACHE_KEY="DictSellerTalk";
		#endregion
		

		#region override methods
		/// <summary>
		/// 通过一个reader生成实体类
		/// </summary>
		/// <returns></returns>
		private static DictSellerTalk GenerateModel(SQLiteQuery query)
		{
			DictSellerTalk dictSellerTalk = new DictSellerTalk();
						
			// Must be called while the query sits on a valid row; Content is read as a string, the
			// other three columns as integers.
			dictSellerTalk.STId = query.GetInteger("STId");
			dictSellerTalk.SSId = query.GetInteger("SSId");
			dictSellerTalk.TalkType = query.GetInteger("TalkType");
			dictSellerTalk.Content = query.GetString("Content");
			return dictSellerTalk;
		}
		#endregion
		
		#region 基本方法 
		/// <summary>
		/// 通过主键加载数据实体
		/// </summary>
		/// <param name="id">用来检索的主键</param>
		/// <returns>如果有符合条件的数据, 将返回实体对象, 否则返回null</returns>
		public static DictSellerTalk GetModel(int id)
		{
			// Id 3 is cached under "DictSellerTalk_3".
			string CACHE_KEY_RECORD = CACHE_KEY + "_" + id;
			if (CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
			{
				object objModel = CacheManager.Get(CACHE_KEY_RECORD);
				// An existing entry that holds null is returned as null; only a missing key leads
				// on to the database.
				if(objModel != null)
					return (DictSellerTalk)objModel;
				return null;
			}
			DictSellerTalk dictSellerTalk = null;
			
			SQLiteQuery query = SqliteGate.GetDao().Query("SELECT STId,SSId,TalkType,Content FROM Dict_Seller_Talk WHERE STId="+id);
			// If no row has this STId, the variable stays null, and null is what gets cached and
			// returned.
			if(query.Step())
			{
				dictSellerTalk = GenerateModel(query);
            }
			query.Release();
            query = null;
			
			//write to cache
			CacheManager.Set(CACHE_KEY_RECORD, dictSellerTalk);

			return dictSellerTalk;
		}
		/// <summary>
		/// 通过指定条件加载实体列表。
		/// </summary>
		/// <param name="cString">查询条件( SQL 语句中的 WHERE 字句, 如: "column_a=value_a AND column_b=value_b", 不必以“WHERE”开头.)</param>
		/// <param name="orderBy">排序表达式( SQL 语句中的 ORDER BY 字句, 比如: "iid DESC, chrmc". 不必以“ORDER BY”开头.)</param>
		/// <returns></returns>
		public static IList<DictSellerTalk> GetList(string cString,string orderBy)
		{
			// With cString "SSId=2" and orderBy "STId", the key is "DictSellerTalk_SSId=2_STId"; a
			// null or empty part adds nothing.
			string CACHE_KEY_RECORD =  CACHE_KEY;

			if(!string.IsNullOrEmpty(cString))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + cString;
			if(!string.IsNullOrEmpty(orderBy))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + orderBy;

			if(CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
				return (IList<DictSellerTalk>)CacheManager.Get(CACHE_KEY_RECORD);

			string sql;
			sql = "SELECT STId,SSId,TalkType,Content FROM Dict_Seller_Talk";
			// The condition is appended as raw text after " WHERE ", so it must already be valid
			// SQLite for this table's columns.
			if(!string.IsNullOrEmpty(cString))
				sql = sql + " WHERE " + cString;
			if(!string.IsNullOrEmpty(orderBy))
				sql = sql + " ORDER BY " + orderBy;

			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
           
            IList<DictSellerTalk> list = new List<DictSellerTalk>();
            while (query.Step())
			{
				DictSellerTalk entity = GenerateModel(query);
				list.Add(entity);
			}
			// Release happens only after Step reports no more rows, so every row has been mapped
			// before the query is let go.
			query.Release();
            query = null;

			CacheManager.Set(CACHE_KEY_RECORD, list);
			return list;
		}
		#endregion
	}
	
}
