/*
 * Shows the pre-battle page for one sub-stage: it reads the stage from the page options, fills the
 * UI with that stage's monsters and drop items, and handles entering battle, sweeping and
 * resetting the daily play count. The stage record is looked up in StaticData.subCopy_dic and kept
 * in copydata, which every action method reads, so InitBase must have found a stage before any
 * button handler runs. Sweeps go through OpenSweepPage, which checks power and sweep items; when
 * items run short it saves the request in selectCopyId and selectSweepCount for the ruby
 * confirmation callback. Resets run from ResetCopyTimes to BuyTimes, then to ResetCopyTimesDone
 * once the server replies.
 */
using System;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UnityEngine;
using Com.Cyvenex.H1.Blo;

namespace UI
{
    public class BattleBeforeCtrl : Page
    {
        public BattleBeforeUI HuntBD_UI;
        public GameObject HeroPrefab;
        public GameObject ItemPrefab;

        private CopyData copydata;                  // 战斗所用关卡的数据类型
        /// <summary>
        /// Seconds since the last counter refresh; Update refreshes once it reaches 1, and DoOpen
        /// sets it back to 0.
        /// </summary>
        private float mTime = 0f;                   // 用来做更新的
        /// <summary>
        /// Both are written by OpenSweepPage and read back only in OnConfirmCostRubySweep, so they
        /// always hold the most recently requested sweep.
        /// </summary>
        private int selectCopyId = -1;              // 选择的关卡id 扫荡用
        private int selectSweepCount = -1;          // 选择的纪录id 扫荡用

        /// <summary>
        /// Its int value becomes the CopyType option in CreteOptions, e.g. elite gives 1;
        /// InitOption checks that the key exists but does not read its value.
        /// </summary>
        public enum BBCCopyType
        {
            normal = 0,
            elite,
            cavern,
            trial
        }

        /// <summary>
        /// InitBase runs before base.DoOpen, so the lists are built before the page finishes
        /// opening. The guide arrow is shown only while the first-level flag in other_info is still
        /// false.
        /// </summary>
        protected override void DoOpen()
        {
            Debug.LogWarning("DoOpen NO");
            InitBase();
            base.DoOpen();
            mTime = 0f;
            if (!StaticData.player.player_guide.other_info[(int)PlayerGuideInto.into_firstlvel])
            {
                GuideManager.instance.ShowGuide(new Vector3(410f, -240f, 0f), string.Empty, new Vector3(-160, -320), false, true);
            }
            else
            {
                GuideManager.instance.HideGuide();
            }
            if (StaticData.player.player_guide.current_pg_state)
            {
                GuideManager.instance.UpdateLevelIdToServer();
            }

        }

        void Update()
        {
            // Refreshes the sweep and limit counters about once a second instead of every frame;
            // any time over 1 is dropped when mTime goes back to 0.
            if (mTime >= 1f)
            {
                mTime = 0;
                HuntBD_UI.RefreshSweepCount();
                HuntBD_UI.RefreshLimitTimes(copydata.CurrentTimes, copydata.CanPlayTimes, copydata.CopyBaseData.CType);
            }
            mTime += Time.deltaTime;

        }
        /// <summary>
        /// 基础数据初始化
        /// </summary>
        private void InitBase()
        {
            InitOption();
            // InitOption either sets copydata or calls Close; this check stops the UI build when
            // no stage was found.
            if (copydata == null) return;
            InitUIData();
            // A false result from HuntBD_UI.Init also closes the page.
            if (!HuntBD_UI.Init(copydata))
            {
                Debug.LogWarning("InitBase Error");
                Close();
            }
        }
        /// <summary>
        /// 接收界面传的数据
        /// </summary>
        private void InitOption()
        {
            // All four keys must be present, as written by CreteOptions, though only SubCopyID and
            // Slid are read; a missing key or an unknown sub-stage id falls through to the warning
            // and Close.
            if (mOptions.ContainsKey("CopyType") && mOptions.ContainsKey("CopyID") && mOptions.ContainsKey("SubCopyID") && mOptions.ContainsKey("Slid"))
            {
                int SubCopyId = int.Parse(mOptions["SubCopyID"]);
                // Slid=1 shows the twoenemiesbar; any other number hides it.
                bool IsSlid = int.Parse(mOptions["Slid"]) == 1;
                if (IsSlid)
                {
                    twoenemiesbar.instance.Show();
                }
                else
                {
                    twoenemiesbar.instance.Hide();
                }

                if (StaticData.subCopy_dic.ContainsKey(SubCopyId))
                {
                    copydata = StaticData.subCopy_dic[SubCopyId];
                    return;
                }
            }
            Debug.LogWarning("InitOption Error!");
            Close();
        }

