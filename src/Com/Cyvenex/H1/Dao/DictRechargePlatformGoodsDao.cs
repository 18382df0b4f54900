/*
 * Reads the rows that link a recharge type to a platform's goods id, from the
 * Dict_Recharge_PlatformGoods SQLite table, with CacheManager in front of it. GetModel returns one
 * row by RPGId. GetList returns the rows that match an optional filter and order. Uncached calls
 * query through SqliteGate, map rows with GenerateModel, release the reader and store the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///充值平台唯一商品关系
	///</summary>
	public class DictRechargePlatformGoodsDao
	{	
		private static readonly string CACHEKEY = "DictRechargePlatformGoods";
		
		/// <summary>
		/// Reads RPGId, RTId and PlatformId as integers, and SDKGoodsId as a string.
		/// </summary>
		private static DictRechargePlatformGoods GenerateModel(SQLiteQuery _reader) {
		
		return new DictRechargePlatformGoods{
			RPGId = _reader.GetInteger("RPGId"),
		  RTId = _reader.GetInteger("RTId"),
		  PlatformId = _reader.GetInteger("PlatformId"),
		  SDKGoodsId = _reader.GetString("SDKGoodsId"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRechargePlatformGoods GetModel(int _RPGId) {
			
			// Id 11 gives the key "DictRechargePlatformGoods_11".
			string cacheKey = CACHEKEY + "_" + _RPGId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A key holding null returns null without a new query.
				if(_model!=null) {
					return (DictRechargePlatformGoods)_model;
				}
				return null;
			}
			DictRechargePlatformGoods _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RPGId,RTId,PlatformId,SDKGoodsId FROM Dict_Recharge_PlatformGoods WHERE RPGId=" + _RPGId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// A null result is cached as well.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRechargePlatformGoods> GetList(string strWhere, string strOrder) {
			// Filter "PlatformId=1" and order "RTId" give the key
			// "DictRechargePlatformGoods_PlatformId=1_RTId" and SQL "... WHERE PlatformId=1 ORDER
			// BY RTId".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRechargePlatformGoods>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RPGId,RTId,PlatformId,SDKGoodsId FROM Dict_Recharge_PlatformGoods";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRechargePlatformGoods> objList = new List<DictRechargePlatformGoods>();
			// Rows are collected in query order; an empty result is cached as an empty list.
			while(_reader.Step()) {
		
				DictRechargePlatformGoods _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
