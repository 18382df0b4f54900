/*
 * Final battle state. Enter resets the timeout flag, removes both camps, empties the object pools
 * and delayed events, and hands control from the battle back to the UI.
 */
using UnityEngine;

namespace Battle
{
    public class BattleEndState : BattleFieldState
    {
		 public BattleEndState(BattleManager battle) : base(battle)
        {
            mState = BattleStateType.END;
        }

        public override void Enter()
        {
            mParent.mIsTimeover = false;
            mParent.ClearCharactors(CampType.BOTH);
            ObjectPoolManager.ClearAll();
            EventDelayManger.GetInstance().ClearAllEvent();
            ManagerController.Instance.BattleToUI(false);
        }

        public override void Leave()
        {
          
        }

        /// <summary>
        /// This empty override replaces the base tick, so no character is updated here.
        /// </summary>
        public override void OrderedUpdate(float deltaTime)
        {
          
        }
    }
}
