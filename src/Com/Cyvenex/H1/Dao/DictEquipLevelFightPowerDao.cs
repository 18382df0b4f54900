/*
 * Turns Dict_Equip_Level_FightPower rows into DictEquipLevelFightPower objects, one by ELFId or a
 * list filtered and ordered by caller-supplied clause text, and keeps each result in CacheManager.
 * Each lookup builds a key from mCachePrefix and its arguments and returns the cached value if the
 * key exists. Otherwise it queries SqliteGate, maps rows with GenerateModel, releases the query
 * and stores what it built under that key.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao
{
    /// <summary>  
    /// 类型表数据访问接口实现(Dict_Equip_Level_FightPower)  
    /// </summary>
    public  class DictEquipLevelFightPowerDao
    {
        public DictEquipLevelFightPowerDao()
        { 
        }
  
        private  static readonly string mCachePrefix = "DictEquipLevelFightPower";
        /// <summary>  
        /// 获取查询结果：把读取结果映射到实体类对象  
        /// </summary>  
        /// <returns>DictEquipLevelFightPower</returns>   
        private static  DictEquipLevelFightPower GenerateModel(SQLiteQuery query)
        {
            DictEquipLevelFightPower info = new DictEquipLevelFightPower();
            info.ELFId = query.GetInteger("ELFId");
            info.GoodsId = query.GetInteger("GoodsId");
            info.LevelId = query.GetInteger("LevelId");
            // FightPower is read with GetDouble; the other three columns are integers.
            info.FightPower = query.GetDouble("FightPower");            
            return info;
        }
        #region DictEquipLevelFightPowerDao 成员  
  

        /// <summary>  
        /// 根据关键字获取一条数据信息  
        /// </summary> 
        /// <returns>DictEquipLevelFightPower</returns>   
		public  static  DictEquipLevelFightPower GetModel( int ELFId )
		{
			// ELFId 20 gives the key "DictEquipLevelFightPower_20".
			string key = mCachePrefix + "_" + ELFId;
            // The key test, not a null test, decides the hit, because a lookup that found no row
            // caches null.
            if (CacheManager.IsExist(key) == true)
            {
                object obj = CacheManager.Get(key);
                if (obj != null)
                {
                    return (DictEquipLevelFightPower)obj;
                }
                else
                {
                    return null;
                }
            }
			
			DictEquipLevelFightPower model = null;
			
			string sql = "SELECT ELFId,GoodsId,LevelId,FightPower FROM Dict_Equip_Level_FightPower WHERE ELFId=" + ELFId;
			SQLiteQuery query = SqliteGate.GetDao().Query(sql);
            // Only the first row is mapped; without a row, null is what gets cached.
            if (query.Step() == true)
            {
                model = GenerateModel(query);
            }
            query.Release();
            query = null;
            CacheManager.Set(key, model);
            return model;
            
		}

        public  static  IList<DictEquipLevelFightPower> GetList(string wh, string order)
		{
			// wh "GoodsId=100" and order "LevelId" give
			// "DictEquipLevelFightPower_GoodsId=100_LevelId"; empty arguments add nothing.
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
                return (IList<DictEquipLevelFightPower>)CacheManager.Get(key);
            }
			
			string sql = "SELECT ELFId,GoodsId,LevelId,FightPower FROM Dict_Equip_Level_FightPower";
			if (string.IsNullOrEmpty(wh) == false)
			{
				// wh and order are inserted verbatim after WHERE and ORDER BY and must be valid
				// SQLite text.
				sql = sql + " WHERE " + wh;
			}

            if (string.IsNullOrEmpty(order) == false)
            {
                sql = sql + " ORDER BY " + order;
            }
            
            SQLiteQuery query = SqliteGate.GetDao().Query(sql);            
            IList<DictEquipLevelFightPower> list = new List<DictEquipLevelFightPower>();
            while (query.Step() == true)
            {
                DictEquipLevelFightPower model = GenerateModel(query);
                list.Add(model);
            }
            // The query is released only after the loop has read every row.
            query.Release();
            query = null;
            CacheManager.Set(key, list);
            
            return list;
		}

        #endregion
    }
}
