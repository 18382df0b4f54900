/*
 * Popup for worshipping another player with one of three payment types, 0, 1 or 2. Show stores the
 * target player id, fills cost and count labels from StaticData.cho and activates the window. Each
 * button records worshipType and sends UnionData.WorshipToPlayer with the same number. The
 * callback passes worshipType to StaticData.cho.WorshipDone, resets it to -1, hides the window and
 * refreshes GroupPage if that is the current page. Type 2 is sent only when StaticData.cho.kab is
 * true; otherwise a confirm box offers to open ChargePage.
 */
namespace UI
{
    using Com.Cyvenex.H1.Communication;
    using NetWork.Layer;
    using UnityEngine;

    public class WorShipToOtherWindow : MonoBehaviour
    {
        //---------------------------------------------------------------//
        /* 膜拜 */
        public UILabel titleLabel;
        /* IP次免费 */
        public UILabel freeCountLabel;
        /* 贡献消耗 */
        public UILabel contributionCostLabel;
        /* 贡献数量 */
        public UILabel contributionCountLabel;
        /* 金币消耗 */
        public UILabel moneyCostLabel;
        /* 金币数量 */
        public UILabel moneyCountLabel;
        /* Ruby消耗 */
        public UILabel rubyCostLabel;
        /* Ruby数量 */
        public UILabel rubyCountLabel;
        public UILabel moneyLabel;
        public UILabel rubyLabel;

        /// <summary>
        /// Both fields start at -1, and worshipType returns to -1 after a successful reply. A
        /// button pressed before Show sends -1 as the player id.
        /// </summary>
        private int targetPlayerId = -1, worshipType = -1;

        void Start()
        {
            this.titleLabel.ipn = LanguageTools.GetText(0x10a5);
        }

        void Update()
        {

        }

        //--------------------------------------------------------------//
        public void Show(int playerId)
        {
            this.targetPlayerId = playerId;
            this.Refresh();
            // Labels are refreshed before the window is activated, so it opens with current
            // values.
            base.gameObject.SetActive(true);
        }

        //--------------------------------------------------------------//
        public void Refresh()
        {
            this.rubyCountLabel.ipn = StaticData.cho.cqe.ToString();
            this.moneyCostLabel.ipn = StaticData.cho.cqe.ToString();
            this.freeCountLabel.ipn = LanguageTools.GetText(0x964);
            this.moneyLabel.ipn = StaticData.cho.ࢁ.ToString();
            this.moneyCountLabel.ipn = StaticData.cho.ࢁ.ToString();
            this.contributionCostLabel.ipn = StaticData.cho.cqd.ToString();
            this.rubyLabel.ipn = StaticData.cho.ࢪ.ToString();
            this.rubyCostLabel.ipn = StaticData.cho.ࢪ.ToString();
            this.contributionCountLabel.ipn = StaticData.cho.ࡳ.ToString();
        }

        public void OnNoCostBtnClick()
        {
            // worshipType is stored before sending because the callback reads it, not the reply,
            // when calling WorshipDone.
            this.worshipType = 0;
            UnionData.WorshipToPlayer(this.targetPlayerId, 0, new HttpHandler(this.OnWorshipToPlayerCallBack));
        }

        public void OnMoneyCostBtnClick()
        {
            this.worshipType = 1;
            UnionData.WorshipToPlayer(this.targetPlayerId, 1, new HttpHandler(this.OnWorshipToPlayerCallBack));
        }

        public void OnRubyCostBtnClick()
        {
            if (StaticData.cho.kab)
            {
                this.worshipType = 2;
                UnionData.WorshipToPlayer(this.targetPlayerId, 2, new HttpHandler(this.OnWorshipToPlayerCallBack));
            }
            else
            {
                // The message is formatted with StaticData.cho.cqc, and the confirm and cancel
                // captions are texts 0x10ae and 0xfa1.
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(0x1019), StaticData.cho.cqc), LanguageTools.GetText(0x10ae), LanguageTools.GetText(0xfa1), new BoxManager.MessageBoxDelegate(this.OnConfirmVipNotEnough));
            }
        }

        public void OnConfirmVipNotEnough(bool confirmed)
        {
            // All boxes are cleared whichever choice is made. Only confirm opens ChargePage, with
            // type=1 and the top bar and slider flags set to 0.
            BoxManager.CleanAllBox();
            if (confirmed)
            {
                PageManager.GetInstance().OpenPage("ChargePage", "type=1&istopbarshow=0&issildershow=0");
            }
        }

        private void OnWorshipToPlayerCallBack(Packet packet, bool success)
        {
            // On failure worshipType keeps its value and the window stays open.
            if (success)
            {
                StaticData.cho.WorshipDone(this.worshipType);
                this.worshipType = -1;
                base.gameObject.SetActive(false);
                if (PageManager.GetInstance().ࣁ.GetComponent<GroupPage>() != null)
                {
                    PageManager.GetInstance().ࣁ.GetComponent<GroupPage>().Refresh();
                }
            }
        }

        public void OnClostBtnClick()
        {
            base.gameObject.SetActive(false);
        }
        //---------------------------------------------------------------//
    }
}
