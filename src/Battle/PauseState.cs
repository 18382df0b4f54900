/*
 * State that does nothing. Its empty OrderedUpdate replaces the base tick, so no character is
 * updated while paused.
 */
using UnityEngine;

namespace Battle
{
    public class PauseState : BattleFieldState
    {
        
        public PauseState(BattleManager manager)
            : base(manager)
        {
            mState = BattleStateType.PAUSE;
        }

        public override void Enter()
        {

        }

        public override void Leave()
        {
            
        }

        public override void OrderedUpdate(float deltaTime)
        {

        }
    }
}
