/*
 * Keeps a status panel in step with the arena state read from parent.show.OldShow. Refresh runs
 * every quarter second from Update and also from ShowIdleGroup and ShowWorkGroup; it picks
 * IdleGroup or WorkGroup and fills their labels. The idle group shows a rank text from ShowRank, a
 * stage text and a countdown to show.EndTime. The work group shows the text from ShowCurRank and
 * the stage name from ShowCurState. Both public Show methods end in the same Refresh, so the group
 * that appears depends on the state, not on which method was called.
 */
using UnityEngine;
using System;

namespace Arena
{
    public class RightLabelGroup : MonoBehaviour
    {
        /// <summary>
        /// Source of every state value read here; its show object supplies the stage, ranks, win
        /// and loss counts and timing fields.
        /// </summary>
        public ArenaPage parent;

        public GameObject IdleGroup;
        public GameObject WorkGroup;

        public UILabel IdleText1;
        public UILabel IdleText2;
        public UILabel WorkText1;
        public UILabel WorkText2;
        public UILabel WorkText3;
        public UILabel WorkText4;

        /// <summary>
        /// Seconds since the last Refresh from Update.
        /// </summary>
        float t;

        public void ShowIdleGroup()
        {
            Refresh();
        }

        public void ShowWorkGroup()
        {
            Refresh();
        }

        void ShowLaskRank()
        {
            // Uses the last rank field, LastPropsId; the Reward branch of Refresh calls ShowRank
            // with CurPropsId instead.
            ShowRank(parent.show.LastPropsId);
        }

        void ShowRank(int rank)
        {
            // Only 1, 2, 3, 4, 8, 16 and 32 have their own text. 32 is formatted into text 2158,
            // like the round labels elsewhere. Any other value, such as 0 or 64, falls to 2167.
            switch (rank)
            {
                case 1:
                    WorkText1.text = LanguageTools.GetText(2151);
                    break;
                case 2:
                    WorkText1.text = LanguageTools.GetText(2152);
                    break;
                case 3:
                    WorkText1.text = LanguageTools.GetText(2153);
                    break;
                case 4:
                    WorkText1.text = LanguageTools.GetText(2154);
                    break;
                case 8:
                    WorkText1.text = LanguageTools.GetText(2155);
                    break;
                case 16:
                    WorkText1.text = LanguageTools.GetText(2156);
                    break;
                case 32:
                    WorkText1.text = string.Format(LanguageTools.GetText(2158), 32);
                    break;
                default:
                    WorkText1.text = LanguageTools.GetText(2167);
                    break;
            }
        }

        /// <summary>
        /// hilt is the size of the current round, or 0 in audition stages, and decides which prefix
        /// goes before CurPropsId.
        /// </summary>
        void ShowCurRank(int hilt)
        {
            // Without IsEnter only text 2186 is shown and WorkText4 is emptied, so the win and
            // loss line appears only when IsEnter is true.
            if (parent.show.IsEnter == false)
            {
                WorkText2.text = LanguageTools.GetText(2186);
                WorkText4.text = string.Empty;
                return;
            }

            // With hilt 0, prefix 2172 is always used. CurPropsId 0 appends 2174; otherwise
            // CurPropsId is formatted into 2158, so CurPropsId 32 gives 2172 followed by 2158 with
            // 32.
            if (hilt == 0)
            {
                WorkText2.text = LanguageTools.GetText(2172);
                if (parent.show.CurPropsId == 0)
                {
                    WorkText2.text += LanguageTools.GetText(2174);
                }
                else
                {
                    WorkText2.text += string.Format(LanguageTools.GetText(2158), parent.show.CurPropsId);
                }
            }
            else
            {
                // For a round, CurPropsId 0 gives 2187 plus 2174. A CurPropsId larger than hilt,
                // e.g. 32 during the 16 round, takes prefix 2187; an equal or smaller one, e.g. 16
                // or 8, takes 2172.
                if (parent.show.CurPropsId == 0)
                {
                    WorkText2.text = LanguageTools.GetText(2187) + LanguageTools.GetText(2174);
                }
                else if (parent.show.CurPropsId > hilt)
                {
                    WorkText2.text = LanguageTools.GetText(2187) + string.Format(LanguageTools.GetText(2158), parent.show.CurPropsId);
                }
                else
                {
                    WorkText2.text = LanguageTools.GetText(2172) + string.Format(LanguageTools.GetText(2158), parent.show.CurPropsId);
                }

            }

            // WorkText4 shows CurWin and CurLose through text 2173.
            WorkText4.text = string.Format(LanguageTools.GetText(2173), parent.show.CurWin, parent.show.CurLose);
        }

