/*
 * Loads rows of the Dict_HeadPoto table into DictHeadPoto objects, each carrying an HPTId, a
 * HeroId, a resource name and a ShowOrder. GetModel fetches one row by HPId; GetList fetches many
 * with optional WHERE and ORDER BY text. Both consult CacheManager first and, on a miss, query
 * through SqliteGate, map rows with GenerateModel, release the reader and cache what they built.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeadPotoDao
{
	/// <summary>
	/// Key prefix only; the queries read from Dict_HeadPoto.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHeadPoto";
	
	/// <summary>
	/// Copies the five selected columns of the current row into a new model by name.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHeadPoto GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHeadPoto model = new Com.Cyvenex.H1.DbModel.DictHeadPoto();
		model.HPId = Reader.GetInteger("HPId");
		model.HPTId = Reader.GetInteger("HPTId");
		model.HeroId = Reader.GetInteger("HeroId");
		model.ResourceName = Reader.GetString("ResourceName");
		model.ShowOrder = Reader.GetInteger("ShowOrder");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHeadPoto GetModel(int HPId)
	{
		// HPId 9 produces the key DictHeadPoto_9.
		string key = TABLE_NAME + "_" + HPId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// If the stored value is null, as after a lookup with no row, null comes back without
			// a query.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHeadPoto)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHeadPoto model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HPId,HPTId,HeroId,ResourceName,ShowOrder FROM Dict_HeadPoto WHERE HPId=" + HPId);
		
		// A missing HPId leaves model null, and null is cached for that key.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHeadPoto> GetList(string strWhere, string strOrder)
	{
		// With strWhere HeroId=4 and strOrder ShowOrder the key is
		// DictHeadPoto_HeroId=4_ShowOrder.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHeadPoto>)CacheManager.Get(key);
		
		string strSQL = "SELECT HPId,HPTId,HeroId,ResourceName,ShowOrder FROM Dict_HeadPoto";
		
		// The resulting SQL for that example ends WHERE HeroId=4 ORDER BY ShowOrder.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHeadPoto> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHeadPoto>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHeadPoto model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// Even an empty result list is stored under the key.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
