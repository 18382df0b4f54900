/*
 * Opening window record giving a BeginMinute and an EndMinute for one WTId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictWorldBossOpenTime
    {
        public int WOId;
        public int BeginMinute;
        public int EndMinute;
        public int WTId;
    }
}
