/*
 * Fetches Dict_Box_Odds rows from SQLite as DictBoxOdds models, with CacheManager holding every
 * result. GetModel selects one row by BOId, and GetList selects rows by optional WHERE and ORDER
 * BY fragments. Both check the cache under a sqlPrefix-based key first; on a miss they query
 * through SqliteGate, map each row with GenerateModel, release the query and store the result. A
 * lookup that finds nothing is cached too, as null or as an empty list, so the database is asked
 * only once per key.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 宝箱掉落概率表(Dict_Box_Odds)数据访问类
	/// </summary>
	public class DictBoxOddsDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxOdds";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxOdds GenerateModel(SQLiteQuery sql) {
			// Fourteen columns are read: ValNum as a double, ValType as a string, and MaxValNum,
			// Year, Month, Day, Week and the molecule bounds as integers.
			return new DictBoxOdds () {
					bOId = sql.GetInteger ("BOId"),
					bTId = sql.GetInteger ("BTId"),
					classId = sql.GetInteger ("ClassId"),
					objId = sql.GetInteger ("ObjId"),
					propId = sql.GetInteger ("PropId"),
					valNum = sql.GetDouble ("ValNum"),
					maxValNum = sql.GetInteger ("MaxValNum"),
					valType = sql.GetString ("ValType"),
					year = sql.GetInteger ("Year"),
					month = sql.GetInteger ("Month"),
					day = sql.GetInteger ("Day"),
					week = sql.GetInteger ("Week"),
					minMolecule = sql.GetInteger ("MinMolecule"),
					maxMolecule = sql.GetInteger ("MaxMolecule")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxOdds GetModel(int aBOId) {
			// For aBOId 15 the key is "DictBoxOdds_15".
			string tempKey = sqlPrefix + "_" + aBOId;
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxOdds)cache;
				}
			}

			DictBoxOdds tempModel = null;

			// The column order here only needs to contain every name GenerateModel reads, because
			// values are fetched by name, not position.
			string tempSql = "SELECT BOId,BTId,ClassId,ObjId,PropId,ValNum,MaxValNum,ValType,Year,Month,Day,Week,MinMolecule,MaxMolecule FROM Dict_Box_Odds WHERE BOId=" + aBOId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			// If no row matches, tempModel stays null.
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
		public static IList<DictBoxOdds> GetList(string aWhereSql, string aOrderSql) {

			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			// Any existing key returns at once, including one that an earlier call filled with an
			// empty list.
			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBoxOdds>)CacheManager.Get (tempKey);
			}

			string tempSql = "SELECT BOId,BTId,ClassId,ObjId,PropId,ValNum,MaxValNum,ValType,Year,Month,Day,Week,MinMolecule,MaxMolecule FROM Dict_Box_Odds";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			// A fresh list is built on every miss and then handed to the cache.
			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxOdds> tempList = new List<DictBoxOdds>();
			while(sql.Step()) {
				DictBoxOdds tempModel = GenerateModel(sql);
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
