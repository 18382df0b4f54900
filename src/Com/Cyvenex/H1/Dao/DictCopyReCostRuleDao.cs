/*
 * Serves Dict_Copy_ReCost_Rule rows as DictCopyReCostRule objects, one by CRRId or a list filtered
 * and ordered by clause text the caller supplies, with each result remembered in CacheManager.
 * Both lookups form a key from mCachePrefix and return the cached value if the key exists.
 * Otherwise they query SqliteGate, map rows through GenerateModel, release the query and cache
 * what they built.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Copy_ReCost_Rule)  
    /// </summary>
    public  class DictCopyReCostRuleDao
    {
        public DictCopyReCostRuleDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictCopyReCostRule";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictCopyReCostRule</returns>   
        private static  DictCopyReCostRule GenerateModel(SQLiteQuery query)
        {
            // Maps the row the query currently points at; the four column names must match the
            // SELECT lists in both lookups.
            DictCopyReCostRule info = new DictCopyReCostRule();
            info.CRRId = query.GetInteger("CRRId");
            info.ReCount = query.GetInteger("ReCount");
            info.ReCostType = query.GetInteger("ReCostType");
            info.ReCostNum = query.GetInteger("ReCostNum");            
            return info;
        }
        #region DictCopyReCostRuleDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictCopyReCostRule</returns>   
		public  static  DictCopyReCostRule GetModel( int CRRId )
		{
			// For CRRId 3 the key is "DictCopyReCostRule_3".
			string key = mCachePrefix + "_" + CRRId;
            // The key can exist with a null value, cached when no row matched, and then null is
            // returned without a query.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictCopyReCostRule)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictCopyReCostRule model = null;
			
			string sql = "SELECT CRRId,ReCount,ReCostType,ReCostNum FROM Dict_Copy_ReCost_Rule WHERE CRRId=" + CRRId;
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

        public  static  IList<DictCopyReCostRule> GetList(string wh, string order)
		{
			// Each non-empty argument adds "_" and its text: wh "ReCostType=1" with order
			// "ReCount" gives "DictCopyReCostRule_ReCostType=1_ReCount", and both empty give the
			// bare prefix.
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
                return (IList<DictCopyReCostRule>)CacheManager.Get(key);
            }
			
			string sql = "SELECT CRRId,ReCount,ReCostType,ReCostNum FROM Dict_Copy_ReCost_Rule";
			if (string.IsNullOrEmpty(wh) == false)
			{
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictCopyReCostRule> list = new List<DictCopyReCostRule>();
            // Step is called until it reports no more rows, so a filter with no match yields and
            // caches an empty list, not null.
            while (query.Step() == true)
            {
                DictCopyReCostRule model = GenerateModel(query);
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
