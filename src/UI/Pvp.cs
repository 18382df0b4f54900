using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace UI
{
    // The arena (PVP) page: the battle log (10100), one row per report with its opponent, whose portrait opens the rival's
    // popup; the cooldown left before the next attack, whose reset is offered at the server's price; and whether the
    // defence team was just set.
    public class Pvp : Page
    {
        public static bool mSetDefending;
        public static bool IsForce { get { return mSetDefending; } set { mSetDefending = value; } }

        public float mFastPvpCoolingTime;

        public PvpSharedDialog pvpSharedDialog;
        public PvpReplay pvpReplay;
        public PvpRivalPopup pvpRivalPopup;
        public PvpResetTimer pvpResetTimer;
        public PvpRecordItem recordItem;
        public UIGrid recordGrid;
        private int mResetCost;

        protected override void DoOpen()
        {
            NetManager.Instance.SendHttp(10100, new CSGetArenaReport(), OnGetArenaReport, true);
        }

        // Back from a fight, the log is asked for again.
        public override void DoReopen()
        {
            DoOpen();
        }

        private void OnGetArenaReport(Packet msg, bool result)
        {
            if (!result) return;
            SCGetArenaReport reply = (SCGetArenaReport)msg.csb;
            mFastPvpCoolingTime = reply.coolingTime / 1000f;
            mResetCost = reply.killCoolingCost;
            foreach (Transform old in recordGrid.GetChildList())
            {
                Destroy(old.gameObject);
            }
            for (int i = 0; i < reply.reports.Count; i++)
            {
                PvpRecordItem row = (PvpRecordItem)Instantiate(recordItem);
                row.name = reply.reports[i].PARId.ToString();
                row.gameObject.SetActive(true);
                recordGrid.AddChild(row.transform);
                row.Init(reply.playerInfos[i], reply.reports[i]);
                long pid = reply.playerInfos[i].PId;
                UIEventListener.Get(row.portraitIcon.gameObject).onClick = go => pvpRivalPopup.OnOpenPvpRivalPopup(pid);
            }
        }

        public void OnResetTimer()
        {
            pvpResetTimer.Init(mResetCost, this);
        }
    }
}
