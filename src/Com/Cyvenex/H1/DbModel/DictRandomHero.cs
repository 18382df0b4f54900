/*
 * Holds one random hero row: HeroId at BattlePos with Star.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRandomHero
    {
        public int RHId;
        public int BattlePos;
        public int Star;
        public int HeroId;
    }
}
