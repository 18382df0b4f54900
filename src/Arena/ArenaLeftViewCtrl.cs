/*
 * Drives the arena page's left-hand panel, switching which group, background, troop button and
 * status label is visible at each stage of the event, and ticks the application countdown. The
 * state methods follow a shared pattern. They set MyGroup, ShowTroopsBG and ShowTroopsButton, then
 * either Init or Hide the embedded ArenaMyTeamView, then call HideLabelGroup, then enable the
 * status element for that state. Update reads the apply times and the current state from
 * arenaPage.arenaController, so arenaPage must be assigned before the first frame.
 */
using System;
using Com.Cyvenex.H1.Model;
using UnityEngine;


namespace Arena
{
    public class ArenaLeftViewCtrl : MonoBehaviour
    {
        public ArenaPage arenaPage;
        public GameObject MyGroup;
        public GameObject MyGroupBg;
        public GameObject ShowTroopsBG;
        public ArenaMyTeamView ArenaMyTeamView;
        public GameObject ShowTroopsButton;
        public GameObject ApplyJjcLabel;
        public GameObject NotApplyLabel;
        public GameObject CouldApplyLabel;
        public GameObject BattleBGLabel;
        public GameObject BattleDoneLabel;
        public UILabel ApplyCountDownLabel;
        public UILabel BattleDoneLabel1;
        /// <summary>
        /// Seconds gathered since the countdown text was last rewritten; Update resets it after
        /// each pass.
        /// </summary>
        private float intervalTime = 0;

        public void HideAll()
        {
 
            MyGroup.SetActive(false);
            MyGroupBg.SetActive(false);
            ShowTroopsBG.SetActive(false);
            ArenaMyTeamView.Hide();
            ShowTroopsButton.SetActive(false);
            ApplyJjcLabel.SetActive(false);
            NotApplyLabel.SetActive(false);
            CouldApplyLabel.SetActive(false);
            BattleBGLabel.SetActive(false);
        }

        void Update()
        {
            intervalTime += Time.deltaTime;
            // Limits the label rewrite to about five times a second instead of every frame.
            if (intervalTime > 0.2f)
            {
                //报名时间倒数
                if (this.CouldApplyLabel.activeSelf && (arenaPage.arenaController.currentState == ArenaState.Arena_State_Apply_Begin))
                {
                    // leftTime first holds the length of the apply window (end minus begin).
                    // nowTime is the current time pushed forward by that length, and the countdown
                    // shows how far targetRefreshTime lies beyond it. Example: a 1 h window and a
                    // refresh time 3 h from now show 2 h 0 min 0 s.
                    TimeSpan leftTime = arenaPage.arenaController.targetApplyEndTime - arenaPage.arenaController.targetApplyBeginTime;
                    DateTime nowTime = DateTime.Now.Add(leftTime);
                    if (arenaPage.arenaController.targetRefreshTime > nowTime)
                    {
                        leftTime = arenaPage.arenaController.targetRefreshTime - nowTime;
                        // Hours come from the floored TotalHours, so spans over a day keep
                        // counting in hours (30 h shows 30, not 6). Minutes and seconds are the
                        // parts within the hour.
                        ApplyCountDownLabel.text = string.Format(LanguageTools.GetText(2136), (Math.Floor(leftTime.TotalHours)), leftTime.Minutes, leftTime.Seconds);
                    }
                    else
                    {
                        // Once the refresh time is reached or passed, the label shows zeros
                        // instead of a negative span.
                        ApplyCountDownLabel.text = string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                    }
                }
                intervalTime = 0;
            }
        }

        //点击在线更改
        public void ApplyHad32(bool isBottom)
        {
            MyGroup.SetActive(true);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(false);
            ArenaMyTeamView.Init();
            // These SetActive calls must follow ArenaMyTeamView.Init, which turns both buttons on;
            // placed earlier, they would be overridden.
            ArenaMyTeamView.btnShowTeam.SetActive(isBottom);
            ArenaMyTeamView.btnShowTeamBg.SetActive(isBottom);
            HideLabelGroup();
            // Must come after HideLabelGroup, which also turns MyGroupBg off.
            MyGroupBg.SetActive(true);
        }

