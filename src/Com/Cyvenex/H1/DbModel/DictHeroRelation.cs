namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroRelation
    {
        public int Id;
        public int HRTId;
        public int HeroId;
        public int AddFightPower;
        public double FightPowerValNum;
        public string HRName;
        /// <summary>
        /// HRTID wraps HRTId, whose name differs only by case, and is never null.
        /// </summary>
        public int? HRTID { get { return HRTId; } }
    }
}