        protected override void DoClose()
        {
            base.DoClose();
        }

        /// <summary>
        /// Runs when a page that covered this one is removed; going through InitBase again rebuilds
        /// the hero and item lists and the counters, which may have changed in the meantime.
        /// </summary>
        public override void OnCoverPageRemove()
        {
            InitBase();
            base.OnCoverPageRemove();
        }
        /// <summary>
        /// 得到需要显示的英雄数据
        /// </summary>
        private void InitUIData()
        {
            Debug.LogWarning("InitUI IE");
            // Old hero and item entries are cleared first so that reopening does not stack
            // duplicates; each new object is named by its list index.
            HuntBD_UI.CleanHero();
            HuntBD_UI.CleanItem();
            for (int i = 0; i < copydata.MonsterList.Count; i++)
            {
                GameObject newBH = (GameObject)GameObject.Instantiate(HeroPrefab) as GameObject;
                newBH.name = i.ToString();
                HuntBD_UI.AddHero(newBH);
                newBH.GetComponent<BattleBeforeHero>().InitHero(copydata.MonsterList[i]);
            }
            for (int i = 0; i < copydata.ItemList.Count; i++)
            {
                GameObject newBI = (GameObject)GameObject.Instantiate(ItemPrefab) as GameObject;
                newBI.GetComponent<BattleBeforeItem>().InitItem(copydata.ItemList[i]);
                newBI.name = i.ToString();
                HuntBD_UI.AddItem(newBI);
            }

        }
        // 选择英雄进入战斗
        public void SelectHero()
        {
            // A CanPlayTimes of zero or less counts as no limit; otherwise CurrentTimes must be
            // below it. In both cases Power must cover CopyNeedPower. Example: CanPlayTimes 3 and
            // CurrentTimes 3 block entry even with enough power.
            if ((copydata.CanPlayTimes <= 0 || copydata.CurrentTimes < copydata.CanPlayTimes) && copydata.CopyNeedPower <= StaticData.player.Power)
            {
                // The hero-select page receives the hero class, the stage id and the copy type as
                // an ampersand option string.
                PageManager.instance.OpenPage("SelectHero", "Class=" + copydata.CopyBaseData.heroType + "&CopyId=" + copydata.CopyId + "&CopyType=" + copydata.CopyBaseData.CopyType);
            }
            else
            {
                // A power shortage is reported first; text 4286 appears only when power is enough
                // but the play count is used up.
                if (copydata.CopyNeedPower > StaticData.player.Power)
                {
                    if (BuyPower.CouldBuyPower())
                    {
                        PageManager.GetInstance().OpenPage("BuyPower", string.Empty);
                    }
                    else
                    {
                        BoxManager.CreateMsgBox(LanguageTools.GetText(2013));
                    }
                }
                else
                {
                    BoxManager.CreatePopupTextBox(LanguageTools.GetText(4286));
                }
            }
        }


