/*
 * Brief slow-motion finish. Enter shows and plays the result object, sets time scale to 0.3 and
 * calls ClearObj on the winning side. OrderedUpdate restores normal speed after 0.3 seconds and
 * goes to CELEBRATE after 2 seconds.
 */
using UnityEngine;

namespace Battle
{
    public class LastAttackState : BattleFieldState
    {
        public LastAttackState(BattleManager manager)
            : base(manager)
        {
            mState = BattleStateType.LAST_ATTACK_STATE;
        }

        public override void Enter()
        {
            mParent.mResult.SetActive(true);
            
            mParent.mResult.animation.Play();
            Time.timeScale = 0.3f;
            mTimer = 0.0f;
            
            

            if (mParent.mIsAttackerWin)
            {
                foreach(BattleCharactor ch in mParent.mAttackers)
                {
                    ch.ClearObj();
                }
            }
            else
            {
                foreach (BattleCharactor ch in mParent.mDefenders)
                {
                    ch.ClearObj();
                }
            }

        }

        private float mTimer;
        public override void OrderedUpdate(float deltaTime)
        {   
            mTimer += deltaTime;
            if (mTimer >= 2f)
            {
                mParent.SwitchState(BattleStateType.CELEBRATE);
            }
            else if (mTimer> 0.3f)
            {
                Time.timeScale = 1.0f;
            }

        }

        /// <summary>
        /// Restores normal speed even when the state exits before the 0.3 second mark.
        /// </summary>
        public override void Leave()
        {
            Time.timeScale = 1.0f;
        }


    }
}
