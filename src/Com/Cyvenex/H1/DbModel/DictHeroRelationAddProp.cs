namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroRelationAddProp
    {
        public int HRAPId;
        public int HRId;
        public string ValType;
        public int PropId;
        public double ValNum;
        public string HRAPName;
        /// <summary>
        /// HRID wraps int HRId, so it never returns null.
        /// </summary>
        public int? HRID { get { return HRId; } }
    }
}
