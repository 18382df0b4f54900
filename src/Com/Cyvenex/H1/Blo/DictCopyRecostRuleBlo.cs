using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictCopyRecostRuleBlo
    {
        /// <summary>
        /// Cost of the reCount-th reset of a copy; a count past the table costs as much as its last row.
        /// </summary>
        public static int GetRecostNumByRecount(int reCount)
        {
            List<DictCopyReCostRule> list = (List<DictCopyReCostRule>)DictCopyReCostRuleDao.GetList(string.Empty, "ReCount");
            int cost = 0;
            foreach (DictCopyReCostRule rule in list)
            {
                cost = rule.ReCostNum;
                if (rule.ReCount >= reCount)
                {
                    break;
                }
            }
            return cost;
        }
    }
}
