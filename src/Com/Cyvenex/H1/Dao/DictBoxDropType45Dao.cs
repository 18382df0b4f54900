/*
 * Provides cached read access to Dict_Box_Drop_Type_45 rows as DictBoxDropType45 models. GetModel
 * looks up one row by BDTId, and GetList selects rows with optional WHERE and ORDER BY fragments.
 * Both consult CacheManager under a key derived from sqlPrefix, and only on a miss query SQLite
 * through SqliteGate, map rows with GenerateModel, release the query and store the result, whether
 * null, empty or filled.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 宝箱掉落类型表(Dict_Box_Drop_Type_45)数据访问类
	/// </summary>
	public class DictBoxDropType45Dao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxDropType45";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxDropType45 GenerateModel(SQLiteQuery sql) {
			// Reads the five integer columns of the current row; it must be called only after Step
			// has returned true.
			return new DictBoxDropType45 () {
					bDTId = sql.GetInteger ("BDTId"),
					times = sql.GetInteger ("Times"),
					bTId = sql.GetInteger ("BTId"),
					bDRId = sql.GetInteger ("BDRId"),
					denominator = sql.GetInteger ("Denominator")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxDropType45 GetModel(int aBDTId) {
			// For aBDTId 8 the key is "DictBoxDropType45_8".
			string tempKey = sqlPrefix + "_" + aBDTId;
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				// A null value under an existing key means a row that is known to be missing, so
				// null is returned without a query.
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxDropType45)cache;
				}
			}

			DictBoxDropType45 tempModel = null;

			string tempSql = "SELECT BDTId,Times,BTId,BDRId,Denominator FROM Dict_Box_Drop_Type_45 WHERE BDTId=" + aBDTId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			// Only the first row returned is mapped.
			if(sql.Step()) {
				tempModel = GenerateModel(sql);
			}
			sql.Release();
			sql = null;

			// 更新cache表
			CacheManager.Set(tempKey, tempModel);

			return tempModel;
		}

		/// <summary>
		/// 根据条件返回模型的列表
		/// </summary>
		/// <param name="aWhereSql">aWhere sql.不要带where关键字，也就是"aaa=bbbb and bbb=cccc"适合没有union的情况</param>
		/// <param name="aOrderSql">aOrder sql.不要带order by关键字，也就是"aaa,bbb desc"适合没有union的情况</param>
		public static IList<DictBoxDropType45> GetList(string aWhereSql, string aOrderSql) {

			// Key parts are joined with "_": aWhereSql "BTId=2" with no order gives
			// "DictBoxDropType45_BTId=2".
			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBoxDropType45>)CacheManager.Get (tempKey);
			}

			string tempSql = "SELECT BDTId,Times,BTId,BDRId,Denominator FROM Dict_Box_Drop_Type_45";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxDropType45> tempList = new List<DictBoxDropType45>();
			while(sql.Step()) {
				DictBoxDropType45 tempModel = GenerateModel(sql);
				tempList.Add(tempModel);
			}

			sql.Release();
			sql = null;

			// 更新cache表
			CacheManager.Set(tempKey, tempList);

			// The returned list is the same object that was just stored in the cache.
			return tempList;
		}
	}
}
