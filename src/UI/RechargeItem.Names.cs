/*
 * Alias names: _info reads RechargeType, and _useCount reads and writes ReCharge.
 */
namespace UI
{
    public partial class RechargeItem
    {
        public Com.Cyvenex.H1.DbModel.DictRechargeType _info { get { return RechargeType; } }
        public int _useCount { get { return ReCharge; } set { ReCharge = value; } }
    }
}
