/*
 * Loads random PVP entries from the Dict_Random_PVP SQLite table and caches them in CacheManager.
 * GetModel returns one entry by RPId. GetList returns all rows that match an optional WHERE text
 * and ORDER BY text. Each uncached call runs SQL through SqliteGate, builds models with
 * GenerateModel, releases the reader and stores the result.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///随机PVP
	///</summary>
	public class DictRandomPVPDao
	{	
		private static readonly string CACHEKEY = "DictRandomPVP";
		
		/// <summary>
		/// The model's Id is taken from the RPId column; MinRank, MaxRank and LevNum are read as
		/// integers.
		/// </summary>
		private static DictRandomPVP GenerateModel(SQLiteQuery _reader) {
		
		return new DictRandomPVP{
			Id = _reader.GetInteger("RPId"),
		  MinRank = _reader.GetInteger("MinRank"),
		  MaxRank = _reader.GetInteger("MaxRank"),
		  LevNum = _reader.GetInteger("LevNum"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRandomPVP GetModel(int _RPId) {
			
			// Id 5 gives the key "DictRandomPVP_5".
			string cacheKey = CACHEKEY + "_" + _RPId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A cached null is returned as null without querying again.
				if(_model!=null) {
					return (DictRandomPVP)_model;
				}
				return null;
			}
			DictRandomPVP _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RPId,MinRank,MaxRank,LevNum FROM Dict_Random_PVP WHERE RPId=" + _RPId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// Even a null result is cached, so a missing id is queried only once.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRandomPVP> GetList(string strWhere, string strOrder) {
			// Filter "MinRank<=10" and order "MinRank" give the key
			// "DictRandomPVP_MinRank<=10_MinRank".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRandomPVP>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RPId,MinRank,MaxRank,LevNum FROM Dict_Random_PVP";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRandomPVP> objList = new List<DictRandomPVP>();
			// An empty result yields an empty list, which is also cached.
			while(_reader.Step()) {
		
				DictRandomPVP _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
