/*
 * Holds one recharge type: RubyNum for CostMoney, with GiveRuby and RTType strings and channel and
 * platform ids.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictRechargeType
    {
        public int RTId;
        public string Name;
        public int RubyNum;
        public double CostMoney;
        public string GiveRuby;
        public string RTType;
        public int ChannelId;
        public int PlatformId;
        /// <summary>
        /// ChargeId returns RTId and ChargeFrame returns the RTType string.
        /// </summary>
        public int ChargeId { get { return RTId; } }
        public string ChargeFrame { get { return RTType; } }
    }
}
