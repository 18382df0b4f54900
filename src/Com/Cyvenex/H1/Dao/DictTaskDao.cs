/*
 * Reads Dict_Task rows into DictTask objects, each carrying its TTId, two text columns and JobLv.
 * Results are cached in CacheManager, so one id, or one filter and order pair, reaches SQLite only
 * once while cached. GetModel and GetList share GenerateModel for the mapping, and each releases
 * its query before caching.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Task into models and caches them.
/// </summary>
public class DictTaskDao{

	private static readonly string CACHE_KEY_PREFIX = "DictTask";

	/// <summary>
	/// Mixes GetInteger and GetString to match the column types, and reads only the current row.
	/// </summary>
	private static DictTask GenerateModel(SQLiteQuery query){
		DictTask dictTask = new DictTask();
		dictTask.TaskId = query.GetInteger("TaskId");
		dictTask.TTId = query.GetInteger("TTId");
		dictTask.JobText = query.GetString("JobText");
		dictTask.JobDisZh = query.GetString("JobDisZh");
		dictTask.JobLv = query.GetInteger("JobLv");
		return dictTask;
	}

	/// <summary>
	/// Id 12 is cached as "DictTask_12". If no row has that TaskId, null is cached and returned.
	/// </summary>
	public static DictTask GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictTask)CacheManager.Get(key);
		}
		DictTask dictTask = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT TaskId,TTId,JobText,JobDisZh,JobLv FROM Dict_Task WHERE TaskId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictTask = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictTask);
		return dictTask;
	}

	/// <summary>
	/// Passing "TTId=2" and "JobLv" builds the key "DictTask_TTId=2_JobLv" and appends " WHERE
	/// TTId=2 ORDER BY JobLv" to the select. Both strings are raw SQL, and empty ones are dropped
	/// from the key and the SQL alike.
	/// </summary>
	public static IList<DictTask> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictTask>)CacheManager.Get(key);
		}
		string sql = "SELECT TaskId,TTId,JobText,JobDisZh,JobLv FROM Dict_Task";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictTask> list = new List<DictTask>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
