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
		dictModule.ࢊ = query.GetInteger("ࢊ");
		dictModule.ModuleName = query.GetString("ModuleName");
		dictModule.UnlockLevel = query.GetInteger("UnlockLevel");
		dictModule.jgs = query.GetInteger("jgs");
		dictModule.ࠔ = query.GetInteger("ࠔ");
		dictModule.ࡪ = query.GetInteger("ࡪ");
		dictModule.ࢲ = query.GetInteger("ࢲ");
		return dictModule;
	}

	public static DictModule GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictModule)CacheManager.Get(key);
		}
		DictModule dictModule = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT ࢊ,ModuleName,UnlockLevel,jgs,ࠔ,ࡪ,ࢲ FROM Dict_Module WHERE ࢊ=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictModule = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictModule);
		return dictModule;
	}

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
		string sql = "SELECT ࢊ,ModuleName,UnlockLevel,jgs,ࠔ,ࡪ,ࢲ FROM Dict_Module";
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
