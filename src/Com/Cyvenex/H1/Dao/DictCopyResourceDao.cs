/*
 * Reads Dict_Copy_Resource rows into DictCopyResource objects, one by CId or a list shaped by
 * caller-given WHERE and ORDER BY text, and keeps each result in CacheManager. A lookup builds its
 * key from mCachePrefix and its arguments and answers from the cache when the key exists.
 * Otherwise it runs the SELECT through SqliteGate, maps rows with GenerateModel, releases the
 * query and stores the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Copy_Resource)  
    /// </summary>
    public  class DictCopyResourceDao
    {
        public DictCopyResourceDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictCopyResource";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictCopyResource</returns>   
        private static  DictCopyResource GenerateModel(SQLiteQuery query)
        {
            // Copies CId and the two string columns of the current row; the names must match the
            // SELECT lists below.
            DictCopyResource info = new DictCopyResource();
            info.CId = query.GetInteger("CId");
            info.Icon = query.GetString("Icon");
            info.BigIcon = query.GetString("BigIcon");            
            return info;
        }
        #region DictCopyResourceDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictCopyResource</returns>   
		public  static  DictCopyResource GetModel( int CId )
		{
			string key = mCachePrefix + "_" + CId;
            // A key that exists but holds null, left by an earlier CId with no row, returns null
            // without querying.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictCopyResource)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictCopyResource model = null;
			
			string sql = "SELECT CId,Icon,BigIcon FROM Dict_Copy_Resource WHERE CId=" + CId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            // A single Step reads at most the first row for this CId.
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictCopyResource> GetList(string wh, string order)
		{
			// Key example: wh "CId>10" with an empty order gives "DictCopyResource_CId>10".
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
                return (IList<DictCopyResource>)CacheManager.Get(key);
            }
			
			string sql = "SELECT CId,Icon,BigIcon FROM Dict_Copy_Resource";
			if (string.IsNullOrEmpty(wh) == false)
			{
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            // The assembled text, for example "... FROM Dict_Copy_Resource WHERE CId>10", is
            // passed to SQLite as is.
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictCopyResource> list = new List<DictCopyResource>();
            while (query.Step() == true)
            {
                DictCopyResource model = GenerateModel(query);
                list.Add(model);
            }
            query.Release();
            query = null;
            // The list is cached even when empty, so later calls with the same key return it
            // without querying.
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
