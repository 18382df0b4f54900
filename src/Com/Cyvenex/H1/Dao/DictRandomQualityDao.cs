/*
 * Reads random quality entries from the Dict_Random_Quality SQLite table by way of CacheManager.
 * GetModel returns one entry by RQId. GetList returns the entries that match an optional filter
 * and order. On a miss, both methods run a query through SqliteGate, turn rows into models with
 * GenerateModel, release the reader and store the result under a key built from CACHEKEY.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///随机品质
	///</summary>
	public class DictRandomQualityDao
	{	
		private static readonly string CACHEKEY = "DictRandomQuality";
		
		/// <summary>
		/// Reads RQId, HeroId, MinLev, MaxLev and HQId as integers from the reader's current row.
		/// </summary>
		private static DictRandomQuality GenerateModel(SQLiteQuery _reader) {
		
		return new DictRandomQuality{
			RQId = _reader.GetInteger("RQId"),
		  HeroId = _reader.GetInteger("HeroId"),
		  MinLev = _reader.GetInteger("MinLev"),
		  MaxLev = _reader.GetInteger("MaxLev"),
		  HQId = _reader.GetInteger("HQId"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRandomQuality GetModel(int _RQId) {
			
			// Id 8 gives the key "DictRandomQuality_8".
			string cacheKey = CACHEKEY + "_" + _RQId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A cached null returns null directly; only a non-null value is cast.
				if(_model!=null) {
					return (DictRandomQuality)_model;
				}
				return null;
			}
			DictRandomQuality _entity = null;
			// The id is an int, so its text form is placed straight into the SQL.
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RQId,HeroId,MinLev,MaxLev,HQId FROM Dict_Random_Quality WHERE RQId=" + _RQId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// The entity is cached even when no row was found.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRandomQuality> GetList(string strWhere, string strOrder) {
			// Filter "HeroId=1" with no order gives the key "DictRandomQuality_HeroId=1" and SQL
			// "... WHERE HeroId=1".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRandomQuality>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RQId,HeroId,MinLev,MaxLev,HQId FROM Dict_Random_Quality";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRandomQuality> objList = new List<DictRandomQuality>();
			// One model is added per row.
			while(_reader.Step()) {
		
				DictRandomQuality _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
