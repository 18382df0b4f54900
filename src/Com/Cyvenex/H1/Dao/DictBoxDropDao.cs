/*
 * Reads the Dict_Box_Drop table into DictBoxDrop models and caches every lookup in CacheManager.
 * GetModel returns the row whose BDId equals the argument, or null, and GetList returns every row
 * that matches caller-given WHERE and ORDER BY text. Both check the cache by a sqlPrefix-based
 * key, query SQLite through SqliteGate only on a miss, and map each row with GenerateModel. The
 * query is released before the result is stored, and results are never refreshed from the database
 * once cached.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 宝箱掉落表(Dict_Box_Drop)数据访问类
	/// </summary>
	public class DictBoxDropDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxDrop";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxDrop GenerateModel(SQLiteQuery sql) {
			// Thirteen columns are mapped: ValNum and ValMaxNum as doubles, ValType as a string,
			// and the rest, including the four odds bounds, as integers.
			return new DictBoxDrop () {
					bDId = sql.GetInteger ("BDId"),
					bTId = sql.GetInteger ("BTId"),
					bGTId = sql.GetInteger ("BGTId"),
					classId = sql.GetInteger ("ClassId"),
					objId = sql.GetInteger ("ObjId"),
					propId = sql.GetInteger ("PropId"),
					valNum = sql.GetDouble ("ValNum"),
					valMaxNum = sql.GetDouble ("ValMaxNum"),
					valType = sql.GetString ("ValType"),
					minChargeOdds = sql.GetInteger ("MinChargeOdds"),
					maxChargeOdds = sql.GetInteger ("MaxChargeOdds"),
					minTenOdds = sql.GetInteger ("MinTenOdds"),
					maxTenOdds = sql.GetInteger ("MaxTenOdds")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxDrop GetModel(int aBDId) {
			// For aBDId 20 the key is "DictBoxDrop_20".
			string tempKey = sqlPrefix + "_" + aBDId;
			// A key that exists but holds null tells the method that the database was already
			// asked and had no such row.
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxDrop)cache;
				}
			}

			DictBoxDrop tempModel = null;

			string tempSql = "SELECT BDId,BTId,BGTId,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType,MinChargeOdds,MaxChargeOdds,MinTenOdds,MaxTenOdds FROM Dict_Box_Drop WHERE BDId=" + aBDId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			// At most one row is read.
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
		public static IList<DictBoxDrop> GetList(string aWhereSql, string aOrderSql) {

			string tempKey = sqlPrefix;
			// Null or empty aWhereSql and aOrderSql are left out of both the key and the SQL, so
			// GetList(null, "") and GetList("", null) share the key "DictBoxDrop" and the plain
			// SELECT.
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBoxDrop>)CacheManager.Get (tempKey);
			}

			string tempSql = "SELECT BDId,BTId,BGTId,ClassId,ObjId,PropId,ValNum,ValMaxNum,ValType,MinChargeOdds,MaxChargeOdds,MinTenOdds,MaxTenOdds FROM Dict_Box_Drop";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxDrop> tempList = new List<DictBoxDrop>();
			// Rows are added in the order SQLite returns them, which follows aOrderSql when one is
			// given.
			while(sql.Step()) {
				DictBoxDrop tempModel = GenerateModel(sql);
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
