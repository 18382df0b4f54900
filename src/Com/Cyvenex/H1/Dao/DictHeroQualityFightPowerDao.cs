/*
 * Reads the Dict_Hero_Quality_FightPower table into DictHeroQualityFightPower objects, each
 * pairing a HeroId and HQId with a FightPower value. GetModel looks up one row by HQFId; GetList
 * returns many with optional SQL filter and order. Both use CacheManager keys built from their
 * arguments, and on a miss they query through SqliteGate, map rows with GenerateModel, release the
 * reader and cache the result.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeroQualityFightPowerDao
{
	/// <summary>
	/// Used only in cache keys; the SQL table is Dict_Hero_Quality_FightPower.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHeroQualityFightPower";
	
	/// <summary>
	/// Maps the current row by column name; FightPower is read as a double, the ids as integers.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower model = new Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower();
		model.HQFId = Reader.GetInteger("HQFId");
		model.HeroId = Reader.GetInteger("HeroId");
		model.HQId = Reader.GetInteger("HQId");
		model.FightPower = Reader.GetDouble("FightPower");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower GetModel(int HQFId)
	{
		// HQFId 20 maps to DictHeroQualityFightPower_20.
		string key = TABLE_NAME + "_" + HQFId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// A cached null, stored when an earlier lookup found no row, is returned directly.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HQFId,HeroId,HQId,FightPower FROM Dict_Hero_Quality_FightPower WHERE HQFId=" + HQFId);
		
		// Reads just the first row; an absent id leaves null, which is cached.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower> GetList(string strWhere, string strOrder)
	{
		// Each non-empty argument is joined to the key with an underscore, e.g.
		// DictHeroQualityFightPower_HeroId=1_HQId.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower>)CacheManager.Get(key);
		
		string strSQL = "SELECT HQFId,HeroId,HQId,FightPower FROM Dict_Hero_Quality_FightPower";
		
		// Caller text becomes the clauses verbatim.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// The list is cached even when no rows matched.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
