/*
 * Shows one row of defence history: the result sprite, attacker name, relative time and mineral
 * name for a MineralHistory. It offers two server requests keyed by the entry's DHId. GetPower
 * asks for the reward only while rewardState is 0; on success it adds the returned amount through
 * AddPower, shows a GetPower popup and marks the entry rewarded. ShowHistoryDetail asks for the
 * detail list and opens a MineralDataUI with it.
 */
namespace UI
{
    using Com.Cyvenex.H1.Blo;
    using Com.Cyvenex.H1.Communication;
    using NetWork.Layer;
    using System;
    using UnityEngine;

    public class DefendHistoryItem : MonoBehaviour
    {
        private MineralHistory history;
        public UISprite resultSprite;
        public UILabel attackerNameLabel;
        public UILabel mineralNameLabel;
        public UILabel timeLabel;
        public GameObject powerButton;

        public void Init(MineralHistory data)
        {
            this.history = data;
            // This row shows the opposite sprite to the attacker side in DefendDetailItem:
            // fightState 1 shows the lose sprite here.
            if (this.history.fightState == 1)
            {
                this.resultSprite.ࡥ = "UI_lunjian_lose";
            }
            else
            {
                this.resultSprite.ࡥ = "UI_lunjian_win";
            }
            // The power button is visible only while rewardState is 0.
            if (data.rewardState == 0)
            {
                this.powerButton.SetActive(true);
            }
            else
            {
                this.powerButton.SetActive(false);
            }
            this.attackerNameLabel.ipn = data.attName;
            long beforeHours = data.beforeHours;
            // Negative values leave the label blank. Below 60000 the value is divided by 1000,
            // below 3600000 by 60000, and otherwise by 3600000, each with its own localized
            // format. For example, 150000 takes the middle branch and shows 2, and 7200000 takes
            // the last branch and also shows 2.
            if (beforeHours < 0L)
            {
                this.timeLabel.ipn = string.Empty;
            }
            else if (beforeHours < 0xea60L)
            {
                long num2 = beforeHours / 1000L;
                this.timeLabel.ipn = string.Format(LanguageTools.GetText(0x9c7), num2);
            }
            else if (beforeHours < 0x36ee80L)
            {
                long num3 = beforeHours / 0xea60L;
                this.timeLabel.ipn = string.Format(LanguageTools.GetText(0x9c8), num3);
            }
            else
            {
                long num4 = beforeHours / 0x36ee80L;
                this.timeLabel.ipn = string.Format(LanguageTools.GetText(0x9c9), num4);
            }
            string mineralName = DictMineralBlo.GetMineralByMId(data.MId).jgj;
            // A null or empty jgj leaves the label blank instead of formatting it into text 0x9ca.
            if (string.IsNullOrEmpty(mineralName))
            {
                this.mineralNameLabel.ipn = string.Empty;
            }
            else
            {
                this.mineralNameLabel.ipn = string.Format(LanguageTools.GetText(0x9ca), mineralName);
            }
        }

        public void GetPower()
        {
            if (this.history.rewardState == 0)
            {
                this.AskPower();
            }
        }

        private void AskPower()
        {
            CSGetDefendPower power = new CSGetDefendPower();
            power.DHId = this.history.DHId;
            NetManager.ࡂ.SendHttp(0x27a4, power, new HttpHandler(this.AskPowerDone), true);
        }

        void AskPowerDone(Packet packet, bool success)
        {
            // On failure nothing changes, so the button stays visible and the claim can be tried
            // again.
            if (success)
            {
                int addNum = ((SCGetDefendPower) packet.csb).addNum;
                StaticData.chj.AddPower(addNum);
                GameObject obj2 = UnityEngine.Object.Instantiate(Resources.Load("UI/Gumu/GetPower")) as GameObject;
                obj2.transform.parent = PageManager.GetInstance().transform;
                obj2.transform.localScale = Vector3.one;
                obj2.transform.localPosition = Vector3.zero;
                obj2.GetComponent<MineralGetPower>().Init(addNum);
                // Hiding the button and setting rewardState to 1 make later GetPower calls do
                // nothing.
                this.powerButton.SetActive(false);
                this.history.rewardState = 1;
            }
        }

        public void ShowHistoryDetail()
        {
            this.AskHistory();
        }

        private void AskHistory()
        {
            CSViewDefendHistoryDetail detail = new CSViewDefendHistoryDetail();
            detail.DHId = this.history.DHId;
            NetManager.ࡂ.SendHttp(0x27a2, detail, new HttpHandler(this.AskHistoryDone), true);
        }

        void AskHistoryDone(Packet packet, bool success)
        {
            if (success)
            {
                SCViewDefendHistoryDetail detail = (SCViewDefendHistoryDetail) packet.csb;
                GameObject obj2 = UnityEngine.Object.Instantiate(Resources.Load("UI/Gumu/DefendData")) as GameObject;
                obj2.transform.parent = PageManager.GetInstance().transform;
                obj2.transform.localScale = Vector3.one;
                obj2.transform.localPosition = Vector3.zero;
                // The detail list is handed to MineralDataUI, which numbers its rows from 1 in
                // list order.
                obj2.GetComponent<MineralDataUI>().Init(detail.detailList);
            }
        }
    }
}
