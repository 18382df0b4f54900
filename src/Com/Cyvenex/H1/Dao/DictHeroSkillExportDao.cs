/*
 * Loads rows of the Dict_Hero_Skill_Export table from SQLite into DictHeroSkillExport objects.
 * GetModel fetches a single row by HSEId, and GetList fetches a filtered, ordered set. Both
 * methods check CacheManager first, under a key that starts with CACHE_KEY_PREFIX. On a miss they
 * build the SQL, map rows with GenerateModel, call Release on the query and cache the result, so
 * later calls with the same key are answered from the cache.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkillExportDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkillExport";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkillExport GenerateModel(SQLiteQuery query){
		// Maps only the row the cursor is on, so callers must call it after Step() returns true;
		// the column names must match the SELECT lists below.
		DictHeroSkillExport dictHeroSkillExport = new DictHeroSkillExport();
		dictHeroSkillExport.HSEId = query.GetInteger("HSEId");
		dictHeroSkillExport.HSId = query.GetInteger("HSId");
		dictHeroSkillExport.STId = query.GetInteger("STId");
		dictHeroSkillExport.HSSTId = query.GetInteger("HSSTId");
		dictHeroSkillExport.HSRId = query.GetInteger("HSRId");
		dictHeroSkillExport.SEId = query.GetInteger("SEId");
		dictHeroSkillExport.DefaultNum = query.GetDouble("DefaultNum");
		dictHeroSkillExport.GrowUpNum = query.GetDouble("GrowUpNum");
		dictHeroSkillExport.ValType = query.GetString("ValType");
		return dictHeroSkillExport;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkillExport GetModel(int id){
		// For id 7 the key is "DictHeroSkillExport_7"; if the cached value is null, the method
		// returns null instead of querying again.
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkillExport)cache;
			} else {
				return null;
			}
		}
		DictHeroSkillExport dictHeroSkillExport = null;
		string sql = "SELECT HSEId,HSId,STId,HSSTId,HSRId,SEId,DefaultNum,GrowUpNum,ValType FROM Dict_Hero_Skill_Export WHERE HSEId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		// Step() is called only once, so at most one row is mapped; if nothing matches, the model
		// stays null and that null is cached below.
		if(query.Step()){
			dictHeroSkillExport = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillExport);
		return dictHeroSkillExport;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkillExport> GetList(string strWhere, string orderByFileds){
		// With strWhere "HSId=3" and orderByFileds "HSEId", the key becomes
		// "DictHeroSkillExport_HSId=3_HSEId"; with both null or empty, it is just the prefix.
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkillExport>)CacheManager.Get(key);
		}

		string sql = "SELECT HSEId,HSId,STId,HSSTId,HSRId,SEId,DefaultNum,GrowUpNum,ValType FROM Dict_Hero_Skill_Export";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkillExport> dictHeroSkillExportList = new List<DictHeroSkillExport>();
		while(query.Step()){
			DictHeroSkillExport dictHeroSkillExport = GenerateModel(query);
			dictHeroSkillExportList.Add(dictHeroSkillExport);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillExportList);
		return dictHeroSkillExportList;
	}
	
}
}
