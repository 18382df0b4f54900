/*
 * Loads Dict_Equip_Quality_Level rows into DictEquipQualityLevel objects, one by EQLId or a list
 * filtered and sorted by SQL text the caller supplies, with each result kept in CacheManager.
 * GetModel and GetList both turn their arguments into a key under mCachePrefix and answer from the
 * cache when that key exists. Otherwise they run a SELECT through SqliteGate, map rows with
 * GenerateModel, release the query and store the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Equip_Quality_Level)  
    /// </summary>
    public  class DictEquipQualityLevelDao
    {
        public DictEquipQualityLevelDao()
        { 
        }
  
        /// <summary>
        /// Key prefix shared by both lookups: "DictEquipQualityLevel_&lt;EQLId&gt;" for rows, and
        /// the prefix plus filter and order text for lists.
        /// </summary>
        private  static readonly string mCachePrefix = "DictEquipQualityLevel";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictEquipQualityLevel</returns>   
        private static  DictEquipQualityLevel GenerateModel(SQLiteQuery query)
        {
            // Copies the current row by column name; EnchantingName is the only string column.
            DictEquipQualityLevel info = new DictEquipQualityLevel();
            info.EQLId = query.GetInteger("EQLId");
            info.GQId = query.GetInteger("GQId");
            info.LevelNum = query.GetInteger("LevelNum");
            info.ExpNum = query.GetInteger("ExpNum");
            info.EnchantingName = query.GetString("EnchantingName");            
            return info;
        }
        #region DictEquipQualityLevelDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictEquipQualityLevel</returns>   
		public  static  DictEquipQualityLevel GetModel( int EQLId )
		{
			string key = mCachePrefix + "_" + EQLId;
            // A key cached with null, left when no row matched, still counts as present and
            // returns null without a query.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictEquipQualityLevel)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictEquipQualityLevel model = null;
			
			string sql = "SELECT EQLId,GQId,LevelNum,ExpNum,EnchantingName FROM Dict_Equip_Quality_Level WHERE EQLId=" + EQLId;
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

        public  static  IList<DictEquipQualityLevel> GetList(string wh, string order)
		{
			// wh "GQId=2" with order "LevelNum" yields "DictEquipQualityLevel_GQId=2_LevelNum";
			// both empty yield the bare prefix.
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
                return (IList<DictEquipQualityLevel>)CacheManager.Get(key);
            }
			
			string sql = "SELECT EQLId,GQId,LevelNum,ExpNum,EnchantingName FROM Dict_Equip_Quality_Level";
			if (string.IsNullOrEmpty(wh) == false)
			{
				// wh and order are appended unchanged after WHERE and ORDER BY.
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictEquipQualityLevel> list = new List<DictEquipQualityLevel>();
            while (query.Step() == true)
            {
                DictEquipQualityLevel model = GenerateModel(query);
                list.Add(model);
            }
            query.Release();
            query = null;
            // The list is cached even when empty, so a repeat call with the same key reads no
            // rows.
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
