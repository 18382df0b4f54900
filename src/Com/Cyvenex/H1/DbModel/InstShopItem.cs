/*
 * Shop slot record; ItemId, ItmeNum and IsBought return GoodsId, Num and BuyState, so IsBought is
 * an int, not a bool.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class InstShopItem
    {
        public long SIId;
        public int ShopId;
        public int GoodsId;
        public int Num;
        public int BuyState;
        public int SIGrid;
        public int ItemId { get { return GoodsId; } }
        public int ItmeNum { get { return Num; } }
        public int IsBought { get { return BuyState; } }
    }
}
