/*
 * Shows a sign-in reward's tip and count; at state 1 the count is multiplied by vipMaxTimes minus
 * one, so itemCnt 2 with vipMaxTimes 3 shows x4.
 */
using UnityEngine;

namespace UI
{
    public class SignAskGet : MonoBehaviour
    {
        public SignItemTips itemTips;
        public UILabel txt_count;

        public void Init(UISign sign, int signState)
        {
            itemTips.Init(sign);
            txt_count.text = "x" + sign.itemCnt * (signState == 1 ? sign.vipMaxTimes - 1 : 1);
        }
    }
}
