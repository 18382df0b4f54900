/*
 * Holds one refresh cost row of shop SId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictShopReCostRule
    {
        public int SRRId;
        public int SId;
        public int ReCount;
        public int ReCoustNum;
        /// <summary>
        /// NeedCoin returns ReCoustNum and RCount returns ReCount.
        /// </summary>
        public int NeedCoin { get { return ReCoustNum; } }
        public int RCount { get { return ReCount; } }
    }
}
