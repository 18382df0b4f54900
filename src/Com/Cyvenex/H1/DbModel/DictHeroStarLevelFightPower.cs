/*
 * Holds the int FightPower for star StarId at level LevelId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroStarLevelFightPower
    {
        public int HSLFId;
        public int StarId;
        public int LevelId;
        public int FightPower;
        public int StarLevelID { get { return StarId; } }
        public int Lv { get { return LevelId; } }
        /// <summary>
        /// Power wraps FightPower as int?, so it is never null; StarLevelID and Lv return StarId
        /// and LevelId.
        /// </summary>
        public int? Power { get { return FightPower; } }
    }
}
