/*
 * Record pairing a WTId with its TypeDesc text.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictWorldBossType
    {
        public int WTId;
        public string TypeDesc;
    }
}
