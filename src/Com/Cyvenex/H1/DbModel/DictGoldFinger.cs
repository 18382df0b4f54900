/*
 * Holds one row with UseNum, its CostRuby price and a double Odds.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictGoldFinger
    {
        public int GFId;
        public int UseNum;
        public int CostRuby;
        public double Odds;
    }
}
