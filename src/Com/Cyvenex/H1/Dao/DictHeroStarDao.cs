/*
 * Fetches Dict_Hero_Star rows as DictHeroStar objects keyed by HSId, either singly or as a
 * filtered and ordered list. Each result is cached in CacheManager under a key derived from
 * CACHE_KEY_PREFIX. A cached entry is returned directly; otherwise the SQLite query runs,
 * GenerateModel maps the rows and the result is stored.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroStarDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroStar";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroStar GenerateModel(SQLiteQuery query){
		DictHeroStar dictHeroStar = new DictHeroStar();
		// HSId is the id GetModel looks up by; StarId and HeroId are integers and the three GrowUp
		// columns are doubles.
		dictHeroStar.HSId = query.GetInteger("HSId");
		dictHeroStar.StarId = query.GetInteger("StarId");
		dictHeroStar.HeroId = query.GetInteger("HeroId");
		dictHeroStar.GrowUpSTR = query.GetDouble("GrowUpSTR");
		dictHeroStar.GrowUpAGI = query.GetDouble("GrowUpAGI");
		dictHeroStar.GrowUpINT = query.GetDouble("GrowUpINT");
		return dictHeroStar;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroStar GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroStar)cache;
			} else {
				return null;
			}
		}
		DictHeroStar dictHeroStar = null;
		// Id 5 produces the key "DictHeroStar_5" above and "WHERE HSId=5" here.
		string sql = "SELECT HSId,StarId,HeroId,GrowUpSTR,GrowUpAGI,GrowUpINT FROM Dict_Hero_Star WHERE HSId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroStar = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroStar);
		return dictHeroStar;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroStar> GetList(string strWhere, string orderByFileds){
		// With null or empty arguments the key is just "DictHeroStar", the entry for the whole
		// table.
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroStar>)CacheManager.Get(key);
		}

		string sql = "SELECT HSId,StarId,HeroId,GrowUpSTR,GrowUpAGI,GrowUpINT FROM Dict_Hero_Star";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		// No match yields an empty list, which is cached like any other result.
		IList<DictHeroStar> dictHeroStarList = new List<DictHeroStar>();
		while(query.Step()){
			DictHeroStar dictHeroStar = GenerateModel(query);
			dictHeroStarList.Add(dictHeroStar);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroStarList);
		return dictHeroStarList;
	}
	
}
}
