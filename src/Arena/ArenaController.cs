using System;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UI;

namespace Arena
{
    // Drives the arena page: asks the server for the tournament (10241), keeps its stage and
    // clocks, fills ArenaData, lays out the panels for the stage, opens the hero ban when the
    // player has a match in a ban stage, and replays a match (10251, then the arena replay).
    public class ArenaController
    {
        public ArenaPage arenaPage;
        public ArenaState OldShow;
        // Server time and local time when the stage arrived; their difference is the clock offset.
        public DateTime ServerTimeEnd;
        public DateTime ServerTimeEnd1;
        // Server time when the stage ends.
        public DateTime EndTime;
        public int LastPropsId;
        // The smallest bracket the player reached; 0 before the brackets.
        public int CurPropsId;
        public int CurWin;
        public int CurLose;
        public int myGroup;
        public bool IsEnter;

        public ArenaState currentState { get { return OldShow; } }
        public ArenaState arenaState { get { return OldShow; } }
        public DateTime targetApplyEndTime { get { return ServerTimeEnd; } }
        public DateTime nowTime { get { return ServerTimeEnd; } }
        public DateTime targetApplyBeginTime { get { return ServerTimeEnd1; } }
        public DateTime updatTime { get { return ServerTimeEnd1; } }
        public DateTime targetRefreshTime { get { return EndTime; } }
        public DateTime jsTime { get { return EndTime; } }

        public ArenaController(ArenaPage page)
        {
            arenaPage = page;
        }

        public void Init()
        {
            NetManager.Instance.SendHttp(10241, new CSGetWuLinInfo(), GetWuLinInfoDone, true);
        }

        private void GetWuLinInfoDone(Packet pkg, bool ret)
        {
            if (!ret)
            {
                return;
            }
            SCGetWuLinInfo sc = (SCGetWuLinInfo)pkg.csb;
            OldShow = (ArenaState)sc.arenaState;
            ServerTimeEnd = ServerTimerTool.Java2CSTime(sc.serverTime);
            ServerTimeEnd1 = DateTime.Now;
            EndTime = ServerTimerTool.Java2CSTime(sc.endTime);
            LastPropsId = sc.lastRank;
            CurPropsId = sc.curRank;
            IsEnter = sc.isEnter;
            CurWin = sc.winNum;
            CurLose = sc.loseNum;
            myGroup = sc.group;
            ArenaData.SetData(sc);
            Show();
        }

        // The bracket size of a stage (32, 16, 8, 4, 3, 2); 0 outside the brackets.
        public static int Round(ArenaState state)
        {
            int round;
            string[] parts = state.ToString().Split('_');
            return int.TryParse(parts[2], out round) ? round : 0;
        }

        public void Show()
        {
            ArenaPage p = arenaPage;
            p.leftView.HideAll();
            p.haixuan.Hide();
            p.enemyGroup.Hide();
            p.battleView.Hide();
            int round = Round(OldShow);
            if (OldShow <= ArenaState.Arena_State_Apply_Begin)
            {
                if (IsEnter)
                {
                    p.leftView.ApplyHad32(true);
                }
                else
                {
                    p.leftView.ApplyCouldApply(true);
                }
                p.rightLabel.ShowIdleGroup();
                return;
            }
            p.rightLabel.ShowWorkGroup();
            if (OldShow <= ArenaState.Arena_State_Audition_End)
            {
                if (IsEnter)
                {
                    p.leftView.MyGroupViewBG(true);
                    p.haixuan.Init();
                    p.enemyGroup.Show();
                }
                else
                {
                    p.leftView.ApplyNotApply();
                }
                return;
            }
            p.battleView.Init();
            round = round == 0 ? 32 : round;
            if (OldShow == ArenaState.Arena_State_Reward)
            {
                p.leftView.BattleEnd();
            }
            else if (!IsEnter)
            {
                p.leftView.BattlePlayBG();
            }
            else if (CurPropsId != 0 && CurPropsId <= round)
            {
                p.leftView.BattleMyBG(true);
                if (OldShow.ToString().EndsWith("_Forbid"))
                {
                    AskForbid(round);
                }
            }
            else
            {
                p.leftView.BattleLose(CurPropsId);
            }
        }

        // The player's match of the round opens the ban on its rival's heroes.
        private void AskForbid(int round)
        {
            long self = StaticData.roleBaseData.playerId;
            foreach (WuLinBattleInfo info in ArenaData.RoundList(round))
            {
                if (info.attPId == self || info.defPId == self)
                {
                    arenaPage.killHero.Init(this, info.attPId == self ? info.defPId : info.attPId, round, info.BattleId);
                    return;
                }
            }
        }

        // The ban was accepted: the ban page closes and the tournament is asked for again.
        public void _ConfirmForbid()
        {
            arenaPage.killHero.NewClose();
            Init();
        }

        public string GetBattleTitle()
        {
            return ABVIdle.ChangeTitle(Round(OldShow));
        }

        public void AskBattle(int battleId, long attPId, long defPId, int round)
        {
            CSAskWuLinBattleInfo cs = new CSAskWuLinBattleInfo();
            cs.battleId = battleId;
            cs.attPId = attPId;
            cs.defPId = defPId;
            cs.round = round;
            NetManager.Instance.SendHttp(10251, cs, AskBattleDone, true);
        }

        private void AskBattleDone(Packet pkg, bool ret)
        {
            if (ret)
            {
                PvpReplay.ChatPvpReplay(((SCAskWuLinBattleInfo)pkg.csb).pARId, PvpReplay.ViewType.ACTIVE_VIEW);
            }
        }
    }
}
