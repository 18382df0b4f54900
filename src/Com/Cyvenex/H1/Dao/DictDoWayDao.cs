/*
 * Loads Dict_DoWay rows into DictDoWay objects, one by DoWayId or a list filtered and ordered by
 * SQL fragments the caller passes, and keeps each result in CacheManager. GetModel and GetList
 * each derive a key from mCachePrefix and answer from the cache when the key exists. Otherwise
 * they run a SELECT through SqliteGate, convert rows with GenerateModel, release the query and
 * store the result.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_DoWay)  
    /// </summary>
    public  class DictDoWayDao
    {
        public DictDoWayDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictDoWay";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictDoWay</returns>   
        private static  DictDoWay GenerateModel(SQLiteQuery query)
        {
            // Name and StaticName are read as strings, and DoWayId and Type as integers, from the
            // current row.
            DictDoWay info = new DictDoWay();
            info.DoWayId = query.GetInteger("DoWayId");
            info.Name = query.GetString("Name");
            info.Type = query.GetInteger("Type");
            info.StaticName = query.GetString("StaticName");            
            return info;
        }
        #region DictDoWayDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictDoWay</returns>   
		public  static  DictDoWay GetModel( int DoWayId )
		{
			// For DoWayId 4 the key is "DictDoWay_4".
			string key = mCachePrefix + "_" + DoWayId;
            // The existence test lets a cached null, stored when no row matched, return null with
            // no query.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictDoWay)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictDoWay model = null;
			
			string sql = "SELECT DoWayId,Name,Type,StaticName FROM Dict_DoWay WHERE DoWayId=" + DoWayId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictDoWay> GetList(string wh, string order)
		{
			// Non-empty arguments are joined with "_", so order "Type" alone gives
			// "DictDoWay_Type".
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
                return (IList<DictDoWay>)CacheManager.Get(key);
            }
			
			string sql = "SELECT DoWayId,Name,Type,StaticName FROM Dict_DoWay";
			if (string.IsNullOrEmpty(wh) == false)
			{
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictDoWay> list = new List<DictDoWay>();
            // Every row SQLite returns is mapped and added in that order.
            while (query.Step() == true)
            {
                DictDoWay model = GenerateModel(query);
                list.Add(model);
            }
            query.Release();
            query = null;
            // Empty lists are cached too, so a filter with no matches is not queried again while
            // the entry is kept.
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
