/*
 * Holds one random star row for LevNum. It has one count field for each star from 1 to 5, Star1Num
 * to Star5Num.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRandomStar
    {
        public int RSId;
        public int LevNum;
        public int Star1Num;
        public int Star2Num;
        public int Star3Num;
        public int Star4Num;
        public int Star5Num;
    }
}
