namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroRelationType
    {
        public int Id;
        public string RelationName;
        public int HeroId;
        public string DescStr;
        /// <summary>
        /// HRTID returns Id and MainDesc returns DescStr; ReachDesc is a separate writable field.
        /// </summary>
        public int HRTID { get { return Id; } }
        public string MainDesc { get { return DescStr; } }
        public string ReachDesc;
        public int? SummaryID { get { return HeroId; } }
    }
}
