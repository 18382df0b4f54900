/*
 * Data holder for an arena reward: rank bounds, class, object and prop ids, with a double ValNum
 * and a text ValType.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictArenaReward
    {
        public int ARId;
        public int Type;
        public int Rank;
        public int RankMax;
        public int ClassId;
        public int ObjId;
        public int PropId;
        public double ValNum;
        public string ValType;
    }
}
