/*
 * Per-copy record of BestStar and Times; ࠨ returns CId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerCopy
    {
        public long Id;
        public int CId;
        public int BestStar;
        public int Times;
        public int ࠨ { get { return CId; } }
    }
}
