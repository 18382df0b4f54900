/*
 * Reads random hero entries from the Dict_Random_Hero SQLite table with CacheManager in front of
 * it. GetModel returns the entry for one RHId, and GetList returns those that match an optional
 * filter and order. Every uncached call queries through SqliteGate, maps rows with GenerateModel,
 * releases the reader and caches what it built, so later calls with the same arguments are
 * answered from memory.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///随机英雄
	///</summary>
	public class DictRandomHeroDao
	{	
		private static readonly string CACHEKEY = "DictRandomHero";
		
		/// <summary>
		/// Fills RHId, BattlePos, Star and HeroId as integers from the current row.
		/// </summary>
		private static DictRandomHero GenerateModel(SQLiteQuery _reader) {
		
		return new DictRandomHero{
			RHId = _reader.GetInteger("RHId"),
		  BattlePos = _reader.GetInteger("BattlePos"),
		  Star = _reader.GetInteger("Star"),
		  HeroId = _reader.GetInteger("HeroId"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRandomHero GetModel(int _RHId) {
			
			// Id 2 gives the key "DictRandomHero_2".
			string cacheKey = CACHEKEY + "_" + _RHId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A key that holds null means the id was looked up before and nothing was found,
				// so null is returned without a query.
				if(_model!=null) {
					return (DictRandomHero)_model;
				}
				return null;
			}
			DictRandomHero _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RHId,BattlePos,Star,HeroId FROM Dict_Random_Hero WHERE RHId=" + _RHId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			// The reader is released only after the row has been mapped.
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRandomHero> GetList(string strWhere, string strOrder) {
			// Filter "Star=3" with order "BattlePos" gives the key
			// "DictRandomHero_Star=3_BattlePos" and SQL "... WHERE Star=3 ORDER BY BattlePos".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRandomHero>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RHId,BattlePos,Star,HeroId FROM Dict_Random_Hero";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRandomHero> objList = new List<DictRandomHero>();
			while(_reader.Step()) {
		
				DictRandomHero _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
