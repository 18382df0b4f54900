/*
 * Extra property record; its properties only re-expose fields, ExpeditionTimes and jql returning
 * Times, jqk returning PropId, ࡘ returning PropKey, and ࡾ widening the int Time to long?, so none
 * of the nullables is ever null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerExtendsProp
    {
        public long Id;
        public int PropId;
        public int Time;
        public int Times;
        public string PropKey;
        public int PropValue;
        public int? ExpeditionTimes { get { return Times; } }
        public int? jqk { get { return PropId; } }
        public int? jql { get { return Times; } }
        public string ࡘ { get { return PropKey; } }
        public long? ࡾ { get { return Time; } }
    }
}
