/*
 * Reads the Dict_Hero_Skill_Triger table into DictHeroSkillTriger objects, looked up by HSTId or
 * listed by an optional condition and ordering. Both lookups check CacheManager first and fill it
 * after the SQLite query, with GenerateModel mapping each row.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkillTrigerDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkillTriger";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkillTriger GenerateModel(SQLiteQuery query){
		DictHeroSkillTriger dictHeroSkillTriger = new DictHeroSkillTriger();
		dictHeroSkillTriger.HSTId = query.GetInteger("HSTId");
		dictHeroSkillTriger.HSId = query.GetInteger("HSId");
		dictHeroSkillTriger.STId = query.GetInteger("STId");
		// The column is named TigerNum here and in both SELECT strings, so a rename must change
		// all three.
		dictHeroSkillTriger.TigerNum = query.GetDouble("TigerNum");
		dictHeroSkillTriger.ValType = query.GetString("ValType");
		return dictHeroSkillTriger;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkillTriger GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkillTriger)cache;
			} else {
				return null;
			}
		}
		DictHeroSkillTriger dictHeroSkillTriger = null;
		// If Step() finds no row with this HSTId, the method caches and returns null.
		string sql = "SELECT HSTId,HSId,STId,TigerNum,ValType FROM Dict_Hero_Skill_Triger WHERE HSTId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroSkillTriger = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillTriger);
		return dictHeroSkillTriger;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkillTriger> GetList(string strWhere, string orderByFileds){
		// The key grows only by non-empty fragments, with the condition first and then the
		// ordering.
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkillTriger>)CacheManager.Get(key);
		}

		string sql = "SELECT HSTId,HSId,STId,TigerNum,ValType FROM Dict_Hero_Skill_Triger";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkillTriger> dictHeroSkillTrigerList = new List<DictHeroSkillTriger>();
		// The loop ends when Step() returns false, and the list is then cached even if it is
		// empty.
		while(query.Step()){
			DictHeroSkillTriger dictHeroSkillTriger = GenerateModel(query);
			dictHeroSkillTrigerList.Add(dictHeroSkillTriger);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillTrigerList);
		return dictHeroSkillTrigerList;
	}
	
}
}
