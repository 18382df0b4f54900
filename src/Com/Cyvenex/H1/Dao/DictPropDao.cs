/*
 * Reads prop entries from the Dict_Prop SQLite table and caches them in CacheManager. GetModel
 * serves one entry by PropId. GetList serves the rows that match an optional filter and order. On
 * a cache miss, both methods run a query through SqliteGate, build models with GenerateModel,
 * release the reader and then store the result under a key derived from CACHEKEY.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///道具
	///</summary>
	public class DictPropDao
	{	
		private static readonly string CACHEKEY = "DictProp";
		
		/// <summary>
		/// Maps the reader's current row: PropId as an integer, PropName and StaticName as strings.
		/// </summary>
		private static DictProp GenerateModel(SQLiteQuery _reader) {
		
		return new DictProp{
			PropId = _reader.GetInteger("PropId"),
		  PropName = _reader.GetString("PropName"),
		  StaticName = _reader.GetString("StaticName"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictProp GetModel(int _PropId) {
			
			// Id 7 gives the key "DictProp_7".
			string cacheKey = CACHEKEY + "_" + _PropId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A cached null is returned as null without a query.
				if(_model!=null) {
					return (DictProp)_model;
				}
				return null;
			}
			DictProp _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT PropId,PropName,StaticName FROM Dict_Prop WHERE PropId=" + _PropId);
			// Only the first matching row is used.
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// The result is stored even when it is null.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictProp> GetList(string strWhere, string strOrder) {
			// Filter "PropId>100" and order "PropId" give the key "DictProp_PropId>100_PropId".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictProp>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT PropId,PropName,StaticName FROM Dict_Prop";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictProp> objList = new List<DictProp>();
			// Rows are added in the order the query returns them; with no order text, that order
			// is whatever SQLite yields.
			while(_reader.Step()) {
		
				DictProp _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
