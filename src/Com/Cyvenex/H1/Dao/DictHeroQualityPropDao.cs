/*
 * Loads rows of the Dict_Hero_Quality_Prop table into DictHeroQualityProp objects, each giving a
 * property value for a HeroId and HQId. GetModel fetches one row by HQPId, and GetList fetches
 * several with optional WHERE and ORDER BY text. Both return a cached result when their key exists
 * in CacheManager; otherwise they query through SqliteGate, map rows with GenerateModel, release
 * the reader and cache what they built.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeroQualityPropDao
{
	/// <summary>
	/// Cache-key prefix; the queries name Dict_Hero_Quality_Prop.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHeroQualityProp";
	
	/// <summary>
	/// Reads the six selected columns by name; ValNum is a double and ValType stays text.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHeroQualityProp GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHeroQualityProp model = new Com.Cyvenex.H1.DbModel.DictHeroQualityProp();
		model.HQPId = Reader.GetInteger("HQPId");
		model.HeroId = Reader.GetInteger("HeroId");
		model.HQId = Reader.GetInteger("HQId");
		model.PropId = Reader.GetInteger("PropId");
		model.ValNum = Reader.GetDouble("ValNum");
		model.ValType = Reader.GetString("ValType");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHeroQualityProp GetModel(int HQPId)
	{
		// HQPId 30 gives the key DictHeroQualityProp_30.
		string key = TABLE_NAME + "_" + HQPId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// When the key holds null, as after a lookup with no row, null is returned without a
			// query.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHeroQualityProp)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHeroQualityProp model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HQPId,HeroId,HQId,PropId,ValNum,ValType FROM Dict_Hero_Quality_Prop WHERE HQPId=" + HQPId);
		
		// Only the first row is mapped; with none, null is cached for the key.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHeroQualityProp> GetList(string strWhere, string strOrder)
	{
		// With strWhere HeroId=5 and strOrder PropId the key is
		// DictHeroQualityProp_HeroId=5_PropId.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHeroQualityProp>)CacheManager.Get(key);
		
		string strSQL = "SELECT HQPId,HeroId,HQId,PropId,ValNum,ValType FROM Dict_Hero_Quality_Prop";
		
		// Both clauses are appended exactly as passed.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHeroQualityProp> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHeroQualityProp>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHeroQualityProp model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// The list is stored even when empty.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
