/*
 * Holds one row giving LevNum for ranks MinRank to MaxRank.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRandomPVP
    {
        public int Id;
        public int MinRank;
        public int MaxRank;
        public int LevNum;
    }
}
