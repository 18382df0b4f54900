/*
 * Holds one shop row keyed by Sid: class, refresh cost type, item count, alive settings, seller,
 * open rate and influence rate. Some aliases read these fields, and Level, Refresh and BuyId are
 * plain fields starting at 0.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictShop
    {
        public int Sid;
        public int ShopClassId;
        public int ReCostType;
        public int ItemNum;
        public int AliveType;
        public int AliveNum;
        public int SellerId;
        public int OpenRate;
        public int InitInfluenceRate;
        /// <summary>
        /// Id and ࢬ return Sid; Type returns ShopClassId; DialogId returns SellerId.
        /// </summary>
        public int Id { get { return Sid; } }
        public int Type { get { return ShopClassId; } }
        public int DialogId { get { return SellerId; } }
        public int Level;
        /// <summary>
        /// CoinId returns ReCostType, so the shop's coin and refresh cost type are one value.
        /// </summary>
        public int CoinId { get { return ReCostType; } }
        public int Refresh;
        public int BuyId;
        public int ࢬ { get { return Sid; } }
    }
}
