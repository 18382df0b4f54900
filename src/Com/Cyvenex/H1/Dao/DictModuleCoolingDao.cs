/*
 * Maps Dict_Module_Cooling rows, each an MCId and its CastTimeMax, into DictModuleCooling objects.
 * Results are cached in CacheManager under keys made from the prefix, so repeat calls with the
 * same id or the same filter and order skip SQLite. Each lookup queries through SqliteGate, maps
 * rows with GenerateModel, and releases the query before storing the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Module_Cooling into models and caches them.
/// </summary>
public class DictModuleCoolingDao{

	private static readonly string CACHE_KEY_PREFIX = "DictModuleCooling";

	/// <summary>
	/// Reads the row the query currently points at, so it is valid only after Step returns true.
	/// </summary>
	private static DictModuleCooling GenerateModel(SQLiteQuery query){
		DictModuleCooling dictModuleCooling = new DictModuleCooling();
		dictModuleCooling.MCId = query.GetInteger("MCId");
		dictModuleCooling.CastTimeMax = query.GetInteger("CastTimeMax");
		return dictModuleCooling;
	}

	/// <summary>
	/// Id 7 uses the key "DictModuleCooling_7". A missing row is stored as null too.
	/// </summary>
	public static DictModuleCooling GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictModuleCooling)CacheManager.Get(key);
		}
		DictModuleCooling dictModuleCooling = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT MCId,CastTimeMax FROM Dict_Module_Cooling WHERE MCId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictModuleCooling = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictModuleCooling);
		return dictModuleCooling;
	}

	/// <summary>
	/// Filter "CastTimeMax&gt;0" and order "MCId" give the key
	/// "DictModuleCooling_CastTimeMax&gt;0_MCId". Both strings are inserted verbatim as SQL. Null
	/// or empty parts are skipped, so passing neither reads the whole table under the bare prefix
	/// key.
	/// </summary>
	public static IList<DictModuleCooling> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictModuleCooling>)CacheManager.Get(key);
		}
		string sql = "SELECT MCId,CastTimeMax FROM Dict_Module_Cooling";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictModuleCooling> list = new List<DictModuleCooling>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
