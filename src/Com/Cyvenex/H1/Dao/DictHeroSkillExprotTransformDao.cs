/*
 * Fetches Dict_Hero_Skill_Exprot_Transform rows as DictHeroSkillExprotTransform objects, by HSETId
 * in GetModel or by optional WHERE and ORDER BY fragments in GetList. GenerateModel is the row
 * mapper both methods share. CacheManager sits in front of both queries, keyed by CACHE_KEY_PREFIX
 * plus the id or the fragments, so the SQLite query runs only when that key is not already cached.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkillExprotTransformDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkillExprotTransform";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkillExprotTransform GenerateModel(SQLiteQuery query){
		// TransformPercent and GrowUpPercent are read with GetDouble, while the three id columns
		// are read with GetInteger.
		DictHeroSkillExprotTransform dictHeroSkillExprotTransform = new DictHeroSkillExprotTransform();
		dictHeroSkillExprotTransform.HSETId = query.GetInteger("HSETId");
		dictHeroSkillExprotTransform.HSEId = query.GetInteger("HSEId");
		dictHeroSkillExprotTransform.TransformPropId = query.GetInteger("TransformPropId");
		dictHeroSkillExprotTransform.TransformPercent = query.GetDouble("TransformPercent");
		dictHeroSkillExprotTransform.GrowUpPercent = query.GetDouble("GrowUpPercent");
		return dictHeroSkillExprotTransform;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkillExprotTransform GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		// The explicit null check lets a cached miss come back as null; a non-null entry is cast
		// to the model type.
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkillExprotTransform)cache;
			} else {
				return null;
			}
		}
		DictHeroSkillExprotTransform dictHeroSkillExprotTransform = null;
		string sql = "SELECT HSETId,HSEId,TransformPropId,TransformPercent,GrowUpPercent FROM Dict_Hero_Skill_Exprot_Transform WHERE HSETId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroSkillExprotTransform = GenerateModel(query);
		}
		query.Release();
		query = null;
		// The result is stored after Release, even when it is null, so an id with no row is
		// remembered as missing.
		CacheManager.Set(key, dictHeroSkillExprotTransform);
		return dictHeroSkillExprotTransform;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkillExprotTransform> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkillExprotTransform>)CacheManager.Get(key);
		}

		string sql = "SELECT HSETId,HSEId,TransformPropId,TransformPercent,GrowUpPercent FROM Dict_Hero_Skill_Exprot_Transform";
		if (!string.IsNullOrEmpty(strWhere)) {
			// strWhere and orderByFileds go into the SQL exactly as given, so they must already be
			// valid SQLite text that names columns of this table.
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkillExprotTransform> dictHeroSkillExprotTransformList = new List<DictHeroSkillExprotTransform>();
		// Rows are added in the order the query yields them; with no rows, the list that is cached
		// and returned is empty rather than null.
		while(query.Step()){
			DictHeroSkillExprotTransform dictHeroSkillExprotTransform = GenerateModel(query);
			dictHeroSkillExprotTransformList.Add(dictHeroSkillExprotTransform);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillExprotTransformList);
		return dictHeroSkillExprotTransformList;
	}
	
}
}
