/*
 * Loads Dict_Hero_Skill_level_Info rows into DictHeroSkilllevelInfo objects, either the one whose
 * HSLIID equals the given id or every row matching an optional SQL condition and ordering.
 * GenerateModel maps a row. GetModel and GetList return CacheManager entries when their key
 * exists; otherwise they query, release the query and cache what they built.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkilllevelInfoDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkilllevelInfo";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkilllevelInfo GenerateModel(SQLiteQuery query){
		DictHeroSkilllevelInfo dictHeroSkilllevelInfo = new DictHeroSkilllevelInfo();
		// The id column is spelled HSLIID, with a capital D, in this method and in both queries.
		dictHeroSkilllevelInfo.HSLIID = query.GetInteger("HSLIID");
		dictHeroSkilllevelInfo.HSId = query.GetInteger("HSId");
		dictHeroSkilllevelInfo.OrderNum = query.GetInteger("OrderNum");
		dictHeroSkilllevelInfo.SkillDesc = query.GetString("SkillDesc");
		// InitVal and GrowVal are doubles, OrderNum is an integer and SkillDesc is text.
		dictHeroSkilllevelInfo.InitVal = query.GetDouble("InitVal");
		dictHeroSkilllevelInfo.GrowVal = query.GetDouble("GrowVal");
		return dictHeroSkilllevelInfo;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkilllevelInfo GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkilllevelInfo)cache;
			} else {
				return null;
			}
		}
		DictHeroSkilllevelInfo dictHeroSkilllevelInfo = null;
		// The table name is Dict_Hero_Skill_level_Info with a lower-case level, which differs from
		// the spelling in the class name.
		string sql = "SELECT HSLIID,HSId,OrderNum,SkillDesc,InitVal,GrowVal FROM Dict_Hero_Skill_level_Info WHERE HSLIID=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroSkilllevelInfo = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkilllevelInfo);
		return dictHeroSkilllevelInfo;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkilllevelInfo> GetList(string strWhere, string orderByFileds){
		// For example, orderByFileds "OrderNum" with no condition yields the key
		// "DictHeroSkilllevelInfo_OrderNum".
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkilllevelInfo>)CacheManager.Get(key);
		}

		string sql = "SELECT HSLIID,HSId,OrderNum,SkillDesc,InitVal,GrowVal FROM Dict_Hero_Skill_level_Info";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkilllevelInfo> dictHeroSkilllevelInfoList = new List<DictHeroSkilllevelInfo>();
		// Rows keep the order SQLite returns, which is fixed only when orderByFileds is given.
		while(query.Step()){
			DictHeroSkilllevelInfo dictHeroSkilllevelInfo = GenerateModel(query);
			dictHeroSkilllevelInfoList.Add(dictHeroSkilllevelInfo);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkilllevelInfoList);
		return dictHeroSkilllevelInfoList;
	}
	
}
}