        void ShowCurState(ArenaState state)
        {
            // Round stages build WorkText3 from a round part and a phase part. The round part is
            // 2158 formatted with 32, 16, 8 or 4, or 2175 for the 3 stages and 2144 for the 2
            // stages. The phase part is 2243 for Forbid, 2244 for Confirm, 2245 for Begin and 2246
            // for End. For example, Arena_State_16_Confirm gives 2158 with 16 followed by 2244.
            switch (state)
            {
                // These states and Arena_State_Reward leave WorkText3 with whatever text it had;
                // Refresh does not call ShowCurState for them.
                case ArenaState.Arena_State_None:
                    break;
                case ArenaState.Arena_State_Apply_Begin:
                    break;
                case ArenaState.Arena_State_Audition_Confirm:
                    break;
                case ArenaState.Arena_State_Audition_Empty:
                    break;
                // The three non-round states here use one text each, with no round part.
                case ArenaState.Arena_State_Audition_Begin:
                    WorkText3.text = LanguageTools.GetText(2240);
                    break;
                case ArenaState.Arena_State_Audition_End:
                    WorkText3.text = LanguageTools.GetText(2241);
                    break;
                case ArenaState.Arena_State_Guess_Begin:
                    WorkText3.text = LanguageTools.GetText(2242);
                    break;
                case ArenaState.Arena_State_32_Forbid:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_32_Confirm:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_32_Begin:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_32_End:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 32) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_16_Forbid:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_16_Confirm:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_16_Begin:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_16_End:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 16) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_8_Forbid:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_8_Confirm:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_8_Begin:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_8_End:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 8) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_4_Forbid:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_4_Confirm:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_4_Begin:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_4_End:
                    WorkText3.text = string.Format(LanguageTools.GetText(2158), 4) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_3_Forbid:
                    WorkText3.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_3_Confirm:
                    WorkText3.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_3_Begin:
                    WorkText3.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_3_End:
                    WorkText3.text = LanguageTools.GetText(2175) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_2_Forbid:
                    WorkText3.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2243);
                    break;
                case ArenaState.Arena_State_2_Confirm:
                    WorkText3.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2244);
                    break;
                case ArenaState.Arena_State_2_Begin:
                    WorkText3.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2245);
                    break;
                case ArenaState.Arena_State_2_End:
                    WorkText3.text = LanguageTools.GetText(2144) + LanguageTools.GetText(2246);
                    break;
                case ArenaState.Arena_State_8_Empty:
                    WorkText3.text = LanguageTools.GetText(2247);
                    break;
                case ArenaState.Arena_State_Reward:
                    break;
                default:
                    break;
            }
        }

        public void Refresh()
        {
            // OldShow alone selects the branch; a state not listed in the switch leaves both
            // groups and all labels as they were.
            ArenaState state = parent.show.OldShow;
            switch (state)
            {
                case ArenaState.Arena_State_None:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(false);
                    break;
                case ArenaState.Arena_State_Apply_Begin:
                    IdleGroup.SetActive(true);
                    WorkGroup.SetActive(false);
                    // The idle branches still fill WorkText1 through ShowLaskRank, although they
                    // activate IdleGroup.
                    ShowLaskRank();
                    IdleText1.text = LanguageTools.GetText(2251);
                    // For the countdown, the local clock is shifted by show.ServerTimeEnd minus
                    // show.ServerTimeEnd1, and the time left to show.EndTime is shown as whole
                    // hours, minutes and seconds. EndTime 2 h 15 m 40.7 s away prints 2, 15, 40.
                    // The same block recurs in the other idle branches.
                    TimeSpan baomingLeftTime2 = parent.show.ServerTimeEnd - parent.show.ServerTimeEnd1;
                    DateTime compositiontime2 = DateTime.Now.Add(baomingLeftTime2);
                    if (parent.show.EndTime > compositiontime2)
                    {

                        baomingLeftTime2 = parent.show.EndTime - compositiontime2;
                        IdleText2.text = string.Format(LanguageTools.GetText(2136), Math.Floor(baomingLeftTime2.TotalHours), baomingLeftTime2.Minutes, baomingLeftTime2.Seconds);
                    }
                    else
                    {
                        // After EndTime the countdown stays at 0, 0, 0.
                        IdleText2.text = string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                    }

                    break;
                case ArenaState.Arena_State_Audition_Confirm:
                    IdleGroup.SetActive(true);
                    WorkGroup.SetActive(false);
                    ShowLaskRank();
                    IdleText1.text = LanguageTools.GetText(2252);
                    TimeSpan baomingLeftTime = parent.show.ServerTimeEnd - parent.show.ServerTimeEnd1;
                    DateTime compositiontime = DateTime.Now.Add(baomingLeftTime);
                    if (parent.show.EndTime > compositiontime)
                    {
                        baomingLeftTime = parent.show.EndTime - compositiontime;
                        IdleText2.text = string.Format(LanguageTools.GetText(2136), Math.Floor(baomingLeftTime.TotalHours), baomingLeftTime.Minutes, baomingLeftTime.Seconds);
                    }
                    else
                    {
                        IdleText2.text = string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                    }
                    
                    break;
                case ArenaState.Arena_State_Audition_Empty:
                    IdleGroup.SetActive(true);
                    WorkGroup.SetActive(false);
                    ShowLaskRank();
                    IdleText1.text = LanguageTools.GetText(2253);
                    TimeSpan baomingLeftTime3 = parent.show.ServerTimeEnd - parent.show.ServerTimeEnd1;
                    DateTime compositiontime3 = DateTime.Now.Add(baomingLeftTime3);
                    if (parent.show.EndTime > compositiontime3)
                    {

                        baomingLeftTime3 = parent.show.EndTime - compositiontime3;
                        IdleText2.text = string.Format(LanguageTools.GetText(2136), Math.Floor(baomingLeftTime3.TotalHours), baomingLeftTime3.Minutes, baomingLeftTime3.Seconds);
                    }
                    else
                    {
                        IdleText2.text = string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                    }

                    break;
                case ArenaState.Arena_State_Audition_Begin:
                    // The work group shows only when IsEnter is true and CurPropsId is 0. IsEnter
                    // with a nonzero CurPropsId, or no IsEnter, shows the idle group with text
                    // 2254 and the countdown.
                    if ((parent.show.IsEnter == true) && (parent.show.CurPropsId == 0))
                    {
                        IdleGroup.SetActive(false);
                        WorkGroup.SetActive(true);
                        ShowCurRank(0);
                        ShowCurState(state);
                    }
                    else
                    {
                        IdleGroup.SetActive(true);
                        WorkGroup.SetActive(false);
                        ShowLaskRank();
                        IdleText1.text = LanguageTools.GetText(2254);
                        TimeSpan baomingLeftTime4 = parent.show.ServerTimeEnd - parent.show.ServerTimeEnd1;
                        DateTime compositiontime4 = DateTime.Now.Add(baomingLeftTime4);
                        if (parent.show.EndTime > compositiontime4)
                        {

                            baomingLeftTime4 = parent.show.EndTime - compositiontime4;
                            IdleText2.text = string.Format(LanguageTools.GetText(2136), Math.Floor(baomingLeftTime4.TotalHours), baomingLeftTime4.Minutes, baomingLeftTime4.Seconds);
                        }
                        else
                        {
                            IdleText2.text = string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                        }
                        
                    }

                    break;
                case ArenaState.Arena_State_Audition_End:
                case ArenaState.Arena_State_Guess_Begin:
                    // These two states use hilt 0, so ShowCurRank takes its audition branch.
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    ShowCurRank(0);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_32_Forbid:
                case ArenaState.Arena_State_32_Confirm:
                case ArenaState.Arena_State_32_Begin:
                case ArenaState.Arena_State_32_End:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    // Each round passes its size as hilt, so ShowCurRank compares CurPropsId with
                    // 32 here, then with 16, 8, 4, 3 and 2 in the later groups.
                    ShowCurRank(32);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_16_Forbid:
                case ArenaState.Arena_State_16_Confirm:
                case ArenaState.Arena_State_16_Begin:
                case ArenaState.Arena_State_16_End:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    ShowCurRank(16);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_8_Forbid:
                case ArenaState.Arena_State_8_Confirm:
                case ArenaState.Arena_State_8_Begin:
                case ArenaState.Arena_State_8_End:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    ShowCurRank(8);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_4_Forbid:
                case ArenaState.Arena_State_4_Confirm:
                case ArenaState.Arena_State_4_Begin:
                case ArenaState.Arena_State_4_End:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    ShowCurRank(4);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_3_Forbid:
                case ArenaState.Arena_State_3_Confirm:
                case ArenaState.Arena_State_3_Begin:
                case ArenaState.Arena_State_3_End:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    ShowCurRank(3);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_2_Forbid:
                case ArenaState.Arena_State_2_Confirm:
                case ArenaState.Arena_State_2_Begin:
                case ArenaState.Arena_State_2_End:
                    IdleGroup.SetActive(false);
                    WorkGroup.SetActive(true);
                    ShowCurRank(2);
                    ShowCurState(state);
                    break;
                case ArenaState.Arena_State_8_Empty:
                    // The work group shows with hilt 8 only when IsEnter is true; otherwise the
                    // idle group gets text 2256 and the countdown.
                    if (parent.show.IsEnter == true)
                    {
                        IdleGroup.SetActive(false);
                        WorkGroup.SetActive(true);
                        ShowCurRank(8);
                        ShowCurState(state);
                         
                    }
                    else
                    {
                        IdleGroup.SetActive(true);
                        WorkGroup.SetActive(false);
                        ShowLaskRank();
                        IdleText1.text = LanguageTools.GetText(2256);
                        TimeSpan baomingLeftTime5 = parent.show.ServerTimeEnd - parent.show.ServerTimeEnd1;
                        DateTime compositiontime5 = DateTime.Now.Add(baomingLeftTime5);
                        if (parent.show.EndTime > compositiontime5)
                        {
                            baomingLeftTime5 = parent.show.EndTime - compositiontime5;
                            IdleText2.text = string.Format(LanguageTools.GetText(2136), Math.Floor(baomingLeftTime5.TotalHours), baomingLeftTime5.Minutes, baomingLeftTime5.Seconds);
                        }
                        else
                        {
                            IdleText2.text = string.Format(LanguageTools.GetText(2136), 0, 0, 0);
                        }
                    }

                    break;
                case ArenaState.Arena_State_Reward:
                    IdleGroup.SetActive(true);
                    WorkGroup.SetActive(false);
                    // Shows the current rank CurPropsId through ShowRank and empties IdleText2, so
                    // no countdown runs in this state.
                    ShowRank(parent.show.CurPropsId);
                    IdleText1.text = LanguageTools.GetText(2255);
                    IdleText2.text = string.Empty;
                    break;
            }
        }

        // Update is called once per frame
        void Update()
        {
            // Rebuilds the panel only after more than 0.25 s has built up. Resetting to 0 drops
            // the excess, so labels and countdown update slightly less than four times a second.
            t += Time.deltaTime;
            if (t > 0.25f)
            {
                Refresh();
                t = 0;
            }
        }


    }
}
