/*
 * Holds one copy level row, keyed by CLId and ordered within copy CId by OrderId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictCopyLev
    {
        public int CLId;
        public int CId;
        public int BattleTime;
        public int OrderId;
        public string Background;
        /// <summary>
        /// copyLevelId and backgroundName return CLId and Background on every read, with no copy
        /// kept.
        /// </summary>
        public int copyLevelId { get { return CLId; } }
        public string backgroundName { get { return Background; } }
        /// <summary>
        /// backgroundOffset widens the int BattleTime to float; for example, 30 reads as 30f.
        /// </summary>
        public float backgroundOffset { get { return BattleTime; } }
    }
}
