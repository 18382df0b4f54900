/*
 * Reads rows of the Dict_BigCopy_Resource table from SQLite through SqliteGate and keeps each
 * result in CacheManager under a key that starts with sqlPrefix. GetModel fetches one row by BCId,
 * and GetList fetches the rows matched by caller-supplied SQL fragments; both turn rows into
 * models through GenerateModel. Every lookup checks the cache before querying and stores its
 * outcome afterwards, even a null model or an empty list, so a repeated call with the same
 * arguments skips the database.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 多人副本资源表(Dict_BigCopy_Resource)数据访问类
	/// </summary>
	public class DictBigCopyResourceDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBigCopyResource";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBigCopyResource GenerateModel(SQLiteQuery sql) {
			// Reads the current row by column name, so it must run only after Step has returned
			// true, and each name must appear in the SELECT list.
			return new DictBigCopyResource () {
					bCId = sql.GetInteger ("BCId"),
					background = sql.GetString ("Background")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBigCopyResource GetModel(int aBCId) {
			// For aBCId 7 the key is "DictBigCopyResource_7".
			string tempKey = sqlPrefix + "_" + aBCId;
			// IsExist is asked before Get because a stored null is a real cached answer that means
			// the row was looked up and not found.
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBigCopyResource)cache;
				}
			}

			DictBigCopyResource tempModel = null;

			string tempSql = "SELECT BCId,Background FROM Dict_BigCopy_Resource WHERE BCId=" + aBCId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			// Only the first returned row is mapped; any further rows are ignored.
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
		public static IList<DictBigCopyResource> GetList(string aWhereSql, string aOrderSql) {

			// With aWhereSql "BCId>3" and aOrderSql "BCId desc" the key becomes
			// "DictBigCopyResource_BCId>3_BCId desc"; a null or empty fragment adds nothing.
			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBigCopyResource>)CacheManager.Get (tempKey);
			}

			string tempSql = "SELECT BCId,Background FROM Dict_BigCopy_Resource";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBigCopyResource> tempList = new List<DictBigCopyResource>();
			while(sql.Step()) {
				DictBigCopyResource tempModel = GenerateModel(sql);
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
