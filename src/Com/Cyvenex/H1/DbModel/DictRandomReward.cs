/*
 * Holds one random reward row: Num of GoodsId of a Type, with a Weight.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRandomReward
    {
        public int Id;
        public int Type;
        public int GoodsId;
        public int Num;
        public int Weight;
    }
}
