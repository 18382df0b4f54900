/*
 * Battle state. Enter clears the shared result flag, opens the MineralSelectAttacks page and
 * destroys the back image. Once that page sets the flag, the current mine's m_bIsDefend decides
 * the next state. If it is set, the state clears it and goes to defend. Otherwise it goes back to
 * waiting.
 */
using UnityEngine;

using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Datacenter;
using NetWork.Layer;
using UI;

namespace Mineral.FSM
{
    public class MineralToBattle : FSMState
    {
        private MineralControl m_kMineralState;

        public MineralToBattle(StateID id, FSMControl control)
            : base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
        }

        public override StateID CheckTransitions()
        {
            if(StaticData.myGumuInfo.m_bShowAttackOrDepend)
            {
                if (GumuPage.curMineralInfo.m_bIsDefend)
                {
                    // Cleared so that the next visit starts without a defend request.
                    GumuPage.curMineralInfo.m_bIsDefend = false;
                    return StateID.UI_MINERAL_DEFEND;
                }
                else
                {
                    return StateID.UI_MINERAL_WAIT;
                }               
            }

            return this.GlobalState;
        }

        public override void Enter()
        {
            base.Enter();
            StaticData.myGumuInfo.m_bShowAttackOrDepend = false;

            PageManager.GetInstance().OpenPage("MineralSelectAttacks", string.Empty);
            Object.Destroy(m_kMineralState.m_trBImg);
        }

        public override void Exit()
        {
            Debug.Log("MineralToBattle Exit!");
            StaticData.myGumuInfo.m_bShowAttackOrDepend = false;
        }
    }
}
