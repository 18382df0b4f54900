/*
 * Loads rows of the Dict_Hero_Quality_Equip table into DictHeroQualityEquip objects, each tying a
 * HeroId and HQId to an EquipLocation and a GoodsId. GetModel fetches one by HQGId, and GetList
 * fetches several with optional WHERE and ORDER BY text. Both check CacheManager first and, on a
 * miss, query through SqliteGate, map rows with GenerateModel, release the reader and cache the
 * result.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictHeroQualityEquipDao
{
	/// <summary>
	/// Cache-key prefix only; the SQL reads Dict_Hero_Quality_Equip.
	/// </summary>
	private static readonly string TABLE_NAME = "DictHeroQualityEquip";
	
	/// <summary>
	/// Copies the five selected integer columns of the current row into a new model.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictHeroQualityEquip GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictHeroQualityEquip model = new Com.Cyvenex.H1.DbModel.DictHeroQualityEquip();
		model.HQGId = Reader.GetInteger("HQGId");
		model.HeroId = Reader.GetInteger("HeroId");
		model.HQId = Reader.GetInteger("HQId");
		model.EquipLocation = Reader.GetInteger("EquipLocation");
		model.GoodsId = Reader.GetInteger("GoodsId");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictHeroQualityEquip GetModel(int HQGId)
	{
		// HQGId 12 gives the key DictHeroQualityEquip_12.
		string key = TABLE_NAME + "_" + HQGId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// If the key holds null, as after an id with no row, null is returned without
			// querying.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictHeroQualityEquip)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictHeroQualityEquip model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT HQGId,HeroId,HQId,EquipLocation,GoodsId FROM Dict_Hero_Quality_Equip WHERE HQGId=" + HQGId);
		
		// Only the first row is mapped; no row means null is cached.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictHeroQualityEquip> GetList(string strWhere, string strOrder)
	{
		// With strWhere HeroId=7 AND HQId=2 the key becomes DictHeroQualityEquip_HeroId=7 AND
		// HQId=2.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictHeroQualityEquip>)CacheManager.Get(key);
		
		string strSQL = "SELECT HQGId,HeroId,HQId,EquipLocation,GoodsId FROM Dict_Hero_Quality_Equip";
		
		// Fragments are appended unchanged after the fixed column list.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictHeroQualityEquip> arrRes = new List<Com.Cyvenex.H1.DbModel.DictHeroQualityEquip>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictHeroQualityEquip model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// Empty results are cached as well.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
