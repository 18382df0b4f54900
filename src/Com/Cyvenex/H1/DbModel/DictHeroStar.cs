/*
 * Holds the STR, AGI and INT growth of HeroId at star StarId. Each growth value has two read-only
 * aliases, and each alias returns its field on every read.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroStar
    {
        public int HSId;
        public int StarId;
        public int HeroId;
        public double GrowUpSTR;
        public double GrowUpAGI;
        public double GrowUpINT;
        /// <summary>
        /// HeroID returns HeroId and StarLevelID returns StarId.
        /// </summary>
        public int HeroID { get { return HeroId; } }
        public int StarLevelID { get { return StarId; } }
        /// <summary>
        /// StrengthGrowth and STRGrowth both return GrowUpSTR, the Agility pair returns GrowUpAGI
        /// and the Intelligence pair returns GrowUpINT; changing a field changes both of its names.
        /// </summary>
        public double StrengthGrowth { get { return GrowUpSTR; } }
        public double AgilityGrowth { get { return GrowUpAGI; } }
        public double IntelligenceGrowth { get { return GrowUpINT; } }
        public double STRGrowth { get { return GrowUpSTR; } }
        public double AGIGrowth { get { return GrowUpAGI; } }
        public double INTGrowth { get { return GrowUpINT; } }
    }
}
