/*
 * Holds one enemy drop row tying GoodsId to HeroId, HSId and HQId, with an int Rate.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictEnemyDrop
    {
        public int EDId;
        public int GoodsId;
        public int HeroId;
        public int HSId;
        public int HQId;
        public int Rate;
    }
}
