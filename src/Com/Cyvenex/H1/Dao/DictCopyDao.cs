/*
 * Loads Dict_Copy rows as DictCopy objects and keeps each result in CacheManager. GetModel reads
 * one CId, and GetList reads the rows picked by optional where and order text. On a miss, both
 * select the same column list, map rows with GenerateModel, release the reader and cache the model
 * or list, so later identical requests return the cached value without SQL.
 */
using System.Collections.Generic;
using System.Text;
using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Dao
{
    public class DictCopyDao
    {
        #region 缓存

        /// <summary>
        /// Every cache key here starts with "DictCopy".
        /// </summary>
        private static readonly string cacheAlias = "DictCopy";

        #endregion

        #region GenerateModel

        /// <summary>
        /// The integer columns are read with GetInteger, while PosX, PosY, AttackerChangeNum and
        /// DefenderChangeNum are read with GetDouble. Names and types must match the SELECT lists
        /// below.
        /// </summary>
        private static DictCopy GenerateModel(SQLiteQuery reader)
        {
            DictCopy model = new DictCopy();
            model.Id = reader.GetInteger("CId");
            // The model's property names differ from some column names: CopyName goes to Name and
            // CopyDesc goes to Desc.
            model.Name = reader.GetString("CopyName");
            model.BCId = reader.GetInteger("BCId");
            model.CostPower = reader.GetInteger("CostPower");
            model.AddPExp = reader.GetInteger("AddPExp");
            model.AddHexp = reader.GetInteger("AddHexp");
            model.Desc = reader.GetString("CopyDesc");
            model.BattleLimit = reader.GetInteger("BattleLimit");
            model.OrderId = reader.GetInteger("OrderId");
            model.DropMoney = reader.GetInteger("DropMoney");
            model.PosX = reader.GetDouble("PosX");
            model.PosY = reader.GetDouble("PosY");
            model.IconName = reader.GetString("IconName");
            model.AttackerChangeNum = reader.GetDouble("AttackerChangeNum");
            model.DefenderChangeNum = reader.GetDouble("DefenderChangeNum");
            return model;
        }

        #endregion

        #region GetModel

        public static DictCopy GetModel(int cId)
        {
            // cId 101 gives "DictCopy_101".
            string cacheKey = cacheAlias + "_" + cId;
            if (CacheManager.IsExist(cacheKey))
            {
                object obj = CacheManager.Get(cacheKey);
                // A null stored under the key means the CId had no row earlier, and null is
                // returned straight away.
                if (obj != null)
                {
                    return (DictCopy)obj;
                }
                return null;
            }
            else
            {
                DictCopy model = null;
                // This column list is repeated in GetList. Adding a column means editing both
                // queries and GenerateModel.
                SQLiteQuery reader = SqliteGate.GetDao().Query("SELECT CId,CopyName,BCId,CostPower,AddPExp,AddHexp,CopyDesc,BattleLimit,OrderId,DropMoney,PosX,PosY,IconName,AttackerChangeNum,DefenderChangeNum FROM Dict_Copy WHERE CId=" + cId);
                if (reader.Step())
                {
                    model = GenerateModel(reader);
                }

                reader.Release(); reader = null;
                // Whatever was found, a model or null, is cached before it is returned.
                CacheManager.Set(cacheKey, model);
                return model;
            }
        }


        #endregion

        #region GetList

        /// <summary>
        /// 获取实体列表
        /// </summary>
        /// <param name="where">后面会以and为连接条件, 例如a=1 and b=2</param>
        /// <param name="order">后面会以,为连接条件, 例如a,b</param>
        public static IList<DictCopy> GetList(string where, string order)
        {
            // Where "BCId=2" with order "OrderId" gives the key "DictCopy_BCId=2_OrderId". Two
            // calls share an entry only when both strings match exactly.
            string cacheKey = cacheAlias;
            if (!string.IsNullOrEmpty(where)) cacheKey += "_" + where;
            if (!string.IsNullOrEmpty(order)) cacheKey += "_" + order;

            if (CacheManager.IsExist(cacheKey))
            {
                return (IList<DictCopy>)CacheManager.Get(cacheKey);
            }
            else
            {
                string sql = "SELECT CId,CopyName,BCId,CostPower,AddPExp,AddHexp,CopyDesc,BattleLimit,OrderId,DropMoney,PosX,PosY,IconName,AttackerChangeNum,DefenderChangeNum FROM Dict_Copy";
                // With both arguments null or empty, the query returns every Dict_Copy row in
                // table order.
                if (!string.IsNullOrEmpty(where)) sql += " WHERE " + where;
                if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
                SQLiteQuery reader = SqliteGate.GetDao().Query(sql);

                IList<DictCopy> list = new List<DictCopy>();
                while (reader.Step())
                {
                    DictCopy model = GenerateModel(reader);
                    list.Add(model);
                }

                // If no row matches, an empty list is cached and returned.
                reader.Release(); reader = null;
                CacheManager.Set(cacheKey, list);
                return list;
            }
        }


        #endregion
    }
}
