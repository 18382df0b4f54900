/*
 * Provides cached reads of Dict_Hero_Skill_Select_Target as DictHeroSkillSelectTarget objects,
 * either singly by HSSTId or as a list selected and sorted by SQL fragments. GenerateModel
 * converts the current query row. GetModel and GetList wrap it with a CacheManager lookup before
 * the query and a CacheManager store after Release.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
public class DictHeroSkillSelectTargetDao{


	private static readonly string CACHE_KEY_PREFIX = "DictHeroSkillSelectTarget";

	/// <summary>
	/// 根据查询，生成Model
	/// </summary>
	private static DictHeroSkillSelectTarget GenerateModel(SQLiteQuery query){
		DictHeroSkillSelectTarget dictHeroSkillSelectTarget = new DictHeroSkillSelectTarget();
		dictHeroSkillSelectTarget.HSSTId = query.GetInteger("HSSTId");
		dictHeroSkillSelectTarget.HSRId = query.GetInteger("HSRId");
		dictHeroSkillSelectTarget.STId = query.GetInteger("STId");
		dictHeroSkillSelectTarget.SSTId = query.GetInteger("SSTId");
		// SelectNum is read as a double, TargetNum as an integer, and ValType is kept as text.
		dictHeroSkillSelectTarget.SelectNum = query.GetDouble("SelectNum");
		dictHeroSkillSelectTarget.ValType = query.GetString("ValType");
		// IsMaster is true only when the column holds exactly 1.
		dictHeroSkillSelectTarget.IsMaster = query.GetInteger("IsMaster") == 1 ? true : false;
		dictHeroSkillSelectTarget.TargetNum = query.GetInteger("TargetNum");
		return dictHeroSkillSelectTarget;
	}

	/// <summary>
	/// 根据id获取Model
	/// </summary>
	public static DictHeroSkillSelectTarget GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			object cache = CacheManager.Get(key);
			if (cache != null) {
				return (DictHeroSkillSelectTarget)cache;
			} else {
				return null;
			}
		}
		DictHeroSkillSelectTarget dictHeroSkillSelectTarget = null;
		// The id is appended to the WHERE on HSSTId, and the single Step() call below maps only
		// the first row this query returns.
		string sql = "SELECT HSSTId,HSRId,STId,SSTId,SelectNum,ValType,IsMaster,TargetNum FROM Dict_Hero_Skill_Select_Target WHERE HSSTId=" + id;
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		if(query.Step()){
			dictHeroSkillSelectTarget = GenerateModel(query);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillSelectTarget);
		return dictHeroSkillSelectTarget;
	}

	/// <summary>
	/// 根据条件和排序规则获取列表
	/// </summary>
	public static IList<DictHeroSkillSelectTarget> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		// For strWhere "HSRId=2" with no ordering, the key is "DictHeroSkillSelectTarget_HSRId=2".
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictHeroSkillSelectTarget>)CacheManager.Get(key);
		}

		string sql = "SELECT HSSTId,HSRId,STId,SSTId,SelectNum,ValType,IsMaster,TargetNum FROM Dict_Hero_Skill_Select_Target";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);

		IList<DictHeroSkillSelectTarget> dictHeroSkillSelectTargetList = new List<DictHeroSkillSelectTarget>();
		// Every returned row is mapped and appended in query order.
		while(query.Step()){
			DictHeroSkillSelectTarget dictHeroSkillSelectTarget = GenerateModel(query);
			dictHeroSkillSelectTargetList.Add(dictHeroSkillSelectTarget);
		}
		query.Release();
		query = null;
		CacheManager.Set(key, dictHeroSkillSelectTargetList);
		return dictHeroSkillSelectTargetList;
	}
	
}
}
