/*
 * Loads Dict_Hero_Skill_Release rows into DictHeroSkillRelease objects, by HSRId in GetModel or by
 * caller-supplied WHERE and ORDER BY text in GetList. Each public method forms a key from
 * CACHE_KEY_PREFIX and answers from CacheManager when that key exists. Otherwise it queries
 * SQLite, maps rows with GenerateModel, releases the query and caches the model or list it
 * returns.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkillReleaseDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkillRelease";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkillRelease GenerateModel(SQLiteQuery query){
		DictHeroSkillRelease dictHeroSkillRelease = new DictHeroSkillRelease();
		// Reads eighteen columns by name, so adding a column means changing both SELECT strings
		// below as well as this method.
		dictHeroSkillRelease.HSRId = query.GetInteger("HSRId");
		dictHeroSkillRelease.HSId = query.GetInteger("HSId");
		dictHeroSkillRelease.ReleaseTime = query.GetDouble("ReleaseTime");
		dictHeroSkillRelease.NeedSkillLevel = query.GetInteger("NeedSkillLevel");
		dictHeroSkillRelease.SelfSOId = query.GetInteger("SelfSOId");
		dictHeroSkillRelease.TargetSOId = query.GetInteger("TargetSOId");
		// Only a stored 1 yields true; 0, 2 or any other integer gives false.
		dictHeroSkillRelease.IsBreak = query.GetInteger("IsBreak") == 1 ? true : false;
		dictHeroSkillRelease.ProjectileARId = query.GetInteger("ProjectileARId");
		dictHeroSkillRelease.TerrainARId = query.GetInteger("TerrainARId");
		dictHeroSkillRelease.BeHitARId = query.GetInteger("BeHitARId");
		dictHeroSkillRelease.SBALId = query.GetInteger("SBALId");
		dictHeroSkillRelease.BuffHitPercent = query.GetDouble("BuffHitPercent");
		// BuffHitPercent is read as a double, but BuffHitPercentCorrect is read as an integer.
		dictHeroSkillRelease.BuffHitPercentCorrect = query.GetInteger("BuffHitPercentCorrect");
		dictHeroSkillRelease.EffectDistance = query.GetDouble("EffectDistance");
		dictHeroSkillRelease.EffectRange = query.GetDouble("EffectRange");
		dictHeroSkillRelease.BoomRadius = query.GetDouble("BoomRadius");
		// The two audio columns are kept as the strings GetString returns.
		dictHeroSkillRelease.BeHitAudio = query.GetString("BeHitAudio");
		dictHeroSkillRelease.AttackAudio = query.GetString("AttackAudio");
		return dictHeroSkillRelease;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkillRelease GetModel(int id){
		// Id 4 gives the key "DictHeroSkillRelease_4"; a cached null is returned as null without
		// running a query.
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkillRelease)cache;
			} else {
				return null;
			}
		}
		DictHeroSkillRelease dictHeroSkillRelease = null;
		string sql = "SELECT HSRId,HSId,ReleaseTime,NeedSkillLevel,SelfSOId,TargetSOId,IsBreak,ProjectileARId,TerrainARId,BeHitARId,SBALId,BuffHitPercent,BuffHitPercentCorrect,EffectDistance,EffectRange,BoomRadius,BeHitAudio,AttackAudio FROM Dict_Hero_Skill_Release WHERE HSRId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroSkillRelease = GenerateModel(query);
		}
		query.Release();
		query = null;
		// A null result is cached too, so a missing HSRId is answered from the cache on later
		// calls.
		CacheManager.Set(key, dictHeroSkillRelease);
		return dictHeroSkillRelease;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkillRelease> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkillRelease>)CacheManager.Get(key);
		}

		// WHERE and ORDER BY are appended only when their arguments are non-empty, matching how
		// the key was built above.
		string sql = "SELECT HSRId,HSId,ReleaseTime,NeedSkillLevel,SelfSOId,TargetSOId,IsBreak,ProjectileARId,TerrainARId,BeHitARId,SBALId,BuffHitPercent,BuffHitPercentCorrect,EffectDistance,EffectRange,BoomRadius,BeHitAudio,AttackAudio FROM Dict_Hero_Skill_Release";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkillRelease> dictHeroSkillReleaseList = new List<DictHeroSkillRelease>();
		while(query.Step()){
			DictHeroSkillRelease dictHeroSkillRelease = GenerateModel(query);
			dictHeroSkillReleaseList.Add(dictHeroSkillRelease);
		}
		query.Release();
		query = null;
		// An empty list is still cached and returned when nothing matches.
		CacheManager.Set(key, dictHeroSkillReleaseList);
		return dictHeroSkillReleaseList;
	}
	
}
}
