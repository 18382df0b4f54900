/*
 * Waits for the player to page between bracket rounds. On entry it sets the round title and shows
 * the left and right arrows depending on where battleType lies between 32 and the smallest round
 * that has battles. Left and Right are called through ArenaBattleViewCtrl while this state is
 * current. They pick nextBattleType one step along the sequence 2, 3, 4, 8, 16, 32 and raise a
 * flag, which CheckTransitions turns into the to-left or to-right state. The flags are cleared on
 * both Enter and Exit, so a press never carries over into a later visit.
 */
using Com.Cyvenex.H1.Communication;
using UnityEngine;

namespace Arena
{
    public class ABVIdle : FSMState
    {
        private ArenaBattleViewCtrl ctrl;
        /// <summary>
        /// Set by Left or Right, and read by CheckTransitions on the next machine update.
        /// </summary>
        private bool left;
        private bool right;

        public ABVIdle(StateID sid, FSMControl ctrl) : base(sid, ctrl)
        {
            this.ctrl = (ArenaBattleViewCtrl)this.fsmControl;
        }

        public override void Enter()
        {
            this.left = false;
            this.right = false;
            this.ctrl.page.battleTitle.text = ChangeTitle(this.ctrl.battleType);

            // battleType 0 is what ABVCreate sets when no round has battles, so there is nothing
            // to page to.
            if (this.ctrl.battleType == 0)
            {
                this.ctrl.page.btnLeft.SetActive(false);
                this.ctrl.page.btnRight.SetActive(false);
            }
            else
            {
                // Left steps toward 32, so its arrow is hidden at 32. Right steps toward the
                // smallest populated round. If only the 16 and 32 lists have battles, Min2 returns
                // 16 and the right arrow is hidden at 16.
                this.ctrl.page.btnLeft.SetActive((this.ctrl.battleType < 32));
                this.ctrl.page.btnRight.SetActive((this.ctrl.battleType > this.Min2()));
            }
        }

        public override StateID CheckTransitions()
        {
            // Left is checked first, so if both flags are set the to-left state wins.
            if (this.left)
            {
                return StateID.UI_ARENA_BATTLE_VIEW_TOLEFT;
            }

            if (this.right)
            {
                return StateID.UI_ARENA_BATTLE_VIEW_TORIGHT;
            }

            return this.stateID;
        }

        public override void Exit()
        {
            this.left = false;
            this.right = false;
        }

        /// <summary>
        /// Steps one round up the ladder; 32 stays at 32 and any unlisted value is kept as is. The
        /// flag is raised even when the round does not change, so the to-left state still runs and
        /// rebuilds the same round.
        /// </summary>
        public void Left()
        {
            this.left = true;

            if (this.ctrl.battleType == 2)
            {
                this.ctrl.nextBattleType = 3;
            }
            else if (this.ctrl.battleType == 3)
            {
                this.ctrl.nextBattleType = 4;
            }
            else if (this.ctrl.battleType == 4)
            {
                this.ctrl.nextBattleType = 8;
            }
            else if (this.ctrl.battleType == 8)
            {
                this.ctrl.nextBattleType = 16;
            }
            else if (this.ctrl.battleType == 16)
            {
                this.ctrl.nextBattleType = 32;
            }
            else if (this.ctrl.battleType == 32)
            {
                this.ctrl.nextBattleType = 32;
            }
            else
            {
                this.ctrl.nextBattleType = this.ctrl.battleType;
            }
        }

        /// <summary>
        /// Mirror of Left: steps one round down, stays at 2 at the bottom, and keeps unlisted
        /// values. The flag is raised in every case.
        /// </summary>
        public void Right()
        {
            this.right = true;

            if (this.ctrl.battleType == 32)
            {
                this.ctrl.nextBattleType = 16;
            }
            else if (this.ctrl.battleType == 16)
            {
                this.ctrl.nextBattleType = 8;
            }
            else if (this.ctrl.battleType == 8)
            {
                this.ctrl.nextBattleType = 4;
            }
            else if (this.ctrl.battleType == 4)
            {
                this.ctrl.nextBattleType = 3;
            }
            else if (this.ctrl.battleType == 3)
            {
                this.ctrl.nextBattleType = 2;
            }
            else if (this.ctrl.battleType == 2)
            {
                this.ctrl.nextBattleType = 2;
            }
            else
            {
                this.ctrl.nextBattleType = this.ctrl.battleType;
            }
        }

        /// <summary>
        /// Rounds 32, 16 and 8 fill one shared format text with the round and the round after it;
        /// for example, 16 is formatted with 16 and 8. Rounds 4, 3 and 2 use fixed texts, and any
        /// other value, including 0, gives an empty title.
        /// </summary>
        internal static string ChangeTitle(int battleType)
        {
            switch(battleType)
            {
                case 32:
                    return string.Format(LanguageTools.GetText(2142), 32, 16);
                case 16:
                    return string.Format(LanguageTools.GetText(2142), 16, 8);
                case 8:
                    return string.Format(LanguageTools.GetText(2142), 8, 4);
                case 4:
                    return LanguageTools.GetText(2143);
                case 3:
                    return LanguageTools.GetText(2175);
                case 2:
                    return LanguageTools.GetText(2144);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the smallest round number whose list has battles. It returns 32 whenever the 2
        /// to 16 lists are all empty, even if infoList32 is empty too.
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
    }
}
