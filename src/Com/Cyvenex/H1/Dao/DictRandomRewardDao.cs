/*
 * Reads random reward entries from the Dict_Random_Reward SQLite table and keeps results in
 * CacheManager. GetModel returns one entry by RRId. GetList returns all entries that match an
 * optional filter and order. Uncached calls query through SqliteGate, map rows with GenerateModel,
 * release the reader and store the result, so the same arguments are afterwards answered from
 * memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///随机奖励
	///</summary>
	public class DictRandomRewardDao
	{	
		private static readonly string CACHEKEY = "DictRandomReward";
		
		/// <summary>
		/// The model's Id comes from the RRId column; Type, GoodsId, Num and Weight are read as
		/// integers.
		/// </summary>
		private static DictRandomReward GenerateModel(SQLiteQuery _reader) {
		
		return new DictRandomReward{
			Id = _reader.GetInteger("RRId"),
		  Type = _reader.GetInteger("Type"),
		  GoodsId = _reader.GetInteger("GoodsId"),
		  Num = _reader.GetInteger("Num"),
		  Weight = _reader.GetInteger("Weight"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRandomReward GetModel(int _RRId) {
			
			// Id 9 gives the key "DictRandomReward_9".
			string cacheKey = CACHEKEY + "_" + _RRId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// If the key holds null, null is returned without another query.
				if(_model!=null) {
					return (DictRandomReward)_model;
				}
				return null;
			}
			DictRandomReward _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RRId,Type,GoodsId,Num,Weight FROM Dict_Random_Reward WHERE RRId=" + _RRId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// A null result is stored too, which is what feeds the branch above.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRandomReward> GetList(string strWhere, string strOrder) {
			// Filter "Type=2" and order "Weight" give the key "DictRandomReward_Type=2_Weight" and
			// SQL "... WHERE Type=2 ORDER BY Weight".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRandomReward>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RRId,Type,GoodsId,Num,Weight FROM Dict_Random_Reward";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRandomReward> objList = new List<DictRandomReward>();
			// An empty result yields an empty list, which is cached as well.
			while(_reader.Step()) {
		
				DictRandomReward _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
