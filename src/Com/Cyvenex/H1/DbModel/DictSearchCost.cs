/*
 * Holds one search cost row: CostNum of CostClassId and CostPropId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictSearchCost
    {
        public int SCId;
        /// <summary>
        /// STimes is nullable and starts as null; CCoin wraps CostNum, so it is never null.
        /// </summary>
        public int? STimes;
        public int CostClassId;
        public int CostPropId;
        public int CostNum;
        public int? CCoin { get { return CostNum; } }
    }
}
