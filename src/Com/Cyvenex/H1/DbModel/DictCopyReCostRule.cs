/*
 * Holds one cost row with ReCostType and ReCostNum for the re-count ReCount.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyReCostRule
    {
        public int CRRId;
        public int ReCount;
        public int ReCostType;
        public int ReCostNum;
    }
}
