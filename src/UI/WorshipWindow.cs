/*
 * Window for collecting worship rewards. Show activates it and asks the server for worship info;
 * the reply is stored through SetWorShipTimeInfo before Refresh redraws the remaining time and the
 * accumulated count from StaticData.cho. The reward button sends a request only when cqb is above
 * zero. Closing hides the window and refreshes GroupPage when the current page has one.
 */
namespace UI
{
    using Com.Cyvenex.H1.Communication;
    using NetWork.Layer;
    using UnityEngine;

    public class WorshipWindow : MonoBehaviour
    {
        //---------------------------------------------------------------//
        /* 膜拜窗口标题 */
        public GameObject titleLabel;
        /* 剩余时间*/
        public GameObject remainTimeTitle;
        /* 剩余倒计时 */
        public GameObject remainTimeLabel;
        /* 领取标题 */
        public GameObject receiveTitle;
        /* 累计膜拜次数 */
        public GameObject worshipCountLabel;
        /* 礼物标题 */
        public GameObject giftTitle;
        /* 领取按钮标题 */
        public GameObject receiveButtonLabel;
        public GameObject rewardTip;
        public GameObject rewardWindow;

        //---------------------------------------------------------------//
        void Start()
        {
            this.titleLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x107a);
            this.remainTimeTitle.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x1086);
            this.receiveTitle.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x1087);
            this.receiveButtonLabel.GetComponent<UILabel>().ipn = LanguageTools.GetText(0x1088);
        }

        void Update()
        {

        }

        public void Show()
        {
            base.gameObject.SetActive(true);
            // Refresh is not called here, so the time and count labels keep their earlier values
            // until the reply arrives.
            UnionData.AskWorshipInfo(new HttpHandler(this.AskWorshipInfoCallBack));
        }

        void AskWorshipInfoCallBack(Packet packet, bool success)
        {
            if (success)
            {
                SCGetWorshipInfo info = (SCGetWorshipInfo) packet.csb;
                StaticData.cho.SetWorShipTimeInfo(info);
                this.Refresh();
            }
        }

        public void Refresh()
        {
            // Localized format 0x1089 takes cpz and ࡷ as its two arguments.
            this.remainTimeLabel.GetComponent<UILabel>().ipn = string.Format(LanguageTools.GetText(0x1089), StaticData.cho.cpz, StaticData.cho.ࡷ);
            this.worshipCountLabel.GetComponent<UILabel>().ipn = StaticData.cho.cqb.ToString();
            // rewardTip shows only when cqb is positive.
            if (StaticData.cho.cqb > 0)
            {
                this.rewardTip.SetActive(true);
            }
            else
            {
                this.rewardTip.SetActive(false);
            }
        }

        public void OnGetRewardButtonClick()
        {
            if (StaticData.cho.cqb > 0)
            {
                UnionData.AskWorshipReward(new HttpHandler(this.AskWorShipRewardCallBack));
            }
            else
            {
                // With nothing accumulated, no request is sent and only popup text 0x10a4 appears.
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(0x10a4));
            }
        }

        void AskWorShipRewardCallBack(Packet packet, bool success)
        {
            if (success)
            {
                // The count is read before GetWorShipReward, so with cqb at 5 the reward window
                // receives 5 even if that call changes cqb.
                int count = StaticData.cho.cqb;
                StaticData.cho.GetWorShipReward();
                this.Refresh();
                this.rewardWindow.GetComponent<GetWorshipRewardWindow>().Show(count);
                // cqa is cleared only after a successful claim; a failed reply leaves it and the
                // labels unchanged.
                StaticData.cho.cqa = false;
            }
        }

        public void OnCloseBtnClick()
        {
            base.gameObject.SetActive(false);
            // The GroupPage refresh happens only when the current page has one.
            if (PageManager.GetInstance().ࣁ.GetComponent<GroupPage>() != null)
            {
                PageManager.GetInstance().ࣁ.GetComponent<GroupPage>().Refresh();
            }
        }
        //---------------------------------------------------------------//
    }
}
