/*
 * Reads Dict_Task_Type rows, each a TTId and a TypeName, into DictTaskType objects and caches them
 * in CacheManager. GetModel caches one type per id, and GetList caches one list per filter and
 * order. Each path maps rows with GenerateModel and releases the query before storing the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Task_Type into models and caches them.
/// </summary>
public class DictTaskTypeDao{

	private static readonly string CACHE_KEY_PREFIX = "DictTaskType";

	/// <summary>
	/// Valid only on a row that Step has just yielded.
	/// </summary>
	private static DictTaskType GenerateModel(SQLiteQuery query){
		DictTaskType dictTaskType = new DictTaskType();
		dictTaskType.TTId = query.GetInteger("TTId");
		dictTaskType.TypeName = query.GetString("TypeName");
		return dictTaskType;
	}

	/// <summary>
	/// Id 2 maps to the key "DictTaskType_2". A TTId with no row caches and returns null.
	/// </summary>
	public static DictTaskType GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictTaskType)CacheManager.Get(key);
		}
		DictTaskType dictTaskType = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT TTId,TypeName FROM Dict_Task_Type WHERE TTId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictTaskType = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictTaskType);
		return dictTaskType;
	}

	/// <summary>
	/// strWhere "TTId&gt;0" and orderByFileds "TypeName" give the key
	/// "DictTaskType_TTId&gt;0_TypeName" and the clause " WHERE TTId&gt;0 ORDER BY TypeName". Both
	/// are raw SQL, and null or empty values are skipped.
	/// </summary>
	public static IList<DictTaskType> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictTaskType>)CacheManager.Get(key);
		}
		string sql = "SELECT TTId,TypeName FROM Dict_Task_Type";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictTaskType> list = new List<DictTaskType>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
