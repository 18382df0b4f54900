/*
 * Returns a DictModuleCooling row's CastTimeMax, looking the row up twice. When GetModel returns
 * null, it writes a debug log and falls back to 50.
 */
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;
using UnityEngine;

namespace Com.Cyvenex.H1.Blo
{
    public class DictModuleCoolingBlo
    {
        /// <summary>
        /// 获取秒数
        /// </summary>
        /// <param name="coolingId"></param>
        /// <returns></returns>
        public static int GetCoolingCastById(int coolingId)
        {
            if (DictModuleCoolingDao.GetModel(coolingId) == null)
            { 
                Debug.Log(" 数据没有 !!");
                return 50; 
            }
            return DictModuleCoolingDao.GetModel(coolingId).CastTimeMax.Value;
            
        }
        
    }
}
