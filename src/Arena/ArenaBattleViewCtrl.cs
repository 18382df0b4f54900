/*
 * Drives the arena bracket view page. It owns a state machine with create, change, idle, to-left
 * and to-right states, and holds the state they share: page, battleType, nextBattleType, preList
 * and nextList. Create is registered as the default state and idle handles paging. Update advances
 * the machine every call. Every quarter second it also refreshes the stage label and a countdown
 * to jsTime, corrected by the offset between the info's nowTime and updatTime. ChangeViewLeft and
 * ChangeViewRight forward arrow presses to the idle state and do nothing in any other state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Arena
{
    public class ArenaBattleViewCtrl : FSMControl
    {
        public const float BATTLE_ITEM_HEIGHT = 100f;
        public ArenaBattleViewPage page;
        /// <summary>
        /// Round currently shown: 2, 3, 4, 8, 16 or 32, or 0 when ABVCreate found no battles.
        /// </summary>
        public int battleType;
        /// <summary>
        /// Round requested by ABVIdle.Left or Right. The transition states copy it into battleType
        /// on Exit.
        /// </summary>
        public int nextBattleType;
        /// <summary>
        /// Time since the last label refresh, used to refresh the text only every quarter second.
        /// </summary>
        private float time;
        /// <summary>
        /// Items ABVCreate and ABVChange treat as the rows on screen.
        /// </summary>
        public List<GameObject> preList = new List<GameObject>();
        /// <summary>
        /// Items ABVChange builds for the incoming round before they replace preList.
        /// </summary>
        public List<GameObject> nextList = new List<GameObject>();
        public ArenaBattleViewCtrl(ArenaBattleViewPage page)
        {
            this.page = page;

            // In the reward state the icon, countdown and stage labels are hidden, and in every
            // other state they are shown. This is decided only once, here in the constructor.
            if (this.page.configData.info.arenaState == ArenaState.Arena_State_Reward)
            {
                this.page.battleIcon.gameObject.SetActive(false);
                this.page.battleTime.gameObject.SetActive(false);
                this.page.battleState.gameObject.SetActive(false);
            }
            else
            {
                this.page.battleIcon.gameObject.SetActive(true);
                this.page.battleTime.gameObject.SetActive(true);
                this.page.battleState.gameObject.SetActive(true);
            }

            // ABVCreate is the default state. Each state is registered under the ID that the
            // transitions return, so these IDs must match the ones used in CheckTransitions.
            ABVCreate create = new ABVCreate(StateID.UI_ARENA_BATTLE_VIEW_CREATE, this);
            this.fsm.AddState(create);
            this.fsm.SetDefaultState(create);
            this.fsm.AddState(new ABVChange(StateID.UI_ARENA_BATTLE_VIEW_CHANGE, this));
            this.fsm.AddState(new ABVIdle(StateID.UI_ARENA_BATTLE_VIEW_IDLE, this));
            this.fsm.AddState(new ABVLeft(StateID.UI_ARENA_BATTLE_VIEW_TOLEFT, this));
            this.fsm.AddState(new ABVRight(StateID.UI_ARENA_BATTLE_VIEW_TORIGHT, this));
        }

        public void Update(float deltaTime)
        {
            // The state machine advances on every call, regardless of the quarter-second throttle
            // below.
            this.fsm.UpdateMachine(deltaTime);
            this.time += deltaTime;

            // The threshold is strictly greater than 0.25 and time is reset to 0, so any leftover
            // time is dropped. With 0.1-second frames the labels refresh every third frame, at
            // about 0.3 s.
            if (this.time > 0.25f)
            {
                this.ShowNextState();

                // ts is nowTime minus updatTime. Adding it to the local clock shifts local time
                // onto the clock jsTime is measured in. For example, if nowTime is 90 s ahead of
                // updatTime, the local time is moved 90 s forward.
                TimeSpan ts = this.page.configData.info.nowTime - this.page.configData.info.updatTime;
                DateTime jsTime = DateTime.Now.Add(ts);

                // While the deadline is still ahead the remaining time is shown; once it has
                // passed, the countdown shows zeros in red.
                if (this.page.configData.info.jsTime > jsTime)
                {
                    ts = this.page.configData.info.jsTime - jsTime;

                    // More than 30 seconds left shows the text in yellow, otherwise red, using
                    // colour tags in front of the text. Hours come from Math.Floor(TotalHours), so
                    // durations longer than a day keep counting. For example, 1 day 1 h 5 min 7 s
                    // is shown as 25, 5, 7.
                    if (ts.TotalSeconds > (60 * 0.5))
                    {
                        this.page.battleTime.text = "[ffed00]" + string.Format(LanguageTools.GetText(2136), Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
                    }
                    else
                    {
                        this.page.battleTime.text = "[ff0000]" + string.Format(LanguageTools.GetText(2136), Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
                    }
                }
                else
                {
                    this.page.battleTime.text = "[ff0000]" + string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                }

                this.time = 0f;
            }
        }

        /// <summary>
        /// Smallest round number whose list has battles, or 32 when the 2 to 16 lists are all
        /// empty.
        /// </summary>
        private int Min2()
        {
            if (ArenaData.infoList2.Count > 0)
            {
                return 2;
            }

            if (ArenaData.infoList3.Count > 0)
            {
                return 3;
            }

            if (ArenaData.infoList4.Count > 0)
            {
                return 4;
            }

            if (ArenaData.infoList8.Count > 0)
            {
                return 8;
            }

            if (ArenaData.infoList16.Count > 0)
            {
                return 16;
            }

            return 32;
        }

        /// <summary>
        /// Drops the tracked references and destroys every child of ListRoot. Unity carries out the
        /// destruction at the end of the frame, so the children are still present for the rest of
        /// this one.
        /// </summary>
        public void CleanItems()
        {
            this.preList.Clear();
            this.nextList.Clear();

            for (int i = this.page.ListRoot.childCount - 1; i >= 0; i--)
            {
                GameObject.Destroy(this.page.ListRoot.GetChild(i).gameObject);
            }
        }

        public void ChangeViewLeft()
        {
            // The state-ID check comes before the cast, since ABVIdle is the state registered
            // under the idle ID. Presses in any other state are ignored.
            if (this.fsm.GetCurrentStateID() == StateID.UI_ARENA_BATTLE_VIEW_IDLE)
            {
                ((ABVIdle)this.fsm.GetCurrentState()).Left();
            }
        }

        public void ChangeViewRight()
        {
            if (this.fsm.GetCurrentStateID() == StateID.UI_ARENA_BATTLE_VIEW_IDLE)
            {
                ((ABVIdle)this.fsm.GetCurrentState()).Right();
            }
        }

        /// <summary>
        /// Maps arenaState to the stage label. Most stages join a round prefix, formatted with the
        /// round number, to one of a small set of suffix texts. The early stages before the 32
        /// round share one text. Reward, and any state not listed, leaves the label unchanged; the
        /// constructor hides that label in the reward state.
        /// </summary>
        public void ShowNextState()
        {
            switch (this.page.configData.info.arenaState)
            {
                case ArenaState.Arena_State_None:
                case ArenaState.Arena_State_Apply_Begin:
                case ArenaState.Arena_State_Audition_Confirm:
                case ArenaState.Arena_State_Audition_Empty:
                case ArenaState.Arena_State_Audition_Begin:
                    this.page.battleState.text = LanguageTools.GetText(2241);
                    break;
                case ArenaState.Arena_State_Audition_End:
                    this.page.battleState.text = LanguageTools.GetText(2242);
                    break;
                case ArenaState.Arena_State_Guess_Begin:
                    // Guess_Begin already names round 32. Each round's End stage names the next
                    // round, e.g. 32_End is formatted with 16.
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_32_Forbid:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_32_Confirm:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_32_Begin:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_32_End:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_16_Forbid:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_16_Confirm:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_16_Begin:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_16_End:
                    // 16_End uses a standalone text instead of the round-8 prefix.
                    this.page.battleState.text = LanguageTools.GetText(2247);
                    break;
                case ArenaState.Arena_State_8_Forbid:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_8_Confirm:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_8_Begin:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_8_End:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_4_Forbid:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_4_Confirm:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_4_Begin:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_4_End:
                    // Below round 4 the prefix is a fixed text rather than a formatted number.
                    // 4_End names round 3 and 3_End names round 2.
                    this.page.battleState.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_3_Forbid:
                    this.page.battleState.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_3_Confirm:
                    this.page.battleState.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_3_Begin:
                    this.page.battleState.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_3_End:
                    this.page.battleState.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_2_Forbid:
                    this.page.battleState.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_2_Confirm:
                    this.page.battleState.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_2_Begin:
                    this.page.battleState.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_2_End:
                    this.page.battleState.text = LanguageTools.GetText(2248);
                    break;
                // 8_Empty shows the same text as 8_End.
                case ArenaState.Arena_State_8_Empty:
                    this.page.battleState.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_Reward:
                    break;
            }
        }
    }
}
