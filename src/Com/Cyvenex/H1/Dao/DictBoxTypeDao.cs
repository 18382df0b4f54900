/*
 * Reads the Dict_Box_Type table into DictBoxType models and caches every answer in CacheManager.
 * GetModel finds one row by BTId, and GetList returns rows filtered and ordered by caller-given
 * SQL fragments. Each call derives a key from sqlPrefix, returns the cached value if the key
 * exists, and otherwise runs a SELECT through SqliteGate, converts the rows with GenerateModel,
 * releases the query and caches the result. Because a null or empty result is cached as well, a
 * repeated miss never reaches the database.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
namespace Com.Cyvenex.H1.Dao {
	/// <summary>
	/// 宝箱类型表(Dict_Box_Type)数据访问类
	/// </summary>
	public class DictBoxTypeDao{
		#region private
		/// <summary>
		/// 对应的ＳＱＬ语句前缀
		/// </summary>
		private static readonly string sqlPrefix = "DictBoxType";
		/// <summary>
		/// 产生具体的模型
		/// </summary>
		private static DictBoxType GenerateModel(SQLiteQuery sql) {
			// BoxName and TenDesc are read as strings, and the other eleven columns, including the
			// four denominators, as integers.
			return new DictBoxType () {
					bTId = sql.GetInteger ("BTId"),
					boxClassId = sql.GetInteger ("BoxClassId"),
					boxName = sql.GetString ("BoxName"),
					coolingTime = sql.GetInteger ("CoolingTime"),
					freeTimes = sql.GetInteger ("FreeTimes"),
					buyDiscount = sql.GetInteger ("BuyDiscount"),
					tenDesc = sql.GetString ("TenDesc"),
					showVLId = sql.GetInteger ("ShowVLId"),
					openVLId = sql.GetInteger ("OpenVLId"),
					denominator = sql.GetInteger ("Denominator"),
					tenDenominator = sql.GetInteger ("TenDenominator"),
					dayOddsDenominator = sql.GetInteger ("DayOddsDenominator"),
					weekOddsDenominator = sql.GetInteger ("WeekOddsDenominator")
			};
		}
		#endregion

		/// <summary>
		/// 根据主键来查询数据库
		/// </summary>
		public static DictBoxType GetModel(int aBTId) {
			// For aBTId 2 the key is "DictBoxType_2".
			string tempKey = sqlPrefix + "_" + aBTId;
			// IsExist comes before Get so that a cached null, meaning the row is absent, can be
			// told apart from a key that was never stored.
			if (CacheManager.IsExist (tempKey)) { // 先查询
				object cache = CacheManager.Get (tempKey);
				if (cache == null) { // 表示数据库中已查询过（不存在）
					return null;
				} else { // 找到数据
					return (DictBoxType)cache;
				}
			}

			DictBoxType tempModel = null;

			// The id is appended as text, e.g. "... WHERE BTId=2".
			string tempSql = "SELECT BTId,BoxClassId,BoxName,CoolingTime,FreeTimes,BuyDiscount,TenDesc,ShowVLId,OpenVLId,Denominator,TenDenominator,DayOddsDenominator,WeekOddsDenominator FROM Dict_Box_Type WHERE BTId=" + aBTId;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			if(sql.Step()) {
				tempModel = GenerateModel(sql);
			}
			// The query is released before caching, whether or not Step found a row.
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
		public static IList<DictBoxType> GetList(string aWhereSql, string aOrderSql) {

			// The key repeats the raw fragment text, so the same filter written with different
			// spacing or case is cached and queried separately.
			string tempKey = sqlPrefix;
			if (!string.IsNullOrEmpty (aWhereSql))
				tempKey = tempKey + "_" + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempKey = tempKey + "_" + aOrderSql;

			if (CacheManager.IsExist (tempKey)) { // 先查询
				return (IList<DictBoxType>)CacheManager.Get (tempKey);
			}

			string tempSql = "SELECT BTId,BoxClassId,BoxName,CoolingTime,FreeTimes,BuyDiscount,TenDesc,ShowVLId,OpenVLId,Denominator,TenDenominator,DayOddsDenominator,WeekOddsDenominator FROM Dict_Box_Type";
			if (!string.IsNullOrEmpty (aWhereSql))
				tempSql = tempSql + " WHERE " + aWhereSql;
			if (!string.IsNullOrEmpty (aOrderSql))
				tempSql = tempSql + " ORDER BY " + aOrderSql;

			SQLiteQuery sql = SqliteGate.GetDao().Query(tempSql);
			IList<DictBoxType> tempList = new List<DictBoxType>();
			// Every row the query yields becomes one DictBoxType in the list, in returned order.
			while(sql.Step()) {
				DictBoxType tempModel = GenerateModel(sql);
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
