/*
 * Reads Dict_Shop_ItemNum rows, each four integers (SINId, SIId, ItemNum, NumWeight), into
 * DictShopItemNum objects and caches them in CacheManager. GetModel loads one entry by SINId, and
 * GetList loads entries for optional WHERE and ORDER BY text. Each method computes a key and
 * returns the cached value if the key exists. Otherwise it queries through SqliteGate, builds
 * objects with GenerateModel, releases the query and stores the result.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
	/// <summary>
	/// DictShopItemNum数据访问类
	/// </summary>
	public class DictShopItemNumDao{
		 public DictShopItemNumDao() {}
		

		#region private members
			/// <summary>
			/// Start of every cache key this class writes.
			/// </summary>
			private static readonly string CACHE_KEY="DictShopItemNum";
		#endregion
		

		#region override methods
		/// <summary>
		/// 通过一个reader生成实体类
		/// </summary>
		/// <returns></returns>
		private static DictShopItemNum GenerateModel(SQLiteQuery query)
		{
			DictShopItemNum dictShopItemNum = new DictShopItemNum();
						
			// Valid only while the query is on a row, that is, after Step has returned true.
			dictShopItemNum.SINId = query.GetInteger("SINId");
			dictShopItemNum.SIId = query.GetInteger("SIId");
			dictShopItemNum.ItemNum = query.GetInteger("ItemNum");
			dictShopItemNum.NumWeight = query.GetInteger("NumWeight");
			return dictShopItemNum;
		}
		#endregion
		
		#region 基本方法 
		/// <summary>
		/// 通过主键加载数据实体
		/// </summary>
		/// <param name="id">用来检索的主键</param>
		/// <returns>如果有符合条件的数据, 将返回实体对象, 否则返回null</returns>
		public static DictShopItemNum GetModel(int id)
		{
			// Id 4 produces the key "DictShopItemNum_4".
			string CACHE_KEY_RECORD = CACHE_KEY + "_" + id;
			if (CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
			{
				object objModel = CacheManager.Get(CACHE_KEY_RECORD);
				// A stored null short-circuits to null, so no query runs for that key.
				if(objModel != null)
					return (DictShopItemNum)objModel;
				return null;
			}
			DictShopItemNum dictShopItemNum = null;
			
			SQLiteQuery query = SqliteGate.GetDao().Query("SELECT SINId,SIId,ItemNum,NumWeight FROM Dict_Shop_ItemNum WHERE SINId="+id);
			// SINId is matched by equality; when no row comes back, the method caches and returns
			// null.
			if(query.Step())
			{
				dictShopItemNum = GenerateModel(query);
            }
			query.Release();
            query = null;
			
			//write to cache
			CacheManager.Set(CACHE_KEY_RECORD, dictShopItemNum);

			return dictShopItemNum;
		}
		/// <summary>
		/// 通过指定条件加载实体列表。
		/// </summary>
		/// <param name="cString">查询条件( SQL 语句中的 WHERE 字句, 如: "column_a=value_a AND column_b=value_b", 不必以“WHERE”开头.)</param>
		/// <param name="orderBy">排序表达式( SQL 语句中的 ORDER BY 字句, 比如: "iid DESC, chrmc". 不必以“ORDER BY”开头.)</param>
		/// <returns></returns>
		public static IList<DictShopItemNum> GetList(string cString,string orderBy)
		{
			// Only non-empty texts extend the key: cString "SIId=8" alone gives
			// "DictShopItemNum_SIId=8".
			string CACHE_KEY_RECORD =  CACHE_KEY;

			if(!string.IsNullOrEmpty(cString))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + cString;
			if(!string.IsNullOrEmpty(orderBy))
				CACHE_KEY_RECORD = CACHE_KEY_RECORD + "_" + orderBy;

			if(CacheManager.IsExist(CACHE_KEY_RECORD)) //read from cache
				return (IList<DictShopItemNum>)CacheManager.Get(CACHE_KEY_RECORD);

			string sql;
			sql = "SELECT SINId,SIId,ItemNum,NumWeight FROM Dict_Shop_ItemNum";
			// Without a condition, the query covers the whole table.
			if(!string.IsNullOrEmpty(cString))
				sql = sql + " WHERE " + cString;
			if(!string.IsNullOrEmpty(orderBy))
				sql = sql + " ORDER BY " + orderBy;

			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
           
            IList<DictShopItemNum> list = new List<DictShopItemNum>();
            while (query.Step())
			{
				DictShopItemNum entity = GenerateModel(query);
				list.Add(entity);
			}
			// The query is released only after every row has been stepped through and added to the
			// list.
			query.Release();
            query = null;

			CacheManager.Set(CACHE_KEY_RECORD, list);
			return list;
		}
		#endregion
	}
	
}
