/*
 * Holds one shop item row: GoodsId of GoodsTypeId in shop Sid, with Weight, Price, PLevLimit and
 * CostType.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictShopItem
    {
        public int SIId;
        public int Sid;
        public int GoodsTypeId;
        public int GoodsId;
        public int Weight;
        public int Price;
        public int PLevLimit;
        public int CostType;
    }
}
