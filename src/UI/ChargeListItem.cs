/*
 * Init copies the recharge row's id and shows its name, price, ruby amount and use count.
 */
using Com.Cyvenex.H1.DbModel;
using UnityEngine;

namespace UI
{
    public class ChargeListItem : MonoBehaviour
    {
        public UILabel nameLabel;
        public UILabel priceLabel;
        public UILabel rubyLabel;
        public UILabel countLabel;
        public int ChargeId;
        /// <summary>
        /// Init leaves vip untouched.
        /// </summary>
        public int vip;
        public int ListIndex;

        public void Init(DictRechargeType info, int useCount, int listIndex)
        {
            ChargeId = info.ChargeId;
            ListIndex = listIndex;
            nameLabel.text = info.Name;
            priceLabel.text = info.CostMoney.ToString();
            rubyLabel.text = info.RubyNum.ToString();
            countLabel.text = useCount.ToString();
        }
    }
}
