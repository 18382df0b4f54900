/*
 * Holds one row linking recharge type RTId on PlatformId to an SDKGoodsId string.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRechargePlatformGoods
    {
        public int RPGId;
        public int RTId;
        public int PlatformId;
        public string SDKGoodsId;
    }
}
