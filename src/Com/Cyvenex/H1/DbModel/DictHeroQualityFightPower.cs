namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroQualityFightPower
    {
        public int HQFId;
        public int HeroId;
        public int HQId;
        public double FightPower;
        public int HeroID { get { return HeroId; } }
        public int HeroQualityID { get { return HQId; } }
        /// <summary>
        /// Power wraps double FightPower and is never null.
        /// </summary>
        public double? Power { get { return FightPower; } }
    }
}
