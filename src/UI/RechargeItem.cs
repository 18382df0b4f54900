/*
 * Wraps one recharge-list entry, converting its proto recharge item into the dictionary model and
 * keeping how many times it can be claimed.
 */
using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;

namespace UI
{
    public partial class RechargeItem
    {
        /// <summary>
        /// 充值类型
        /// </summary>
        public Com.Cyvenex.H1.DbModel.DictRechargeType RechargeType;

        /// <summary>
        /// 该充值可以领取的次数
        /// </summary>
        public int ReCharge;

        public RechargeItem(ReChargeList tRe)
        {
            // Conversion happens once here, so RechargeType is a model object rather than the
            // proto.
            RechargeType = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toDictRechargeType(tRe.rechargeItem);
            ReCharge = tRe.times;
        }
    }
}
