/*
 * Reads star-level rows from Dict_Star into DictStar objects and caches them in CacheManager.
 * GetModel fetches one row by StarId, and GetList fetches a filtered, ordered set. Both check the
 * cache first and query SQLite through SqliteGate only on a miss. They then map rows with
 * GenerateModel, release the query and store the result, null and empty lists included.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    /// <summary>
    /// 表格操作：星级配置表
    /// </summary>
    public class DictStarDao
    {
        private static readonly string CACHE_KEY = "DictStar";

        /// <summary>
        /// All five columns are read as integers by name from the current row.
        /// </summary>
        private static DictStar GenerateModel(SQLiteQuery sp)
        {
            DictStar model = new DictStar();
            model.StarId = sp.GetInteger("StarId");
            model.StarLevel = sp.GetInteger("StarLevel");
            model.StarExp = sp.GetInteger("StarExp");
            model.CostGold = sp.GetInteger("CostGold");
            model.ReturnSPNum = sp.GetInteger("ReturnSPNum");
            return model;
        }

        /// <summary>
        /// 获得数据：星级配置
		/// </summary>
		/// <param name="StarId">StarId</param>
		public static DictStar GetModel(int StarId)
        {
            // StarId 10 gives the key "DictStar_10".
            string cacheKey = CACHE_KEY + "_" + StarId;
            if (CacheManager.IsExist(cacheKey))
            {
                object ojb = CacheManager.Get(cacheKey);
                // A cached null means that StarId had no row when it was first queried.
                if (ojb == null) return null;
                else return (DictStar)ojb;
            }

            DictStar model = null;

            // Selects the five columns that GenerateModel reads.
            SQLiteQuery sp = SqliteGate.GetDao().Query("SELECT StarId,StarLevel,StarExp,CostGold,ReturnSPNum FROM Dict_Star WHERE StarId=" + StarId);
            if (sp.Step())
                model = GenerateModel(sp);
            sp.Release();
            sp = null;

            // Stored even when null, so absent ids are not queried again.
            CacheManager.Set(cacheKey, model);
            return model;

        } //End Function GetModel   
        
        /// <summary>
        /// 获得数据列表：星级配置
        /// </summary>
        /// <param name="strWhere">WHERE过滤条件</param>
        /// <param name="strOrder">排序条件</param>
        public static IList<DictStar> GetList(string strWhere, string strOrder)
        {
            string cacheKey = CACHE_KEY;
            if (!string.IsNullOrEmpty(strWhere)) cacheKey += "_" + strWhere;
            if (!string.IsNullOrEmpty(strOrder)) cacheKey += "_" + strOrder;
            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictStar>)CacheManager.Get(cacheKey);
            }

            string sqlwhere = "SELECT StarId,StarLevel,StarExp,CostGold,ReturnSPNum FROM Dict_Star";
            if (!string.IsNullOrEmpty(strWhere)) sqlwhere += " WHERE " + strWhere;
            // A strOrder such as "StarLevel" is appended after " ORDER BY "; with no filter set,
            // the key is "DictStar_StarLevel".
            if (!string.IsNullOrEmpty(strOrder)) sqlwhere += " ORDER BY " + strOrder;
            SQLiteQuery sp = SqliteGate.GetDao().Query(sqlwhere);

            IList<DictStar> list = new List<DictStar>();
            while (sp.Step())
            {
                DictStar model = GenerateModel(sp);
                list.Add(model);
            }
            sp.Release();
            sp = null;

            // Empty results are cached like any other list.
            CacheManager.Set(cacheKey, list);
            return list;

        } //End Function GetList 


    } //End Class define

}
