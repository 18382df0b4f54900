/*
 * Thin wrappers over DictVIPLevelDao that fetch one VIP level row by key, all rows, or just the
 * VLNum of one row.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;
using UnityEngine;

namespace Com.Cyvenex.H1.Blo
{
    public class DictVipLevelBlo
    {
        public DictVipLevelBlo()
        {
        }

        /// <summary>
        /// 根据Id获取VIp对象
        /// </summary>
        /// <param name="vipLevelId"></param>
        /// <returns></returns>
        public static DictVIPLevel GetVipById(int vipLevelId)
        {
            return DictVIPLevelDao.GetModel(vipLevelId);
        }

        /// <summary>
        /// 获取所有的VIP对象数据
        /// </summary>
        /// <returns></returns>
        public static List<DictVIPLevel> GetAllVip()
        {
            return (List<DictVIPLevel>)DictVIPLevelDao.GetList(string.Empty, string.Empty);  
        }

        /// <summary>
        /// 根据表中的Id获取Vip表中的VLId
        /// </summary>
        /// <param name="vipLevelId"></param>
        /// <returns></returns>
        public static int GetVepLevelById(int vipLevelId)
        {
            // Unlike DictVIPDataBlo.GetVIPLevelById, a missing row here gives 0 instead of an
            // exception, so an id past the last level is tolerated.
            DictVIPLevel vip = GetVipById(vipLevelId);
            if (vip != null)
            {
                return vip.VLNum;
            }
            return 0;
        }
    }
}
