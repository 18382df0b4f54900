/*
 * Base class for the battle states. Each state holds its owning BattleManager and its own state
 * tag. Subclasses override Enter, Leave, OrderedUpdate and Clear.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public partial class BattleFieldState
    {
        public BattleManager mParent = null;
        public BattleStateType mState;

        public BattleFieldState(BattleManager manager)
        {
            mParent = manager;
        }

        public virtual void Enter()
        {
        }
        public virtual void Leave()
        {
        }
        /// <summary>
        /// The default tick advances attackers before defenders. Null lists, empty lists and null
        /// entries are skipped.
        /// </summary>
        public virtual void OrderedUpdate(float deltaTime)
        {
            List<BattleCharactor> charactors = this.mParent.mAttackers;
            if (charactors != null && charactors.Count > 0)
            {
                foreach (BattleCharactor ch in charactors)
                {
                    if (ch != null)
                    {
                        ch.OrderedUpdate(deltaTime);
                    }
                }
            }
            charactors = this.mParent.mDefenders;
            if (charactors != null && charactors.Count > 0)
            {
                foreach (BattleCharactor ch in charactors)
                {
                    if (ch != null)
                    {
                        ch.OrderedUpdate(deltaTime);
                    }
                }
            }
        }
        public virtual void Clear()
        {
        }
        /// <summary>
        /// This forwards to the manager's SwitchState. Subclasses also call mParent.SwitchState
        /// directly.
        /// </summary>
        public void SwitchTo(BattleStateType type)
        {
            this.mParent.SwitchState(type);
        }
    }
}
