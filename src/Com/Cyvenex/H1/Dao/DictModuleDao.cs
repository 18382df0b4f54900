/*
 * Lists Dict_Module rows as DictModule objects, taking SQLite's implicit rowid together with
 * ModuleName and UnlockLevel. The list is cached in CacheManager under a key built from the
 * prefix, the filter and the order. This class has no single-row lookup.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Module into models and caches them.
/// </summary>
public class DictModuleDao{

	private static readonly string CACHE_KEY_PREFIX = "DictModule";

	private static DictModule GenerateModel(SQLiteQuery query){
		DictModule dictModule = new DictModule();
		// rowid is SQLite's built-in row key, read here even though the table declares no id
		// column in the select.
		dictModule.ࢊ = query.GetInteger("rowid");
		dictModule.ModuleName = query.GetString("ModuleName");
		dictModule.UnlockLevel = query.GetInteger("UnlockLevel");
		return dictModule;
	}

	/// <summary>
	/// Filter "UnlockLevel&lt;=10" and order "rowid" give the key
	/// "DictModule_UnlockLevel&lt;=10_rowid". Both strings are spliced into the SQL as written, and
	/// an empty result caches an empty list.
	/// </summary>
	public static IList<DictModule> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictModule>)CacheManager.Get(key);
		}
		string sql = "SELECT rowid,ModuleName,UnlockLevel FROM Dict_Module";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictModule> list = new List<DictModule>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
