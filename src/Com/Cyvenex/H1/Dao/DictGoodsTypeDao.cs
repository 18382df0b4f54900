/*
 * Turns rows of the Dict_Goods_Type table into DictGoodsType objects, looked up singly by GTId or
 * as a list shaped by optional SQL clauses. Results go into CacheManager under keys built from the
 * arguments, and a later call with the same key returns the stored object instead of querying. On
 * a miss the query runs through SqliteGate, rows pass through GenerateModel, and the reader is
 * released before caching.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictGoodsTypeDao
{
	/// <summary>
	/// Used for cache keys; the SQL itself names Dict_Goods_Type.
	/// </summary>
	private static readonly string TABLE_NAME = "DictGoodsType";
	
	/// <summary>
	/// Fills GTId, GTName and StaticName from the current row by column name.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictGoodsType GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictGoodsType model = new Com.Cyvenex.H1.DbModel.DictGoodsType();
		model.GTId = Reader.GetInteger("GTId");
		model.GTName = Reader.GetString("GTName");
		model.StaticName = Reader.GetString("StaticName");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictGoodsType GetModel(int GTId)
	{
		// GTId 2 maps to the key DictGoodsType_2.
		string key = TABLE_NAME + "_" + GTId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// A cached null, left by a lookup that found no row, is returned as null.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictGoodsType)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictGoodsType model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT GTId,GTName,StaticName FROM Dict_Goods_Type WHERE GTId=" + GTId);
		
		// Step is called once, so only the first result row is mapped.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictGoodsType> GetList(string strWhere, string strOrder)
	{
		// Example: strWhere empty and strOrder GTId give the key DictGoodsType_GTId.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictGoodsType>)CacheManager.Get(key);
		
		string strSQL = "SELECT GTId,GTName,StaticName FROM Dict_Goods_Type";
		
		// Clauses are concatenated verbatim after the fixed SELECT.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictGoodsType> arrRes = new List<Com.Cyvenex.H1.DbModel.DictGoodsType>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictGoodsType model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// The list is stored whether or not it has entries.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
