/*
 * Looks up Dict_Buff_Animation_Location rows and returns them as DictBuffAnimationLocation models,
 * caching every result in CacheManager. GetModel reads one row by BALId, and GetList reads rows
 * with optional WHERE and ORDER BY fragments. Both try the cache first under a sqlPrefix-based
 * key, then query SQLite through SqliteGate, map rows with GenerateModel, release the query and
 * store the result, even when it is null or empty.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 动态buff位置表(Dict_Buff_Animation_Location)数据访问类
	/// </summary>
	public class DictBuffAnimationLocationDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBuffAnimationLocation";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBuffAnimationLocation GenerateModel(SQLiteQuery sql) {
			// The BALName column goes into the balName field and StaticName into staticName, both
			// read as strings.
			return new DictBuffAnimationLocation () {
					bALId = sql.GetInteger ("BALId"),
					balName = sql.GetString ("BALName"),
					staticName = sql.GetString ("StaticName")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBuffAnimationLocation GetModel(int aBALId) {
			// For aBALId 4 the key is "DictBuffAnimationLocation_4".
			string tempKey = sqlPrefix + "_" + aBALId;
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				// A stored null stands for a row already found to be missing.
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBuffAnimationLocation)cache;
				}
			}

			DictBuffAnimationLocation tempModel = null;

			string tempSql = "SELECT BALId,BALName,StaticName FROM Dict_Buff_Animation_Location WHERE BALId=" + aBALId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			// Step positions the query on the first result row; only that row is mapped.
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
		public static IList<DictBuffAnimationLocation> GetList(string aWhereSql, string aOrderSql) {

			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				// A cache hit skips the query entirely and returns what was stored for this key.
				return (IList<DictBuffAnimationLocation>)CacheManager.Get (tempKey);
			}

			// aWhereSql and aOrderSql are appended after this base SELECT, each only when it is
			// not null or empty.
			string tempSql = "SELECT BALId,BALName,StaticName FROM Dict_Buff_Animation_Location";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBuffAnimationLocation> tempList = new List<DictBuffAnimationLocation>();
			// The loop ends when Step returns false, so a query with no rows yields an empty list
			// that is still cached.
			while(sql.Step()) {
				DictBuffAnimationLocation tempModel = GenerateModel(sql);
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
