/*
 * Works out the coin cost of a shop refresh from that shop's DictShopReCostRule rows.
 */
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Blo
{
    public class DictShopReCostRuleBlo
    {
        /// <summary>
        /// 根据商店ID和当前刷新次数获取当前刷新所需消耗的货币数量
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="reCount"></param>
        /// <returns></returns>
        public static int GetReCostNumBySidAndReCount(int shopId, int reCount)
        {
            string strWhere = "SId = " + shopId;
            List<Com.Cyvenex.H1.DbModel.DictShopReCostRule> dictShopReCostRuleList = (List<Com.Cyvenex.H1.DbModel.DictShopReCostRule>)Com.Cyvenex.H1.Dao.DictShopReCostRuleDao.GetList(strWhere, string.Empty);
            int maxReCount = 0;
            // Returns the NeedCoin of the first rule whose RCount equals reCount. Otherwise it
            // returns the largest NeedCoin seen, held in maxReCount. For example, rules costing
            // 10, 20, 50 for counts 1–3 give 20 for count 2 and 50 for count 9, and a shop with no
            // rules gives 0.
            foreach (Com.Cyvenex.H1.DbModel.DictShopReCostRule dictShopReCostRule in dictShopReCostRuleList)
            {
                if (dictShopReCostRule.RCount == reCount)
                {
                    return dictShopReCostRule.NeedCoin;
                }
                else
                {
                    if (dictShopReCostRule.NeedCoin > maxReCount)
                    {
                        maxReCount = dictShopReCostRule.NeedCoin;
                    }
                }
            }
            return maxReCount;
        }
    }
}
