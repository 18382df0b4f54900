/*
 * Loads rows of the Dict_Goods_Prop table into DictGoodsProp objects, either a single row by GPId
 * or a filtered and ordered list, and keeps every result in CacheManager. Each public lookup first
 * builds a string key and returns the cached object if that key exists. Otherwise it queries
 * through SqliteGate, maps rows with GenerateModel, releases the reader and stores the result
 * under the key before returning it.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictGoodsPropDao
{
	/// <summary>
	/// Serves only as the cache-key prefix; the SQL names its table, Dict_Goods_Prop, directly.
	/// </summary>
	private static readonly string TABLE_NAME = "DictGoodsProp";
	
	/// <summary>
	/// Reads the current row's columns by name into a new model; both queries select exactly these
	/// eight columns so every name read here is present.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictGoodsProp GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictGoodsProp model = new Com.Cyvenex.H1.DbModel.DictGoodsProp();
		model.GPId = Reader.GetInteger("GPId");
		model.GoodsId = Reader.GetInteger("GoodsId");
		model.ClassId = Reader.GetInteger("ClassId");
		model.ObjId = Reader.GetInteger("ObjId");
		model.PropId = Reader.GetInteger("PropId");
		model.ValNum = Reader.GetDouble("ValNum");
		model.LevelProp = Reader.GetDouble("LevelProp");
		model.ValType = Reader.GetString("ValType");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictGoodsProp GetModel(int GPId)
	{
		// For GPId 42 the key is DictGoodsProp_42.
		string key = TABLE_NAME + "_" + GPId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// A key that holds null, as stored after an earlier lookup found no row, yields null
			// without querying again.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictGoodsProp)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictGoodsProp model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT GPId,GoodsId,ClassId,ObjId,PropId,ValNum,LevelProp,ValType FROM Dict_Goods_Prop WHERE GPId=" + GPId);
		
		// Only the first matching row is used; with no match, model stays null and that null is
		// what gets cached.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictGoodsProp> GetList(string strWhere, string strOrder)
	{
		// With strWhere GoodsId=3 and strOrder PropId the key becomes
		// DictGoodsProp_GoodsId=3_PropId; a null or empty part adds nothing.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictGoodsProp>)CacheManager.Get(key);
		
		string strSQL = "SELECT GPId,GoodsId,ClassId,ObjId,PropId,ValNum,LevelProp,ValType FROM Dict_Goods_Prop";
		
		// Both fragments are appended exactly as passed, so they must already be valid SQL.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictGoodsProp> arrRes = new List<Com.Cyvenex.H1.DbModel.DictGoodsProp>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictGoodsProp model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// An empty list is cached as well when no row matches.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
