/*
 * Loads Dict_Box_Cost rows from SQLite into DictBoxCost models and caches them in CacheManager.
 * GetModel looks up one row by BCId, and GetList runs a SELECT built from optional WHERE and ORDER
 * BY fragments. Both map rows with GenerateModel, consult the cache first, and record the outcome
 * after releasing the query. A missing row is cached as null, so later calls for that id return
 * null without a query.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 免费宝箱花费表(Dict_Box_Cost)数据访问类
	/// </summary>
	public class DictBoxCostDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxCost";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxCost GenerateModel(SQLiteQuery sql) {
			// ValNum and ValMaxNum are read as doubles, ValType as a string and the other columns
			// as integers; every name must match the SELECT list.
			return new DictBoxCost () {
					bCId = sql.GetInteger ("BCId"),
					bTId = sql.GetInteger ("BTId"),
					classId = sql.GetInteger ("ClassId"),
					objId = sql.GetInteger ("ObjId"),
					propId = sql.GetInteger ("PropId"),
					valNum = sql.GetDouble ("ValNum"),
					valMaxNum = sql.GetDouble ("ValMaxNum"),
					valType = sql.GetString ("ValType")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxCost GetModel(int aBCId) {
			// For aBCId 12 the key is "DictBoxCost_12".
			string tempKey = sqlPrefix + "_" + aBCId;
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxCost)cache;
				}
			}

			DictBoxCost tempModel = null;

			string tempSql = "SELECT BCId,BTId,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType FROM Dict_Box_Cost WHERE BCId=" + aBCId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			if(sql.Step()) {
				tempModel = GenerateModel(sql);
			}
			// The query is released only after the row has been read into the model.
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
		public static IList<DictBoxCost> GetList(string aWhereSql, string aOrderSql) {

			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			// On a hit, the object stored under the key is cast and returned, and the database is
			// not touched.
			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBoxCost>)CacheManager.Get (tempKey);
			}

			// The fragments are appended verbatim, so they must be valid SQLite over these
			// columns, for example "BTId=2" and "BCId desc".
			string tempSql = "SELECT BCId,BTId,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType FROM Dict_Box_Cost";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxCost> tempList = new List<DictBoxCost>();
			while(sql.Step()) {
				DictBoxCost tempModel = GenerateModel(sql);
				tempList.Add(tempModel);
			}

			sql.Release();
			sql = null;

			// 更新cache表
			CacheManager.Set(tempKey, tempList);

			return tempList;
		}
	}
}
