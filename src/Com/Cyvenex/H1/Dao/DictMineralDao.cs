/*
 * Loads a single Dict_Mineral row by MId, keeping only that column, and caches it in CacheManager
 * under "DictMineral_" plus the id.
 */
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
		return dictMineral;
	}

	/// <summary>
	/// The query is stepped at most once and released before caching. A missing id stores and
	/// returns null.
	/// </summary>
	public static DictMineral GetModel(int id){
		string key = CACHE_KEY_PREFIX + "_" + id;
		if(CacheManager.IsExist(key)){
			return (DictMineral)CacheManager.Get(key);
		}
		DictMineral dictMineral = null;
		SQLiteQuery query = SqliteGate.GetDao().Query("SELECT MId FROM Dict_Mineral WHERE MId=@id");
		query.Bind("@id", id);
		if(query.Step()){
			dictMineral = GenerateModel(query);
		}
		query.Release();
		CacheManager.Set(key, dictMineral);
		return dictMineral;
	}
}
}
