using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao{
/// <summary>
/// Reads rows of Dict_Mineral into models and caches them.
/// </summary>
public class DictMineralDao{

	private static readonly string CACHE_KEY_PREFIX = "DictMineral";

	private static DictMineral GenerateModel(SQLiteQuery query){
		DictMineral dictMineral = new DictMineral();
		dictMineral.MId = query.GetInteger("MId");
		dictMineral.jgj = query.GetString("jgj");
		return dictMineral;
	}

	public static DictMineral GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictMineral)CacheManager.Get(key);
		}
		DictMineral dictMineral = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT MId,jgj FROM Dict_Mineral WHERE MId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictMineral = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictMineral);
		return dictMineral;
	}

	public static IList<DictMineral> GetList(string strWhere, string orderByFileds){
		string key = CACHE_KEY_PREFIX;
		if (!string.IsNullOrEmpty(strWhere)) {
			key += ("_" + strWhere);
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			key += ("_" + orderByFileds);
		}
		if(CacheManager.IsExist(key)){
			return (IList<DictMineral>)CacheManager.Get(key);
		}
		string sql = "SELECT MId,jgj FROM Dict_Mineral";
		if (!string.IsNullOrEmpty(strWhere)) {
			sql += " WHERE " + strWhere;
		}
		if (!string.IsNullOrEmpty(orderByFileds)) {
			sql += " ORDER BY " + orderByFileds;
		}
		SQLiteQuery query = SqliteGate.GetDao().Query(sql);
		IList<DictMineral> list = new List<DictMineral>();
		while(query.Step()){
			list.Add(GenerateModel(query));
		}
		query.Release();
		CacheManager.Set(key, list);
		return list;
	}
}
}
