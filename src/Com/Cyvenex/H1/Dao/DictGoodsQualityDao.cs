/*
 * Reads the Dict_Goods_Quality table into DictGoodsQuality objects, one row by GQId or a list with
 * an optional WHERE and ORDER BY, and keeps each result in CacheManager. Both lookups check the
 * cache under a string key first; on a miss they query through SqliteGate, convert rows with
 * GenerateModel, release the reader and store the result under that key.
 */
using System.Collections.Generic;
namespace Com.Cyvenex.H1.Dao
{
public class DictGoodsQualityDao
{
	/// <summary>
	/// Prefix for cache keys only; the queries use the table name Dict_Goods_Quality.
	/// </summary>
	private static readonly string TABLE_NAME = "DictGoodsQuality";
	
	/// <summary>
	/// Maps the current row by column name; GQLevel is read as an integer and GQName as text.
	/// </summary>
	private static Com.Cyvenex.H1.DbModel.DictGoodsQuality GenerateModel(SQLiteQuery Reader)
	{
		Com.Cyvenex.H1.DbModel.DictGoodsQuality model = new Com.Cyvenex.H1.DbModel.DictGoodsQuality();
		model.GQId = Reader.GetInteger("GQId");
		model.GQName = Reader.GetString("GQName");
		model.GQLevel = Reader.GetInteger("GQLevel");
		return model;
	}
	
	public static Com.Cyvenex.H1.DbModel.DictGoodsQuality GetModel(int GQId)
	{
		// GQId 5 gives the key DictGoodsQuality_5.
		string key = TABLE_NAME + "_" + GQId;
		if (CacheManager.IsExist(key))
		{
			object obj = CacheManager.Get(key);
			// When the key exists but holds null, null is returned and no query runs.
			if (obj != null)
				return ((Com.Cyvenex.H1.DbModel.DictGoodsQuality)obj);
			return null;
		}
		
		Com.Cyvenex.H1.DbModel.DictGoodsQuality model = null;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query("SELECT GQId,GQName,GQLevel FROM Dict_Goods_Quality WHERE GQId=" + GQId);
		
		// Reads at most one row; if the id is absent, null is cached under the key.
		if (Reader.Step())
		{	
			model = GenerateModel(Reader);
		}
		Reader.Release();
		Reader = null;
		
		CacheManager.Set(key, model);
		return model;
	}
	
	public static IList<Com.Cyvenex.H1.DbModel.DictGoodsQuality> GetList(string strWhere, string strOrder)
	{
		// strWhere and strOrder are joined to the prefix with underscores, each only when
		// non-empty.
		string key = TABLE_NAME;
		
		if (!string.IsNullOrEmpty(strWhere))
			key += ("_" + strWhere);
		if (!string.IsNullOrEmpty(strOrder))
			key += ("_" + strOrder);
		
		if (CacheManager.IsExist(key))
			return (IList<Com.Cyvenex.H1.DbModel.DictGoodsQuality>)CacheManager.Get(key);
		
		string strSQL = "SELECT GQId,GQName,GQLevel FROM Dict_Goods_Quality";
		
		// The caller's text becomes the WHERE and ORDER BY clauses unchanged.
		if (!string.IsNullOrEmpty(strWhere))
			strSQL += " WHERE " + strWhere;
		if (!string.IsNullOrEmpty(strOrder))
			strSQL += " ORDER BY " + strOrder;
		
		SQLiteQuery Reader = SqliteGate.GetDao().Query(strSQL);
		
		IList<Com.Cyvenex.H1.DbModel.DictGoodsQuality> arrRes = new List<Com.Cyvenex.H1.DbModel.DictGoodsQuality>();
		
		while(Reader.Step())
		{
			Com.Cyvenex.H1.DbModel.DictGoodsQuality model = GenerateModel(Reader);
			arrRes.Add(model);
		}
		Reader.Release();
		Reader = null;
		
		// Cached even when empty, so a query with no rows is not repeated for the same key.
		CacheManager.Set(key, arrRes);
		return arrRes;
	}
}
}
