/*
 * Reads VIP rules from the VIP auth, level and function-description tables. Most getters build a
 * filter from VLId, ClassId and PropId, take the first auth row found and return its ValNum, or a
 * fixed default when nothing matches. The "open level" getters leave out VLId, sort by VLId and
 * return the SortId of the lowest level that grants the feature. The filter text is concatenated,
 * so spacing differs between methods ("PropId = " versus "PropId=").
 */
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;
using System.Collections.Generic;
using UnityEngine;
namespace Com.Cyvenex.H1.Blo
{
    /// <summary>
    /// 逻辑层-VIP数据
    /// </summary>
    public class DictVIPDataBlo
    {
        public DictVIPDataBlo()
        {
        }

        /// <summary>
        /// 获取VIP关卡扫荡券
        /// </summary>
        public static int GetWipeOutJuanByVIPLevel(int VIPLevelNum)
        {
            // For VIP level 3 the filter becomes "VLId=3 and ClassId=2 and PropId = 33".
            int classId = 2;
            int PropId = 33; //关卡扫荡劵 
            string where = "VLId=" + VIPLevelNum.ToString() + " and ClassId=" + classId.ToString() + " and PropId = " + PropId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                // ValNum is read through .Value, so a matching row must have ValNum set; no
                // matching row gives 0.
                return vipList[0].ValNum.Value;
            }
            return 0;
        }