        public void MyGroupViewBG(bool isBottom = true)
        {
            MyGroup.SetActive(false);
            ShowTroopsBG.SetActive(true);
            ShowTroopsButton.SetActive(false);
            ArenaMyTeamView.Init();
            ArenaMyTeamView.btnShowTeam.SetActive(isBottom);
            ArenaMyTeamView.btnShowTeamBg.SetActive(isBottom);
            HideLabelGroup();
        }
        public void ApplyCouldApply(bool isOnLine)
        {
            MyGroup.SetActive(true);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(false);
            ArenaMyTeamView.Init();
            ArenaMyTeamView.btnShowTeam.SetActive(isOnLine);
            ArenaMyTeamView.btnShowTeamBg.SetActive(isOnLine);
            HideLabelGroup();
            CouldApplyLabel.SetActive(true);
        }

        public void ApplyNotApply()
        {
            MyGroup.SetActive(true);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(false);
            ArenaMyTeamView.Hide();
            HideLabelGroup();
            NotApplyLabel.SetActive(true);
        }

        //淘汰赛
        public void BattleFinalWait()
        {
            MyGroup.SetActive(true);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(false);
            ArenaMyTeamView.Init();
            ArenaMyTeamView.btnShowTeam.SetActive(false);
            ArenaMyTeamView.btnShowTeamBg.SetActive(false);
            HideLabelGroup();
            BattleDoneLabel.SetActive(true);
        }

        private void HideLabelGroup()
        {
            MyGroupBg.SetActive(false);
            ApplyJjcLabel.SetActive(false);
            NotApplyLabel.SetActive(false);
            CouldApplyLabel.SetActive(false);
            BattleBGLabel.SetActive(false);
            BattleDoneLabel.SetActive(false);
        }

        //比赛中显示赛事背景
        public void BattlePlayBG()
        {
            MyGroup.SetActive(false);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(true);
            HideLabelGroup();
            ArenaMyTeamView.Hide();
        }

        //在线比赛中
        public void BattleMyBG(bool isBottom = true)
        {
            MyGroup.SetActive(false);
            ShowTroopsBG.SetActive(true);
            ShowTroopsButton.SetActive(false);
            HideLabelGroup();
            ArenaMyTeamView.Init();
            ArenaMyTeamView.btnShowTeam.SetActive(isBottom);
            ArenaMyTeamView.btnShowTeamBg.SetActive(isBottom);
        }


        /// <summary>
        /// won == 0 picks the fixed text 2174, and any other value goes into format 2158. Either
        /// result is appended to text 2274. Example: won = 3 gives text 2274 followed by text 2158
        /// formatted with 3.
        /// </summary>
        public void BattleLose(int won)
        {
            MyGroup.SetActive(true);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(false);
            HideLabelGroup();
            ArenaMyTeamView.Hide();
            ApplyJjcLabel.SetActive(true);
            string str = string.Empty;
            if (won == 0)
            {
                str = LanguageTools.GetText(2174);
            }
            else
            {
                str = string.Format(LanguageTools.GetText(2158), won);
            }
            BattleDoneLabel1.text = LanguageTools.GetText(2274) + str;
        }

        public void BattleEnd()
        {
            MyGroup.SetActive(true);
            ShowTroopsBG.SetActive(false);
            ShowTroopsButton.SetActive(false);
            HideLabelGroup();
            ArenaMyTeamView.Hide();
            BattleBGLabel.SetActive(true);
        }

        //当前镇海员比赛队列
        public void OnYuanButtonClick()
        {
            // Loads the current team hero ids into the page's team viewer before showing it.
            arenaPage.viewTeam.Init(ArenaData.teamHeroIds);
            arenaPage.viewTeam.gameObject.SetActive(true);
        }
    }
}
