/*
 * Plain data holder for a reward: an Id, a ClassId, an ObjId and a ValNum.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class ActivityDefineTargetReward
    {
        public int Id;
        public int ClassId;
        public int ObjId;
        public int ValNum;
        /// <summary>
        /// These read-only aliases expose ObjId, ClassId and ValNum under other names.
        /// </summary>
        public int itemId { get { return ObjId; } }
        public int moneyType { get { return ClassId; } }
        public int moneyValue { get { return ValNum; } }
    }
}
