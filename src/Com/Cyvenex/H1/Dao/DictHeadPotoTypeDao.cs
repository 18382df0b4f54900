/*
 * Reads the Dict_HeadPoto_Type table into DictHeadPotoType objects, by HPTId or as a list with
 * optional SQL filter and order, and caches each result in CacheManager. A lookup returns the
 * cached value when its key exists; otherwise it queries through SqliteGate, maps each row with
 * GenerateModel, releases the reader and caches the outcome. IsPlayerHeadPoto is kept as the
 * stored text rather than turned into a bool.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeadPotoTypeDao
{
	/// <summary>
	/// Cache-key prefix; the SQL table name is Dict_HeadPoto_Type.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHeadPotoType";
	
	/// <summary>
	/// Reads each selected column by name; IsPlayerHeadPoto stays a string and LimitHQId an
	/// integer.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHeadPotoType GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHeadPotoType model = new Com.Cyvenex.H1.DbModel.DictHeadPotoType();
		model.HPTId = Reader.GetInteger("HPTId");
		model.Name = Reader.GetString("Name");
		model.PotoDesc = Reader.GetString("PotoDesc");
		model.IsPlayerHeadPoto = Reader.GetString("IsPlayerHeadPoto");
		model.LimitHQId = Reader.GetInteger("LimitHQId");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHeadPotoType GetModel(int HPTId)
	{
		// HPTId 1 yields the key DictHeadPotoType_1.
		string key = TABLE_NAME + "_" + HPTId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// A null stored under the key is returned as null with no query.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHeadPotoType)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHeadPotoType model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HPTId,Name,PotoDesc,IsPlayerHeadPoto,LimitHQId FROM Dict_HeadPoto_Type WHERE HPTId=" + HPTId);
		
		// Only the first row is mapped; with none, null is cached.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHeadPotoType> GetList(string strWhere, string strOrder)
	{
		// Each non-empty argument adds an underscore and its text to the key.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHeadPotoType>)CacheManager.Get(key);
		
		string strSQL = "SELECT HPTId,Name,PotoDesc,IsPlayerHeadPoto,LimitHQId FROM Dict_HeadPoto_Type";
		
		// strWhere and strOrder are inserted into the SQL as given.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHeadPotoType> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHeadPotoType>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHeadPotoType model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// The list is cached even when the query returned no rows.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
