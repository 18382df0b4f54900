/*
 * Fetches Dict_Copy_Limit rows as DictCopyLimit objects, by CLId for a single row or as a list
 * whose WHERE and ORDER BY text comes from the caller, and memoizes each answer in CacheManager.
 * Each lookup derives a key from mCachePrefix and its arguments, and a present key is answered
 * from the cache. Otherwise the SELECT runs through SqliteGate, GenerateModel maps the rows, the
 * query is released and the result is stored under that key.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Copy_Limit)  
    /// </summary>
    public  class DictCopyLimitDao
    {
        public DictCopyLimitDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictCopyLimit";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictCopyLimit</returns>   
        private static  DictCopyLimit GenerateModel(SQLiteQuery query)
        {
            DictCopyLimit info = new DictCopyLimit();
            info.CLId = query.GetInteger("CLId");
            info.CId = query.GetInteger("CId");
            info.ClassId = query.GetInteger("ClassId");
            info.ObjId = query.GetInteger("ObjId");
            info.PropId = query.GetInteger("PropId");
            // ValNum is the one column read with GetDouble; the rest are integers.
            info.ValNum = query.GetDouble("ValNum");            
            return info;
        }
        #region DictCopyLimitDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictCopyLimit</returns>   
		public  static  DictCopyLimit GetModel( int CLId )
		{
			string key = mCachePrefix + "_" + CLId;
            // A present key is answered even when it holds null, the value cached after a CLId
            // with no row, so such misses do not query again.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictCopyLimit)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictCopyLimit model = null;
			
			string sql = "SELECT CLId,CId,ClassId,ObjId,PropId,ValNum FROM Dict_Copy_Limit WHERE CLId=" + CLId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            // Release comes after the row, if any, has been copied into model.
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictCopyLimit> GetList(string wh, string order)
		{
			// For wh "CId=5" and order "CLId" the key is "DictCopyLimit_CId=5_CLId"; the same
			// arguments later reuse the cached list.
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
                return (IList<DictCopyLimit>)CacheManager.Get(key);
            }
			
			string sql = "SELECT CLId,CId,ClassId,ObjId,PropId,ValNum FROM Dict_Copy_Limit";
			if (string.IsNullOrEmpty(wh) == false)
			{
				// The filter and order strings are inserted as written, so they must be valid
				// SQLite expressions over this table's columns.
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictCopyLimit> list = new List<DictCopyLimit>();
            while (query.Step() == true)
            {
                DictCopyLimit model = GenerateModel(query);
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
