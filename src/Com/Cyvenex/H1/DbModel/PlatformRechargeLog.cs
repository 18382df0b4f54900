/*
 * Record of an OrderId string and a RechargeNum under a long Id.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class PlatformRechargeLog
    {
        public long Id;
        public string OrderId;
        public int RechargeNum;
    }
}
