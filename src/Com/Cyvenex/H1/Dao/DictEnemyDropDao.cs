/*
 * Reads Dict_Enemy_Drop rows into DictEnemyDrop objects, one by EDId or a list restricted and
 * sorted by caller-given SQL text, and memoizes each result in CacheManager. Both lookups form a
 * key from mCachePrefix and return the cached value when the key exists. Otherwise they run the
 * SELECT through SqliteGate, map rows with GenerateModel, release the query and cache the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Enemy_Drop)  
    /// </summary>
    public  class DictEnemyDropDao
    {
        public DictEnemyDropDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictEnemyDrop";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictEnemyDrop</returns>   
        private static  DictEnemyDrop GenerateModel(SQLiteQuery query)
        {
            // All six columns, Rate included, are read as integers from the current row; the names
            // must match the SELECT lists.
            DictEnemyDrop info = new DictEnemyDrop();
            info.EDId = query.GetInteger("EDId");
            info.GoodsId = query.GetInteger("GoodsId");
            info.HeroId = query.GetInteger("HeroId");
            info.HSId = query.GetInteger("HSId");
            info.HQId = query.GetInteger("HQId");
            info.Rate = query.GetInteger("Rate");            
            return info;
        }
        #region DictEnemyDropDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictEnemyDrop</returns>   
		public  static  DictEnemyDrop GetModel( int EDId )
		{
			string key = mCachePrefix + "_" + EDId;
            // A key holding null means an earlier lookup found no row for this EDId, and null is
            // returned without querying.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictEnemyDrop)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictEnemyDrop model = null;
			
			string sql = "SELECT EDId,GoodsId,HeroId,HSId,HQId,Rate FROM Dict_Enemy_Drop WHERE EDId=" + EDId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            // Only the first row is read; EDId 9 with no row leaves model null, and that null is
            // cached under "DictEnemyDrop_9".
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictEnemyDrop> GetList(string wh, string order)
		{
			// For wh "HeroId=2" and order "Rate DESC" the key is "DictEnemyDrop_HeroId=2_Rate
			// DESC".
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
                return (IList<DictEnemyDrop>)CacheManager.Get(key);
            }
			
			string sql = "SELECT EDId,GoodsId,HeroId,HSId,HQId,Rate FROM Dict_Enemy_Drop";
			if (string.IsNullOrEmpty(wh) == false)
			{
				// The filter text goes into the SQL unchanged, so it must be a valid SQLite
				// condition on this table.
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictEnemyDrop> list = new List<DictEnemyDrop>();
            while (query.Step() == true)
            {
                DictEnemyDrop model = GenerateModel(query);
                list.Add(model);
            }
            query.Release();
            query = null;
            // The list is stored even if empty.
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
