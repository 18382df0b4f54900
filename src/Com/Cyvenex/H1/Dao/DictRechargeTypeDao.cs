/*
 * Reads recharge type entries from the Dict_Recharge_Type SQLite table and caches results in
 * CacheManager. GetModel returns one entry by RTId. GetList returns those that match an optional
 * filter and order. Each uncached call runs SQL through SqliteGate, turns rows into models with
 * GenerateModel, releases the reader and stores the result, so repeated calls with the same
 * arguments skip the database.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///充值类型
	///</summary>
	public class DictRechargeTypeDao
	{	
		private static readonly string CACHEKEY = "DictRechargeType";
		
		/// <summary>
		/// Column types differ here: CostMoney is read as a double, GiveRuby and RTType as strings,
		/// and the rest as integers.
		/// </summary>
		private static DictRechargeType GenerateModel(SQLiteQuery _reader) {
		
		return new DictRechargeType{
			RTId = _reader.GetInteger("RTId"),
		  Name = _reader.GetString("Name"),
		  RubyNum = _reader.GetInteger("RubyNum"),
		  CostMoney = _reader.GetDouble("CostMoney"),
		  GiveRuby = _reader.GetString("GiveRuby"),
		  RTType = _reader.GetString("RTType"),
		  ChannelId = _reader.GetInteger("ChannelId"),
		  PlatformId = _reader.GetInteger("PlatformId"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictRechargeType GetModel(int _RTId) {
			
			// Id 1 gives the key "DictRechargeType_1".
			string cacheKey = CACHEKEY + "_" + _RTId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A cached null returns null directly instead of querying.
				if(_model!=null) {
					return (DictRechargeType)_model;
				}
				return null;
			}
			DictRechargeType _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT RTId,Name,RubyNum,CostMoney,GiveRuby,RTType,ChannelId,PlatformId FROM Dict_Recharge_Type WHERE RTId=" + _RTId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			// The reader is released after GenerateModel has read the row.
			_reader.Release();
			_reader = null;
			
			// The result is stored even when null.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictRechargeType> GetList(string strWhere, string strOrder) {
			// Filter "ChannelId=3" with order "CostMoney" gives the key
			// "DictRechargeType_ChannelId=3_CostMoney" and SQL "... WHERE ChannelId=3 ORDER BY
			// CostMoney".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictRechargeType>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT RTId,Name,RubyNum,CostMoney,GiveRuby,RTType,ChannelId,PlatformId FROM Dict_Recharge_Type";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictRechargeType> objList = new List<DictRechargeType>();
			while(_reader.Step()) {
		
				DictRechargeType _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
