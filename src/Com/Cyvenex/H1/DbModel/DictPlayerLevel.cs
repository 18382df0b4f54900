/*
 * Holds one player level row: LevNum, hero level cap, exp to level up, power values and
 * GoldFingerNum.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictPlayerLevel
    {
        public int Id;
        public int LevNum;
        public int HeroLevLimit;
        public int LevUpExp;
        public int Power;
        public int GoldFingerNum;
        public int AddPower;
        /// <summary>
        /// GoldNumbers wraps GoldFingerNum as int?, so it is never null.
        /// </summary>
        public int? GoldNumbers { get { return GoldFingerNum; } }
    }
}
