/*
 * Loads Dict_Copy_Level_Story rows into DictCopyLevelStory objects, by CLSId for one row or as a
 * list narrowed and sorted by SQL fragments the caller passes, and caches each answer in
 * CacheManager. GetModel and GetList follow the same path: build a key and return the cached entry
 * if the key exists. Otherwise they run a SELECT via SqliteGate, map each row with GenerateModel,
 * call Release on the query and store the result under the key.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Copy_Level_Story)  
    /// </summary>
    public  class DictCopyLevelStoryDao
    {
        public DictCopyLevelStoryDao()
        { 
        }
  
        /// <summary>
        /// Prefix for every key this class writes: "DictCopyLevelStory_&lt;CLSId&gt;" for rows, and
        /// the prefix plus filter and order text for lists.
        /// </summary>
        private  static readonly string mCachePrefix = "DictCopyLevelStory";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictCopyLevelStory</returns>   
        private static  DictCopyLevelStory GenerateModel(SQLiteQuery query)
        {
            DictCopyLevelStory info = new DictCopyLevelStory();
            info.CLSId = query.GetInteger("CLSId");
            info.CLId = query.GetInteger("CLId");
            info.HeroId = query.GetInteger("HeroId");
            info.Content = query.GetString("Content");
            info.OrderNum = query.GetInteger("OrderNum");            
            return info;
        }
        #region DictCopyLevelStoryDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictCopyLevelStory</returns>   
		public  static  DictCopyLevelStory GetModel( int CLSId )
		{
			// For CLSId 15 the key is "DictCopyLevelStory_15".
			string key = mCachePrefix + "_" + CLSId;
            // Key presence, not a null test, decides the hit, because a lookup that found no row
            // caches null and later calls return that null.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictCopyLevelStory)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictCopyLevelStory model = null;
			
			string sql = "SELECT CLSId,CLId,HeroId,Content,OrderNum FROM Dict_Copy_Level_Story WHERE CLSId=" + CLSId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            // Only the first row returned is mapped; if there is none, model stays null and that
            // null is what gets cached.
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictCopyLevelStory> GetList(string wh, string order)
		{
			// Key parts are added only for non-empty arguments, so wh "CLId=2" with no order gives
			// "DictCopyLevelStory_CLId=2".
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
                return (IList<DictCopyLevelStory>)CacheManager.Get(key);
            }
			
			string sql = "SELECT CLSId,CLId,HeroId,Content,OrderNum FROM Dict_Copy_Level_Story";
			if (string.IsNullOrEmpty(wh) == false)
			{
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictCopyLevelStory> list = new List<DictCopyLevelStory>();
            while (query.Step() == true)
            {
                DictCopyLevelStory model = GenerateModel(query);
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
