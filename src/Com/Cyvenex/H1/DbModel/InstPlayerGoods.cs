/*
 * Record of a GoodsId and its Num; ࡥ returns GoodsId.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstPlayerGoods
    {
        public long Id;
        public int GoodsId;
        public int Num;
        public int ࡥ { get { return GoodsId; } }
    }
}
