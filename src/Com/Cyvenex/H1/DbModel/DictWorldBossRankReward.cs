/*
 * Reward record for ranks RankBegin through RankEnd within one WTId, giving class, property and
 * object ids and a ValNum.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictWorldBossRankReward
    {
        public int WRRId;
        public int WTId;
        public int RankBegin;
        public int RankEnd;
        public int ClassId;
        public int PropId;
        public int ObjId;
        public int ValNum;
    }
}
