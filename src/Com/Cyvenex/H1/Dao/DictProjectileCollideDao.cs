/*
 * Looks up projectile collide entries in the Dict_Projectile_Collide SQLite table, with
 * CacheManager in front of the database. GetModel returns one entry by PCId, or null when none
 * matches. GetList returns all rows that satisfy an optional WHERE text, sorted by an optional
 * ORDER BY text. Each method queries through SqliteGate, turns rows into models with
 * GenerateModel, releases the reader and then caches the result under a key built from CACHEKEY.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///弹道碰撞
	///</summary>
	public class DictProjectileCollideDao
	{	
		private static readonly string CACHEKEY = "DictProjectileCollide";
		
		/// <summary>
		/// Reads one id and two string columns by name from the reader's current row.
		/// </summary>
		private static DictProjectileCollide GenerateModel(SQLiteQuery _reader) {
		
		return new DictProjectileCollide{
			PCId = _reader.GetInteger("PCId"),
		  PCName = _reader.GetString("PCName"),
		  StaticName = _reader.GetString("StaticName"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictProjectileCollide GetModel(int _PCId) {
			
			// Id 12 gives the key "DictProjectileCollide_12".
			string cacheKey = CACHEKEY + "_" + _PCId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				if(_model!=null) {
					return (DictProjectileCollide)_model;
				}
				return null;
			}
			DictProjectileCollide _entity = null;
			// Only the first row is read; Step returning false leaves the result null.
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT PCId,PCName,StaticName FROM Dict_Projectile_Collide WHERE PCId=" + _PCId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			// The reader is released after mapping, because GenerateModel needs the current row.
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictProjectileCollide> GetList(string strWhere, string strOrder) {
			// With both arguments empty the key is just "DictProjectileCollide" and the whole
			// table is read.
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictProjectileCollide>)CacheManager.Get(cacheKey);
			}
		    string _sql = @"SELECT PCId,PCName,StaticName FROM Dict_Projectile_Collide";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictProjectileCollide> objList = new List<DictProjectileCollide>();
			// When no row matches, an empty list is built and cached.
			while(_reader.Step()) {
		
				DictProjectileCollide _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
