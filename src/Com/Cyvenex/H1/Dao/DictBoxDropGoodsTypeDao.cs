/*
 * Maps rows of Dict_Box_Drop_GoodsType to DictBoxDropGoodsType models, with CacheManager in front
 * of every query. GetModel fetches by BGTId, and GetList by optional WHERE and ORDER BY fragments.
 * Each call forms a key from sqlPrefix, returns what the cache holds for that key, or runs a
 * SELECT through SqliteGate, maps the rows with GenerateModel, releases the query and caches what
 * it built. Null results from GetModel and empty lists from GetList are cached the same way as
 * found data.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 宝箱掉落配置表(Dict_Box_Drop_GoodsType)数据访问类
	/// </summary>
	public class DictBoxDropGoodsTypeDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxDropGoodsType";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxDropGoodsType GenerateModel(SQLiteQuery sql) {
			// MinMolecule, MaxMolecule and Denominator are read as integers along with the id
			// columns, from the row that Step last moved to.
			return new DictBoxDropGoodsType () {
					bGTId = sql.GetInteger ("BGTId"),
					bTId = sql.GetInteger ("BTId"),
					classId = sql.GetInteger ("ClassId"),
					objId = sql.GetInteger ("ObjId"),
					minMolecule = sql.GetInteger ("MinMolecule"),
					maxMolecule = sql.GetInteger ("MaxMolecule"),
					denominator = sql.GetInteger ("Denominator")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxDropGoodsType GetModel(int aBGTId) {
			// For aBGTId 5 the key is "DictBoxDropGoodsType_5".
			string tempKey = sqlPrefix + "_" + aBGTId;
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxDropGoodsType)cache;
				}
			}

			DictBoxDropGoodsType tempModel = null;

			// The integer id is concatenated straight into the WHERE clause.
			string tempSql = "SELECT BGTId,BTId,ClassId,ObjId,MinMolecule,MaxMolecule,Denominator FROM Dict_Box_Drop_GoodsType WHERE BGTId=" + aBGTId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			if(sql.Step()) {
				tempModel = GenerateModel(sql);
			}
			// The query is released on both paths, whether or not a row was found.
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
		public static IList<DictBoxDropGoodsType> GetList(string aWhereSql, string aOrderSql) {

			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				// The cached value is cast straight to the list type, so the key must only ever
				// hold a list of this model.
				return (IList<DictBoxDropGoodsType>)CacheManager.Get (tempKey);
			}

			// For aWhereSql "BTId=1" and aOrderSql "ObjId", the final SQL ends "... FROM
			// Dict_Box_Drop_GoodsType WHERE BTId=1 ORDER BY ObjId".
			string tempSql = "SELECT BGTId,BTId,ClassId,ObjId,MinMolecule,MaxMolecule,Denominator FROM Dict_Box_Drop_GoodsType";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxDropGoodsType> tempList = new List<DictBoxDropGoodsType>();
			while(sql.Step()) {
				DictBoxDropGoodsType tempModel = GenerateModel(sql);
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
