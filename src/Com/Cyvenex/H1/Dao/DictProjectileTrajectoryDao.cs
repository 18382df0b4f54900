/*
 * Looks up trajectory entries in the Dict_Projectile_Trajectory SQLite table by way of
 * CacheManager. GetModel returns one entry by PTId. GetList returns a list limited by an optional
 * WHERE text and sorted by an optional ORDER BY text. On a cache miss, each method runs SQL
 * through SqliteGate, maps rows with GenerateModel, releases the reader and caches the result,
 * including a null or empty one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
	///<summary>
	///弹道轨迹
	///</summary>
	public class DictProjectileTrajectoryDao
	{	
		private static readonly string CACHEKEY = "DictProjectileTrajectory";
		
		/// <summary>
		/// Copies PTId, PTName and StaticName from the row the reader currently points at.
		/// </summary>
		private static DictProjectileTrajectory GenerateModel(SQLiteQuery _reader) {
		
		return new DictProjectileTrajectory{
			PTId = _reader.GetInteger("PTId"),
		  PTName = _reader.GetString("PTName"),
		  StaticName = _reader.GetString("StaticName"),
		};
			
		}
		///<summary>
		///获取单个对象实体
		///</summary>
		public static DictProjectileTrajectory GetModel(int _PTId) {
			
			// Id 4 gives the key "DictProjectileTrajectory_4".
			string cacheKey = CACHEKEY + "_" + _PTId;
			if (CacheManager.IsExist(cacheKey)) {
				object _model = CacheManager.Get(cacheKey);
				// A cached null returns null directly, so an id that was not found earlier does
				// not reach the database again.
				if(_model!=null) {
					return (DictProjectileTrajectory)_model;
				}
				return null;
			}
			DictProjectileTrajectory _entity = null;
			SQLiteQuery _reader =SqliteGate.GetDao().Query(@"SELECT PTId,PTName,StaticName FROM Dict_Projectile_Trajectory WHERE PTId=" + _PTId);
			if(_reader.Step()) {
				
				_entity=GenerateModel(_reader);
				 
			}
			_reader.Release();
			_reader = null;
			
			// The result is cached whether or not a row was found.
			CacheManager.Set(cacheKey, _entity);
			return _entity;
		}
		
		///<summary>
		///获取实体列表
		///</summary>
		public static IList<DictProjectileTrajectory> GetList(string strWhere, string strOrder) {
			// Filter and order are each appended with "_" only when non-empty. For example, filter
			// "PTId<10" alone gives the key "DictProjectileTrajectory_PTId<10".
			string cacheKey = CACHEKEY;
			if (!string.IsNullOrEmpty(strWhere)) {
				cacheKey += "_" + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				cacheKey += "_" + strOrder;
			}
			if(CacheManager.IsExist(cacheKey)){
				return (IList<DictProjectileTrajectory>)CacheManager.Get(cacheKey);
			}
		    // The WHERE and ORDER BY texts are concatenated into the SQL as given.
		    string _sql = @"SELECT PTId,PTName,StaticName FROM Dict_Projectile_Trajectory";
			if (!string.IsNullOrEmpty(strWhere)) {
				_sql += " WHERE " + strWhere;
			}
			if (!string.IsNullOrEmpty(strOrder)) {
				_sql += " ORDER BY " + strOrder;
			}
			SQLiteQuery _reader =SqliteGate.GetDao().Query(_sql);
			IList<DictProjectileTrajectory> objList = new List<DictProjectileTrajectory>();
			while(_reader.Step()) {
		
				DictProjectileTrajectory _entity =GenerateModel(_reader);
				objList.Add(_entity);
			}
			_reader.Release();
			_reader = null;
			
			CacheManager.Set(cacheKey, objList);
			return objList;
		}
	}
}
