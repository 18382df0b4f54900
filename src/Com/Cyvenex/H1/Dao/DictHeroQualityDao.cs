/*
 * Reads the Dict_Hero_Quality table into DictHeroQuality objects, one by HQId or a list with
 * optional WHERE and ORDER BY text, and keeps each result in CacheManager. Each lookup returns the
 * cached value when its key exists; otherwise it queries through SqliteGate, maps rows with
 * GenerateModel, releases the reader and caches the result.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeroQualityDao
{
	/// <summary>
	/// Prefix for cache keys; the queries name Dict_Hero_Quality.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHeroQuality";
	
	/// <summary>
	/// Fills HQId, HQName and HQLevel from the current row by column name.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHeroQuality GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHeroQuality model = new Com.Cyvenex.H1.DbModel.DictHeroQuality();
		model.HQId = Reader.GetInteger("HQId");
		model.HQName = Reader.GetString("HQName");
		model.HQLevel = Reader.GetInteger("HQLevel");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHeroQuality GetModel(int HQId)
	{
		// HQId 3 yields DictHeroQuality_3.
		string key = TABLE_NAME + "_" + HQId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// A stored null, left by a lookup with no matching row, returns null without a query.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHeroQuality)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHeroQuality model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HQId,HQName,HQLevel FROM Dict_Hero_Quality WHERE HQId=" + HQId);
		
		// At most one row is read; an unknown id caches null.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHeroQuality> GetList(string strWhere, string strOrder)
	{
		// Example: strWhere HQLevel>1 and no order give the key DictHeroQuality_HQLevel>1.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHeroQuality>)CacheManager.Get(key);
		
		string strSQL = "SELECT HQId,HQName,HQLevel FROM Dict_Hero_Quality";
		
		// The WHERE and ORDER BY text comes straight from the caller.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHeroQuality> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHeroQuality>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHeroQuality model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// An empty list is cached like any other result.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
