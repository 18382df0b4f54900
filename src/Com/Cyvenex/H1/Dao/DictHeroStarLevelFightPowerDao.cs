/*
 * Reads Dict_Hero_Star_Level_FightPower into DictHeroStarLevelFightPower objects, either one by
 * HSLFId or a list selected with an optional SQL condition and ordering. Each public method first
 * checks CacheManager under a prefix-based key. Only when that key is absent does it run the
 * query, map rows with GenerateModel, release the query and cache the model or list.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroStarLevelFightPowerDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroStarLevelFightPower";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroStarLevelFightPower GenerateModel(SQLiteQuery query){
		DictHeroStarLevelFightPower dictHeroStarLevelFightPower = new DictHeroStarLevelFightPower();
		dictHeroStarLevelFightPower.HSLFId = query.GetInteger("HSLFId");
		dictHeroStarLevelFightPower.StarId = query.GetInteger("StarId");
		dictHeroStarLevelFightPower.LevelId = query.GetInteger("LevelId");
		// All four columns, FightPower included, are read as integers.
		dictHeroStarLevelFightPower.FightPower = query.GetInteger("FightPower");
		return dictHeroStarLevelFightPower;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroStarLevelFightPower GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			// A non-null entry is cast back to the model; a null one is returned as null, as
			// stored when an earlier lookup found no row.
			if (cache != null) {
				return (DictHeroStarLevelFightPower)cache;
			} else {
				return null;
			}
		}
		DictHeroStarLevelFightPower dictHeroStarLevelFightPower = null;
		// Id 9 gives "WHERE HSLFId=9" and the key "DictHeroStarLevelFightPower_9".
		string sql = "SELECT HSLFId,StarId,LevelId,FightPower FROM Dict_Hero_Star_Level_FightPower WHERE HSLFId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroStarLevelFightPower = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroStarLevelFightPower);
		return dictHeroStarLevelFightPower;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroStarLevelFightPower> GetList(string strWhere, string orderByFileds){
		// The condition "StarId=2" plus the ordering "LevelId" gives the key
		// "DictHeroStarLevelFightPower_StarId=2_LevelId".
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroStarLevelFightPower>)CacheManager.Get(key);
		}

		string sql = "SELECT HSLFId,StarId,LevelId,FightPower FROM Dict_Hero_Star_Level_FightPower";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroStarLevelFightPower> dictHeroStarLevelFightPowerList = new List<DictHeroStarLevelFightPower>();
		while(query.Step()){
			DictHeroStarLevelFightPower dictHeroStarLevelFightPower = GenerateModel(query);
			dictHeroStarLevelFightPowerList.Add(dictHeroStarLevelFightPower);
		}
		query.Release();
		query = null;
		// The list is stored only after Release, once all rows have been mapped.
		CacheManager.Set(key, dictHeroStarLevelFightPowerList);
		return dictHeroStarLevelFightPowerList;
	}
	
}
}
