/*
 * Turns a recruitment count into a coin cost using DictSearchCost rows sorted by STimes.
 */
using System.Collections.Generic;


using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictSearchCostBlo
    {
        /// <summary>
        /// 根据当前招募次数获取所需消耗的货币数量
        /// </summary>
        /// <param name="curCount"></param>
        /// <returns></returns>
        public static int GetCostByCurCount(int curCount)
        {
            int result = -1;
            // Because of the STimes sort, a count with no match costs the CCoin of the last row,
            // the one with the highest STimes. For example, with STimes 1, 2, 3 costing 10, 20,
            // 30, count 2 gives 20 and count 7 gives 30. -1 marks "not found", and an empty table
            // throws on the index.
            List<DictSearchCost> dictSearchCostList = (List<DictSearchCost>)DictSearchCostDao.GetList(string.Empty, "STimes");
            foreach (var dictSearchCostModel in dictSearchCostList)
            {
                int records = dictSearchCostModel.STimes.GetValueOrDefault();
                // Rows with no STimes are skipped here even when curCount is 0, since
                // GetValueOrDefault would otherwise read them as 0.
                if (records == curCount && dictSearchCostModel.STimes.HasValue)
                {
                    result = dictSearchCostModel.CCoin.Value;
                }
            }

            if (result != -1)
            {
                dictSearchCostList = null;
                return result;
            }
            else
            {
                result = dictSearchCostList[dictSearchCostList.Count - 1].CCoin.Value;
                dictSearchCostList = null;
                return result;
            }
        }
    }
}
