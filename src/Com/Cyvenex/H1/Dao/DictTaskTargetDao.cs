/*
 * Maps Dict_Task_Target rows, each a TTGId with its TaskId and TargetNum, into DictTaskTarget
 * objects. Single rows are cached by id, and lists by filter and order, in CacheManager. Both
 * paths query through SqliteGate, use GenerateModel for every row, and release the query before
 * storing.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Task_Target into models and caches them.
/// </summary>
public class DictTaskTargetDao{

	private static readonly string CACHE_KEY_PREFIX = "DictTaskTarget";

	/// <summary>
	/// Reads the columns from the row the query is positioned on, so Step must have returned true
	/// first.
	/// </summary>
	private static DictTaskTarget GenerateModel(SQLiteQuery query){
		DictTaskTarget dictTaskTarget = new DictTaskTarget();
		dictTaskTarget.TTGId = query.GetInteger("TTGId");
		dictTaskTarget.TaskId = query.GetInteger("TaskId");
		dictTaskTarget.TargetNum = query.GetInteger("TargetNum");
		return dictTaskTarget;
	}

	/// <summary>
	/// Looks rows up by TTGId. Id 9 uses the key "DictTaskTarget_9", and a missing row caches null.
	/// </summary>
	public static DictTaskTarget GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictTaskTarget)CacheManager.Get(key);
		}
		DictTaskTarget dictTaskTarget = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT TTGId,TaskId,TargetNum FROM Dict_Task_Target WHERE TTGId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictTaskTarget = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictTaskTarget);
		return dictTaskTarget;
	}

	/// <summary>
	/// strWhere "TaskId=12" with orderByFileds "TTGId" caches under
	/// "DictTaskTarget_TaskId=12_TTGId". Both strings are pasted into the SQL unchanged, and an
	/// empty or null one adds nothing to the key or the query.
	/// </summary>
	public static IList<DictTaskTarget> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictTaskTarget>)CacheManager.Get(key);
		}
		string sql = "SELECT TTGId,TaskId,TargetNum FROM Dict_Task_Target";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictTaskTarget> list = new List<DictTaskTarget>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
