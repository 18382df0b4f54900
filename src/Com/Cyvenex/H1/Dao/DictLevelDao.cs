/*
 * Loads Dict_Level rows into DictLevel objects and keeps every result in CacheManager, so a given
 * id, or a given filter and order, is read from the database only while its key is absent. Both
 * lookups build a key from the prefix, run the query through SqliteGate, map rows with
 * GenerateModel, and release the query before storing the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Level into models and caches them.
/// </summary>
public class DictLevelDao{

	/// <summary>
	/// Every cache key starts with this: GetModel appends "_" and the id, and GetList appends the
	/// filter and the order.
	/// </summary>
	private static readonly string CACHE_KEY_PREFIX = "DictLevel";

	/// <summary>
	/// Copies the current row's columns into a new model, so it may only run after Step has
	/// returned true.
	/// </summary>
	private static DictLevel GenerateModel(SQLiteQuery query){
		DictLevel dictLevel = new DictLevel();
		dictLevel.LevelId = query.GetInteger("LevelId");
		dictLevel.Exp = query.GetInteger("Exp");
		dictLevel.MaxExp = query.GetInteger("MaxExp");
		return dictLevel;
	}

	/// <summary>
	/// Id 3 gives the key "DictLevel_3". When no row matches, Set is still called, with null.
	/// </summary>
	public static DictLevel GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictLevel)CacheManager.Get(key);
		}
		DictLevel dictLevel = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT LevelId,Exp,MaxExp FROM Dict_Level WHERE LevelId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictLevel = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictLevel);
		return dictLevel;
	}

	/// <summary>
	/// strWhere "Exp&gt;100" with orderByFileds "LevelId" gives the key
	/// "DictLevel_Exp&gt;100_LevelId" and the SQL "... WHERE Exp&gt;100 ORDER BY LevelId". Both
	/// strings go into the SQL as raw text. A null or empty part is left out of both the key and
	/// the SQL, and no rows cache an empty list.
	/// </summary>
	public static IList<DictLevel> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictLevel>)CacheManager.Get(key);
		}
		string sql = "SELECT LevelId,Exp,MaxExp FROM Dict_Level";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictLevel> list = new List<DictLevel>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
