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
        public int? jqk;
        public int? jql;
        public string ࡘ;
        public long? ࡾ;
    }
}