        /// <summary>
        /// 获取根据VIP级别获取VIP技能升级购买的额度
        /// </summary>
        public static int GetUpgradeSkillBuyChanceByVIPLevel(int VIPLevelNum)
        {
            // This one uses ClassId 0 rather than the enum-based class used further down, with the
            // same per-level filter shape.
            int classId = 0;
            int PropId = 61; //技能升级可购买次数
            string where = "VLId=" + VIPLevelNum.ToString() + " and ClassId=" + classId.ToString() + " and PropId = " + PropId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                return vipList[0].ValNum.Value;
            }
            return 0;
        }

        /// <summary>
        /// 获取购买技能点功能开放的等级
        /// </summary>
        /// <returns></returns>
        public static int GetBuySkillPointFunctionOpenLevel()
        {
            // Without a VLId term every VIP level granting PropId 62 matches; sorting by VLId puts
            // the lowest at index 0, and its SortId (not its VLId) is returned, or 0 when no level
            // grants it.
            int classId = 18;
            int PropId = 62; //可购买技能点开发
            string where = "ClassId=" + classId.ToString() + " and PropId=" + PropId.ToString();
            string order = "VLId";
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, order);
            if (vipList.Count > 0)
            {
                return vipList[0].SortId.Value;
            }
            return 0;
        }

        /// <summary>
        /// 获取根据VIP级别获取技能升级最大次数
        /// </summary>
        public static int GetUpgradeSkillMaxNumByVIPLevel(int VIPLevelNum)
        {
            // Same filter shape as the buy-chance lookup, with PropId 60.
            int classId = 0;
            int PropId = 60; //技能可升级次数
            string where = "VLId=" + VIPLevelNum.ToString() + " and ClassId=" + classId.ToString() + " and PropId = " + PropId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                return vipList[0].ValNum.Value;
            }
            return 0;
        }

        /// <summary>
        /// 根据VIP级别获取金手指的最大额度
        /// </summary>
        /// <param name="VIPLevelNum"></param>
        /// <returns></returns>
        public static int GetGoldFingleMaxCountByVIPLevel(int VIPLevelNum)
        {
            // The class and property ids come from PropClassEnum and PropVIPEnum instead of
            // literals, with spaces around each "=".
            int ClassId = (int)PropClassEnum.VIP;
            int PropId = (int)PropVIPEnum.GoldFingle;
            string where = "VLId = " + VIPLevelNum.ToString() + " and ClassId = " + ClassId.ToString() + " and PropId = " + PropId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                return vipList[0].ValNum.Value;
            }
            return 0;
        }

        /// <summary>
        /// 通过VIP级别获取体力可购买最大次数
        /// </summary>
        /// <param name="VIPLevelNum"></param>
        /// <returns></returns>
        public static int GetBuyPowerCountByVIPLevel(int VIPLevelNum)
        {
            // Same lookup as the gold-finger limit, using the Power enum value; 0 when no row
            // exists.
            int ClassId = (int)PropClassEnum.VIP;
            int PropId = (int)PropVIPEnum.Power;
            string where = "VLId = " + VIPLevelNum.ToString() + " and ClassId = " + ClassId.ToString() + " and PropId = " + PropId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                return vipList[0].ValNum.Value;
            }
            return 0;
        }

        /// <summary>
        /// 根据VIP级别获取VIP数据
        /// </summary>
        /// <returns></returns>
        public static int GetVIPLevelById(int VLId)
        {
            // VLId is the row key and VLNum the level number stored on it; the row must exist,
            // because the property is read without a null check.
            DictVIPLevel vipLevel = DictVIPLevelDao.GetModel(VLId);
            return vipLevel.VLNum;
        }

        /// <summary>
        /// 获取下一等级最大值
        /// </summary>
        public static int GetVIPLevelUpMaxById(int VLId)
        {
            // Reads the next row, VLId + 1, and returns its LevUpExp; for example, VLId 4 reads
            // row 5. At the last level no next row exists, so 0 is returned.
            DictVIPLevel vipLevel = DictVIPLevelDao.GetModel(VLId + 1);
            if (vipLevel != null)
            {
                return vipLevel.LevUpExp;
            }
            return 0;
        }

        /// <summary>
        /// 根据等级VLId获取VIP描述数据
        /// </summary>
        public static List<DictVIPFuncDesc> GetVIPDescById(int VLId)
        {
            string where = "VLId=" + VLId;
            string order = "ViewNum";
            // Rows are ordered by ViewNum, so the list comes back in that column's order.
            return (List<DictVIPFuncDesc>)(DictVIPFuncDescDao.GetList(where, order));
        }


        /// <summary>
        /// 获取VIP等级开放的技能升级功能
        /// </summary>
        /// <returns></returns>
        public static int GetAdvanceEnchantFunctionOpenVIPLevel()
        {
            // Same pattern as GetBuySkillPointFunctionOpenLevel, but for PropId 65: lowest
            // granting level first, its SortId returned, 0 if none.
            int classId = 18;
            int PropId = 65; //VIP等级开放的技能升级功能
            string where = "ClassId=" + classId.ToString() + " and PropId=" + PropId.ToString();
            string order = "VLId";
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, order);
            if (vipList.Count > 0)
            {
                return vipList[0].SortId.Value;
            }
            return 0;
        }


        /// <summary>
        /// 检查功能是否开放
        /// </summary>
        /// <param name="VIPLevelNum"></param>
        /// <param name="PropId"></param>
        /// <returns></returns>
        public static bool CheckFunctionOpenVIPLevel(int VIPLevelNum, int PropId)
        {
            // True when at least one ClassId 18 row exists for exactly this VIP level and PropId;
            // rows on other levels are not consulted. The ORDER BY does not affect the count.
            int classId = 18;
            string where = "VLId=" + VIPLevelNum + " and ClassId=" + classId + " and PropId=" + PropId;
            string order = "VLId";
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, order);
            return vipList.Count > 0;
        }

        /// <summary>
        /// General form of the per-feature getters: the caller supplies all three ids, and the
        /// result is 0 when no row matches.
        /// </summary>
        public static int GetVipCount(int VLId, int ClassId, int PropId)
        {
            string where = "VLId=" + VLId.ToString() + " and ClassId=" + ClassId.ToString() + " and PropId = " + PropId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                return vipList[0].ValNum.Value;
            }
            return 0;
        }


        /// <summary>
        /// 根据VIP等级获取原征总次数
        /// </summary>
        public static int GetYuanZhengTotalTimesByVIP(int VLId)
        {
            // Unlike the other getters, the fallback here is 1, so a level with no YuanZheng row
            // still reports one.
            string where = "ClassId=" + ((int)H1.PropClassEnum.VIP).ToString() + " and PropId=" + (int)H1.PropVIPEnum.YuanZheng + " and VLId=" + VLId.ToString();
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (vipList.Count > 0)
            {
                return vipList[0].ValNum.Value;
            }
            return 1;
        }

        /// <summary>
        /// 根据VIP等级获取矿物卡牌购买最大次数
        /// </summary>
        /// <param name="VLId"></param>
        /// <returns></returns>
        public static int GetMineralMaxCountByVip(int VLId)
        {
            // The filter has no ClassId term, so a row of any class with this PropId at this level
            // can match; with no match the result is 2.
            string where = "VLId=" + VLId.ToString() + " and PropId="+ (int)H1.PropVIPEnum.Mineral;
            List<DictVIPAuth> list = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (list.Count > 0)
            {
                return (int)list[0].ValNum.Value;
            }
            return 2;
        }

        /// <summary>
        /// 根据VIP等级获取膜拜次数
        /// </summary>
        /// <param name="VLId"></param>
        /// <returns></returns>
        public static int GetWorShipMaxTimes(int VLId)
        {
            // Also filters without ClassId; with no row the count defaults to 1.
            string where = "VLId=" + VLId.ToString() + " and PropId="+(int)H1.PropVIPEnum.WorShipTimes;
            List<DictVIPAuth> list = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, string.Empty);
            if (list.Count > 0)
            {
                return (int)list[0].ValNum.Value;
            }
            return 1;
        }

        /// <summary>
        /// 根据VIP等级获取膜拜购买功能是否开发
        /// </summary>
        /// <returns></returns>
        public static int GetRubyWorShipFunOpenVIPLevel()
        {
            // Lowest VLId granting WorShipSwitch within the VIP class; its SortId is returned, or
            // 0 when none exists.
            int classId = (int)PropClassEnum.VIP;
            int PropId = (int)H1.PropVIPEnum.WorShipSwitch;
            string where = "ClassId=" + classId.ToString() + " and PropId=" + PropId.ToString();
            string order = "VLId";
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, order);
            if (vipList.Count > 0)
            {
                return vipList[0].SortId.Value;
            }
            return 0;
        }

        /// <summary>
        /// 根据VIP等级获取《扫荡十次》按钮的开启
        /// </summary>
        /// <returns></returns>
        public static int GetSweepTenthFunOpenVIPLevel()
        {
            // Same lowest-level search for OneKeyTenth; 0 means no VIP level grants it.
            int classId = (int)PropClassEnum.VIP;
            int PropId = (int)H1.PropVIPEnum.OneKeyTenth;
            string where = "ClassId=" + classId.ToString() + " and PropId=" + PropId.ToString();
            string order = "VLId";
            List<DictVIPAuth> vipList = (List<DictVIPAuth>)DictVIPAuthDao.GetList(where, order);
            if (vipList.Count > 0)
            {
                return vipList[0].SortId.Value;
            }
            return 0;
        }

    }
}
