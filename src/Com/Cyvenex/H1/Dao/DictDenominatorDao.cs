/*
 * Maps Dict_Denominator rows into DictDenominator objects, one by DDId or a list filtered and
 * sorted with SQL text from the caller, and caches every result in CacheManager. Both lookups
 * compute a key from mCachePrefix and return the cached entry if the key is present. Otherwise
 * they query SqliteGate, build objects with GenerateModel, release the query and store the outcome
 * under the key.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Denominator)  
    /// </summary>
    public  class DictDenominatorDao
    {
        public DictDenominatorDao()
        { 
        }
  
        /// <summary>
        /// Prefix for both key shapes: "DictDenominator_&lt;DDId&gt;" for rows, and the prefix plus
        /// filter and order text for lists.
        /// </summary>
        private  static readonly string mCachePrefix = "DictDenominator";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictDenominator</returns>   
        private static  DictDenominator GenerateModel(SQLiteQuery query)
        {
            DictDenominator info = new DictDenominator();
            info.DDId = query.GetInteger("DDId");
            info.DenominatorNum = query.GetInteger("DenominatorNum");
            info.Descs = query.GetString("Descs");
            info.StaticName = query.GetString("StaticName");            
            return info;
        }
        #region DictDenominatorDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictDenominator</returns>   
		public  static  DictDenominator GetModel( int DDId )
		{
			string key = mCachePrefix + "_" + DDId;
            // Presence of the key, not a non-null value, decides the hit, since a DDId with no row
            // is cached as null.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictDenominator)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictDenominator model = null;
			
			string sql = "SELECT DDId,DenominatorNum,Descs,StaticName FROM Dict_Denominator WHERE DDId=" + DDId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            // If the SELECT returns no row, model stays null and that null is cached below.
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictDenominator> GetList(string wh, string order)
		{
			// With wh "DenominatorNum>0" and order "DDId" the key is
			// "DictDenominator_DenominatorNum>0_DDId".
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
                return (IList<DictDenominator>)CacheManager.Get(key);
            }
			
			string sql = "SELECT DDId,DenominatorNum,Descs,StaticName FROM Dict_Denominator";
			if (string.IsNullOrEmpty(wh) == false)
			{
				// wh and order are appended as raw SQL after WHERE and ORDER BY.
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictDenominator> list = new List<DictDenominator>();
            while (query.Step() == true)
            {
                DictDenominator model = GenerateModel(query);
                list.Add(model);
            }
            // Release follows the loop, after every row has been mapped into the list.
            query.Release();
            query = null;
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
