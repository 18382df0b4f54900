/*
 * Record of PId, CopyNum and ResetTimes; CopyId returns CopyNum as int?.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstExpeditionPlayer
    {
        public long PId;
        public int CopyNum;
        public int ResetTimes;
        public int? CopyId { get { return CopyNum; } }
    }
}
