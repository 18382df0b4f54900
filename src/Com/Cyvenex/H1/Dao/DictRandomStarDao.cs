/*
 * Loads random star entries from the Dict_Random_Star SQLite table, caching results in
 * CacheManager. GetModel returns one entry by RSId. GetList returns those that match an optional
 * WHERE text and ORDER BY text. An uncached call runs SQL through SqliteGate, builds models with
 * GenerateModel, releases the reader and then stores the result under a key derived from CACHEKEY.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///随机星级
	///</summary>
	public class DictRandomStarDao
	{	
		private static readonly string CACHEKEY = "DictRandomStar";
		
		/// <summary>
		/// Reads RSId, LevNum and the five counts Star1Num through Star5Num as integers from the
		/// current row.
		/// </summary>
		private static DictRandomStar GenerateModel(SQLiteQuery _reader) {
		
		return new DictRandomStar{
			RSId = _reader.GetInteger("RSId"),
		  LevNum = _reader.GetInteger("LevNum"),
		  Star1Num = _reader.GetInteger("Star1Num"),
		  Star2Num = _reader.GetInteger("Star2Num"),
		  Star3Num = _reader.GetInteger("Star3Num"),
		  Star4Num = _reader.GetInteger("Star4Num"),
		  Star5Num = _reader.GetInteger("Star5Num"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRandomStar GetModel(int _RSId) {
			
			// Id 6 gives the key "DictRandomStar_6".
			string cacheKey = CACHEKEY + "_" + _RSId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A cached null is returned as null, so the database is not queried again for that
				// id.
				if(_model!=null) {
					return (DictRandomStar)_model;
				}
				return null;
			}
			DictRandomStar _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RSId,LevNum,Star1Num,Star2Num,Star3Num,Star4Num,Star5Num FROM Dict_Random_Star WHERE RSId=" + _RSId);
			// Only the first row is read; no row leaves the result null.
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// Caching happens whether or not a row was found.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRandomStar> GetList(string strWhere, string strOrder) {
			// Filter "LevNum=20" with order "RSId" gives the key "DictRandomStar_LevNum=20_RSId"
			// and SQL "... WHERE LevNum=20 ORDER BY RSId".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRandomStar>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RSId,LevNum,Star1Num,Star2Num,Star3Num,Star4Num,Star5Num FROM Dict_Random_Star";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRandomStar> objList = new List<DictRandomStar>();
			// One model is appended per returned row.
			while(_reader.Step()) {
		
				DictRandomStar _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
