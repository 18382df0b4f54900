using System.Collections.Generic;

namespace Com.Cyvenex.H1.Dao
{
    public class DictGoldFingerOddsDao
    {

        private static readonly string CACHE_KEY = "DictGoldFingerOdds";

        /// <summary>
        /// 常规实体
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private static DbModel.DictGoldFingerOdds GenerateModel(SQLiteQuery sql)
        {
            // All four columns, GFOId, MinMolecule, MaxMolecule and Multiple, are read as integers
            // from the current row.
            return new DbModel.DictGoldFingerOdds
            {
                GFOId = sql.GetInteger("GFOId"),
                MinMolecule = sql.GetInteger("MinMolecule"),
                MaxMolecule = sql.GetInteger("MaxMolecule"),
                Multiple = sql.GetInteger("Multiple"),
            };
        }

        /// <summary>
        /// 根据实体キ获取一个实体,不存在返回null
        /// </summary>
        /// <param name="gFOId"></param>
        /// <returns></returns>
        public static DbModel.DictGoldFingerOdds GetModel(int gFOId)
        {
            string key = CACHE_KEY + "_" + gFOId;
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                object cache = CacheManager.Get(key);
                // A null under an existing key is a remembered miss: no row had this GFOId when it
                // was first requested.
                if(cache == null)
                {
                    return null;
                }
                else
                {
                    return (DbModel.DictGoldFingerOdds)cache;
                }
            }
            DbModel.DictGoldFingerOdds model = null;
            // With GFOId 9 the statement ends in "WHERE GFOId=9"; the int parameter keeps this
            // part a plain number.
            SQLiteQuery sql = SqliteGate.GetDao().Query("SELECT GFOId,MinMolecule,MaxMolecule,Multiple FROM Dict_Gold_Finger_Odds WHERE GFOId=" + gFOId);
            if (sql.Step())
            {
                model = GenerateModel(sql);
            }
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, model);
            return model;
        }

        /// <summary>
        /// 根据条件查找得到实体集合
        /// </summary>
        /// <param name="where">条件</param>
        /// <param name="orderBy">排序方式</param>
        public static IList<DbModel.DictGoldFingerOdds> GetList(string where, string orderBy)
        {
            string key = CACHE_KEY;
            if (!string.IsNullOrEmpty(where))
            {
                key += "_" + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // where "Multiple>1" with orderBy "MinMolecule" yields key
                // "DictGoldFingerOdds_Multiple>1_MinMolecule".
                key += "_" + orderBy;
            }
            //缓存获取
            if (CacheManager.IsExist(key))
            {
                return (IList<DbModel.DictGoldFingerOdds>)CacheManager.Get(key);
            }
            string cmd = "SELECT GFOId,MinMolecule,MaxMolecule,Multiple FROM Dict_Gold_Finger_Odds";
            if (!string.IsNullOrEmpty(where))
            {
                cmd += " WHERE " + where;
            }
            if (!string.IsNullOrEmpty(orderBy))
            {
                // orderBy follows " ORDER BY " as written, so it can name several columns or a
                // direction, such as "MinMolecule DESC".
                cmd += " ORDER BY " + orderBy;
            }
            SQLiteQuery sql = SqliteGate.GetDao().Query(cmd);
            IList<DbModel.DictGoldFingerOdds> modelList = new List<DbModel.DictGoldFingerOdds>();
            while (sql.Step())
            {
                DbModel.DictGoldFingerOdds model = GenerateModel(sql);
                modelList.Add(model);
            }
            // The handle is released only after the loop ends, since each GenerateModel call reads
            // from it.
            sql.Release();
            sql = null;
            //添加至缓存
            CacheManager.Set(key, modelList);
            return modelList;
        }
    }
}