        public void SweepOnce()
        {
            // A CanPlayTimes of 0 skips the limit. Example: CanPlayTimes 5 and CurrentTimes 5 give
            // 6 > 5, which blocks the sweep.
            if (copydata.CurrentTimes + 1 > copydata.CanPlayTimes && copydata.CanPlayTimes != 0)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4286));
                return;
            }
            OpenSweepPage(copydata.CopyId, 1);

        }

        public void SweepTenth()
        {
            // Multi-sweep needs VIP level StaticData.SweepMinVip; below that level a box offers
            // the VIP charge page through ToVIP.
            if (StaticData.player.VipLevel < StaticData.SweepMinVip)
            {
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4121), StaticData.SweepMinVip), LanguageTools.GetText(4270), LanguageTools.GetText(4001), ToVIP);
                return;
            }
            // CType 22 always asks for 10 sweeps, and CType 20 asks for the runs left, e.g.
            // CanPlayTimes 5 and CurrentTimes 2 give 3. Any other CType keeps 0.
            int count = 0;
            // 精英本逻辑
            if (copydata.CopyBaseData.CType == 22)
            {
                count = 10;
            }
            else if (copydata.CopyBaseData.CType == 20) // 普通本逻辑
            {
                count = copydata.CanPlayTimes - copydata.CurrentTimes;
            }
            // When CanPlayTimes is 0 this check is skipped, so the count is passed on unchanged
            // even when it is 0.
            if (count <= 0 && copydata.CanPlayTimes != 0)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4286));
                return;
            }
            OpenSweepPage(copydata.CopyId, count);
        }
        private void ToVIP(bool Cofirm)
        {
            // All boxes are cleared whichever button was pressed; only confirm opens the charge
            // page, with type=1.
            BoxManager.CleanAllBox();
            if (Cofirm)
            {
                PageManager.GetInstance().OpenPage("ChargePage", "type=1&istopbarshow=1&issildershow=1");
            }
        }
        /// <summary>
        /// Power must cover CopyNeedPower times the count, e.g. 6 per run and 10 runs need 60.
        /// yaoshi is the stock of the first SWEEP_ROULEAU entry in StaticData.EquipList, or 0 if
        /// there is none. With enough of them the result page opens directly; otherwise the player
        /// is asked to pay rubies instead.
        /// </summary>
        private void OpenSweepPage(int copyId, int sweepChange)
        {
            // Saved so that the confirmation callback can repeat the request after the box closes.
            selectCopyId = copyId;
            selectSweepCount = sweepChange;
            int yaoshi = 0;
            foreach (var equip in StaticData.EquipList)
            {
                if (equip.type == EquipmentType.SWEEP_ROULEAU)
                {
                    yaoshi = equip.num;
                    break;
                }
            }
            if (StaticData.player.Power >= StaticData.subCopy_dic[copyId].CopyNeedPower * sweepChange)
            {
                if (yaoshi >= sweepChange)
                {
                    PageManager.instance.OpenPage("SweepResult", SweepControl.GetOptions(copyId, sweepChange));
                }
                else
                {
                    BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2012).Replace("\\n", "\n"), OnConfirmCostRubySweep);
                }
            }
            else
            {
                BoxManager.CreateMsgBox(LanguageTools.GetText(2013));
            }
        }

        /// <summary>
        /// On confirm, the ruby cost equals the sweep count, one per run, e.g. 10 sweeps cost 10.
        /// The cost is stored in StaticData.recordCostRuby before the result page opens; too few
        /// rubies offers the charge page through ToCharge.
        /// </summary>
        private void OnConfirmCostRubySweep(bool Cofirm)
        {
            if (Cofirm)
            {
                int sweepSpend = selectSweepCount;
                if (StaticData.player.Ruby >= sweepSpend)
                {
                    StaticData.recordCostRuby = sweepSpend;
                    PageManager.instance.OpenPage("SweepResult", SweepControl.GetOptions(selectCopyId, selectSweepCount));
                    BoxManager.CleanAllBox();
                }
                else
                {
                    BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2207), LanguageTools.GetText(4282), LanguageTools.GetText(4001), ToCharge);
                }
            }
            else
            {
                BoxManager.CleanAllBox();
            }
        }

        /// <summary>
        /// Works like ToVIP but opens the charge page with type=0.
        /// </summary>
        private void ToCharge(bool Charge)
        {
            BoxManager.CleanAllBox();
            if (Charge)
            {
                PageManager.GetInstance().OpenPage("ChargePage", "type=0&istopbarshow=1&issildershow=1");
            }
        }


        /// <summary>
        /// A reset is allowed only for CType 20 stages whose plays are used up, and only when the
        /// VIP level grants at least one reset and ResetTime is still below that grant. The price
        /// shown is for reset number ResetTime + 1; after one reset today, the second reset's price
        /// is looked up.
        /// </summary>
        public void ResetCopyTimes()
        {
            if (copydata.CopyBaseData.CType != 20)
            {
                BoxManager.CreateMsgBox(LanguageTools.GetText(2027));
                return;
            }
            if (copydata.CurrentTimes < copydata.CanPlayTimes)
            {
                BoxManager.CreateMsgBox(LanguageTools.GetText(2028));
                return;
            }
            int vipResetCount = DictVIPDataBlo.GetVipCount(StaticData.player.VipLevel, 0, 59);

            if (vipResetCount <= 0)
            {
                BoxManager.CreateMsgBox(LanguageTools.GetText(2029));
                return;
            }
            if (copydata.ResetTime >= vipResetCount)
            {
                BoxManager.CreateMsgBox(LanguageTools.GetText(2030));
                return;
            }
            int Count = DictCopyRecostRuleBlo.GetRecostNumByRecount(copydata.ResetTime + 1);
            string showStr = string.Format(LanguageTools.GetText(2025), Count, copydata.ResetTime).Replace("\\n", "\n");
            BoxManager.CreateMessageBoxWithCofirmAndCancelButton(showStr, BuyTimes);
        }
        /// <summary>
        /// Confirm sends the reset request for this stage's CopyId; the reply arrives in
        /// ResetCopyTimesDone.
        /// </summary>
        private void BuyTimes(bool cofirm)
        {
            if (cofirm)
            {
                CSResetCopyTimes stRequest = new CSResetCopyTimes();
                stRequest.CId = copydata.CopyId;
                NetManager.instance.SendHttp(10086, stRequest, new HttpHandler(ResetCopyTimesDone), true);
            }
            else
            {
                BoxManager.CleanAllBox();
            }
        }
        private void ResetCopyTimesDone(Packet packet, bool Success)
        {
            if (Success)
            {
                // ResetTime is raised before pricing, so GetRecostNumByRecount(ResetTime) returns
                // the same price the box showed for ResetTime + 1.
                copydata.ResetTime += 1;
                copydata.CurrentTimes = 0;
                int RecostNumByRecount = DictCopyRecostRuleBlo.GetRecostNumByRecount(copydata.ResetTime);
                // If AddRuby returns false and the player still holds at least the price, the
                // price is subtracted from Ruby directly.
                bool has = StaticData.player.AddRuby(-RecostNumByRecount);
                if (!has && StaticData.player.Ruby >= RecostNumByRecount)
                {
                    StaticData.player.Ruby -= RecostNumByRecount;
                }
                // The UI is rebuilt with the zeroed count; a failed Init, like a failed request,
                // closes the page.
                if (!HuntBD_UI.Init(copydata))
                {
                    Close();
                }

            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Builds the option string that InitOption parses, e.g. (elite, 3, 301, true) gives
        /// CopyType=1&amp;CopyID=3&amp;SubCopyID=301&amp;Slid=1.
        /// </summary>
        public static string CreteOptions(BattleBeforeCtrl.BBCCopyType copyType, int copyId, int subCopyId, bool isSlid)
        {
            string CT = "CopyType=" + (int)copyType;
            string CID = "CopyID=" + copyId;
            string SUBCID = "SubCopyID=" + subCopyId;
            string SLID = "Slid=" + ((isSlid ? 1 : 0));

            string options = CT + "&" + CID + "&" + SUBCID + "&" + SLID;
            return options;
        }
    }
}
