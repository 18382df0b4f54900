/*
 * Loads player level rows from the Dict_Player_Level SQLite table and keeps the results in
 * CacheManager, so a repeated lookup skips the database. GetModel fetches one row by PLId and
 * GetList fetches a filtered, ordered set. Both check the cache first, query through SqliteGate on
 * a miss, map rows with GenerateModel, release the reader and store what they built.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///玩家等级
	///</summary>
	public class DictPlayerLevelDao
	{	
		/// <summary>
		/// Prefix for every cache key in this class. GetModel appends "_" and the id; GetList
		/// appends the filter and order texts.
		/// </summary>
		private static readonly string CACHEKEY = "DictPlayerLevel";
		
		/// <summary>
		/// Call only while the reader is on a row, after Step returned true. The model's Id is
		/// filled from the PLId column.
		/// </summary>
		private static DictPlayerLevel GenerateModel(SQLiteQuery _reader) {
		
		return new DictPlayerLevel{
			Id = _reader.GetInteger("PLId"),
		  LevNum = _reader.GetInteger("LevNum"),
		  HeroLevLimit = _reader.GetInteger("HeroLevLimit"),
		  LevUpExp = _reader.GetInteger("LevUpExp"),
		  Power = _reader.GetInteger("Power"),
		  GoldFingerNum = _reader.GetInteger("GoldFingerNum"),
		  AddPower = _reader.GetInteger("AddPower"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictPlayerLevel GetModel(int _PLId) {
			
			// Id 3 gives the key "DictPlayerLevel_3".
			string cacheKey = CACHEKEY + "_" + _PLId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// If the key exists but holds null, null is returned without querying again.
				if(_model!=null) {
					return (DictPlayerLevel)_model;
				}
				return null;
			}
			DictPlayerLevel _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT PLId,LevNum,HeroLevLimit,LevUpExp,Power,GoldFingerNum,AddPower FROM Dict_Player_Level WHERE PLId=" + _PLId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// The result is stored even when no row matched, which is what feeds the null branch
			// above.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictPlayerLevel> GetList(string strWhere, string strOrder) {
			// Filter "LevNum>5" with order "LevNum" yields key "DictPlayerLevel_LevNum>5_LevNum"
			// and SQL "... WHERE LevNum>5 ORDER BY LevNum".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictPlayerLevel>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT PLId,LevNum,HeroLevLimit,LevUpExp,Power,GoldFingerNum,AddPower FROM Dict_Player_Level";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictPlayerLevel> objList = new List<DictPlayerLevel>();
			while(_reader.Step()) {
		
				DictPlayerLevel _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
