/*
 * Holds one row giving HQId to HeroId for levels MinLev to MaxLev.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRandomQuality
    {
        public int RQId;
        public int HeroId;
        public int MinLev;
        public int MaxLev;
        public int HQId;
    }
}
