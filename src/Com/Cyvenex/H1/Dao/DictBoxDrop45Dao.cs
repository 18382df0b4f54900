/*
 * Turns rows of Dict_Box_Drop_45 into DictBoxDrop45 models and remembers each query result in
 * CacheManager. GetModel reads one row by BDId, and GetList reads the rows chosen by optional
 * WHERE and ORDER BY text. Both build a cache key from sqlPrefix, return the cached value when the
 * key exists, and otherwise query through SqliteGate, map the rows with GenerateModel, release the
 * query and cache the result.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 45级宝箱掉落表(Dict_Box_Drop_45)数据访问类
	/// </summary>
	public class DictBoxDrop45Dao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxDrop45";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxDrop45 GenerateModel(SQLiteQuery sql) {
			// All eight columns, including MinChargeOdd and MaxChargeOdd, are read with GetInteger
			// from the row the query is positioned on.
			return new DictBoxDrop45 () {
					bDId = sql.GetInteger ("BDId"),
					bDRId = sql.GetInteger ("BDRId"),
					classId = sql.GetInteger ("ClassId"),
					propId = sql.GetInteger ("PropId"),
					objId = sql.GetInteger ("ObjId"),
					num = sql.GetInteger ("Num"),
					minChargeOdd = sql.GetInteger ("MinChargeOdd"),
					maxChargeOdd = sql.GetInteger ("MaxChargeOdd")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxDrop45 GetModel(int aBDId) {
			// For aBDId 3 the key is "DictBoxDrop45_3".
			string tempKey = sqlPrefix + "_" + aBDId;
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxDrop45)cache;
				}
			}

			DictBoxDrop45 tempModel = null;

			string tempSql = "SELECT BDId,BDRId,ClassId,PropId,ObjId,Num,MinChargeOdd,MaxChargeOdd FROM Dict_Box_Drop_45 WHERE BDId=" + aBDId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			// If Step returns false, tempModel stays null, and that null is cached below.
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
		public static IList<DictBoxDrop45> GetList(string aWhereSql, string aOrderSql) {

			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBoxDrop45>)CacheManager.Get (tempKey);
			}

			string tempSql = "SELECT BDId,BDRId,ClassId,PropId,ObjId,Num,MinChargeOdd,MaxChargeOdd FROM Dict_Box_Drop_45";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxDrop45> tempList = new List<DictBoxDrop45>();
			// Each Step moves to the next row. When no row matches, the loop never runs and an
			// empty list is cached and returned.
			while(sql.Step()) {
				DictBoxDrop45 tempModel = GenerateModel(sql);
				tempList.Add(tempModel);
			}

			// Release comes after the loop has finished reading every row.
			sql.Release();
			sql = null;

			// 更新cache表
			CacheManager.Set(tempKey, tempList);

			return tempList;
		}
	}
}
