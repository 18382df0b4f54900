/*
 * Reads Dict_Copy_Lev rows into DictCopyLev objects, either one row by CLId or a list filtered and
 * sorted by SQL text the caller supplies, and keeps each result in CacheManager. Both lookups
 * build a key from mCachePrefix and return the cached value when that key exists. Otherwise they
 * query through SqliteGate, map rows with GenerateModel, release the query and store the result,
 * so a repeat call with the same arguments can be answered without the database.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Copy_Lev)  
    /// </summary>
    public  class DictCopyLevDao
    {
        public DictCopyLevDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictCopyLev";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictCopyLev</returns>   
        private static  DictCopyLev GenerateModel(SQLiteQuery query)
        {
            // Columns are read by name from the current row, so each name here must appear in the
            // SELECT lists below.
            DictCopyLev info = new DictCopyLev();
            info.CLId = query.GetInteger("CLId");
            info.CId = query.GetInteger("CId");
            info.BattleTime = query.GetInteger("BattleTime");
            info.OrderId = query.GetInteger("OrderId");
            info.Background = query.GetString("Background");            
            return info;
        }
        #region DictCopyLevDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictCopyLev</returns>   
		public  static  DictCopyLev GetModel( int CLId )
		{
			string key = mCachePrefix + "_" + CLId;
            // Checking existence before Get lets a cached null, stored when no row matched, return
            // null without querying again.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictCopyLev)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictCopyLev model = null;
			
			string sql = "SELECT CLId,CId,BattleTime,OrderId,Background FROM Dict_Copy_Lev WHERE CLId=" + CLId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            // Null is cached as well: a missing CLId 42 stores null under "DictCopyLev_42".
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictCopyLev> GetList(string wh, string order)
		{
			// With wh "CId=3" and order "OrderId" the key is "DictCopyLev_CId=3_OrderId"; with
			// both empty it is "DictCopyLev".
			string key = mCachePrefix;
            if (string.IsNullOrEmpty(wh) == false)
            {
                key = key + "_" + wh;
            }
			if (string.IsNullOrEmpty(order) == false)
            {
                key = key + "_" + order;
            }
			if (CacheManager.IsExist(key) == true)
            {
                return (IList<DictCopyLev>)CacheManager.Get(key);
            }
			
			string sql = "SELECT CLId,CId,BattleTime,OrderId,Background FROM Dict_Copy_Lev";
			if (string.IsNullOrEmpty(wh) == false)
			{
				// wh goes verbatim after WHERE, and order after ORDER BY, so both must be valid
				// SQLite clause text.
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictCopyLev> list = new List<DictCopyLev>();
            while (query.Step() == true)
            {
                DictCopyLev model = GenerateModel(query);
                list.Add(model);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
