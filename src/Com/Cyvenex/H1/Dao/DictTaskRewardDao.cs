/*
 * Turns Dict_Task_Reward rows into DictTaskReward objects, each linking a TaskId to a parameter
 * type, a goods id, an amount and StagingNum. Every lookup result, whether a single row by TRId or
 * a filtered list, is cached in CacheManager under a key built from the prefix. Rows are mapped by
 * GenerateModel, and each query is released before caching.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Task_Reward into models and caches them.
/// </summary>
public class DictTaskRewardDao{

	private static readonly string CACHE_KEY_PREFIX = "DictTaskReward";

	/// <summary>
	/// Must run on a row that Step has just returned.
	/// </summary>
	private static DictTaskReward GenerateModel(SQLiteQuery query){
		DictTaskReward dictTaskReward = new DictTaskReward();
		dictTaskReward.TRId = query.GetInteger("TRId");
		dictTaskReward.TaskId = query.GetInteger("TaskId");
		dictTaskReward.ParameterType = query.GetInteger("ParameterType");
		dictTaskReward.GoodsID = query.GetInteger("GoodsID");
		// GotNum is the only column read as a double. Every other field is an integer.
		dictTaskReward.GotNum = query.GetDouble("GotNum");
		dictTaskReward.StagingNum = query.GetInteger("StagingNum");
		return dictTaskReward;
	}

	/// <summary>
	/// Id 4 gives the key "DictTaskReward_4". A missing row stores and returns null.
	/// </summary>
	public static DictTaskReward GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictTaskReward)CacheManager.Get(key);
		}
		DictTaskReward dictTaskReward = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT TRId,TaskId,ParameterType,GoodsID,GotNum,StagingNum FROM Dict_Task_Reward WHERE TRId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictTaskReward = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictTaskReward);
		return dictTaskReward;
	}

	/// <summary>
	/// With strWhere "TaskId=12" and orderByFileds "TRId", the key is
	/// "DictTaskReward_TaskId=12_TRId" and the SQL ends in " WHERE TaskId=12 ORDER BY TRId". Both
	/// strings are raw SQL text, and null or empty parts are omitted.
	/// </summary>
	public static IList<DictTaskReward> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictTaskReward>)CacheManager.Get(key);
		}
		string sql = "SELECT TRId,TaskId,ParameterType,GoodsID,GotNum,StagingNum FROM Dict_Task_Reward";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictTaskReward> list = new List<DictTaskReward>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
