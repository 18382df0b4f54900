namespace Mineral.FSM
{
    // The mine page's resting state: each user action picks the state to go to next.
    public class MineralWaitUser : FSMState
    {
        private MineralControl m_kMineralState;
        private StateID m_eNext;

        public MineralWaitUser(StateID id, FSMControl control)
            : base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
        }

        public override StateID CheckTransitions()
        {
            return m_eNext;
        }

        // The arrows show which way another mine lies from the one now in front (after a move too).
        public override void Enter()
        {
            m_eNext = this.GlobalState;
            m_kMineralState.ShowArrow();
        }

        public void GotoFind()
        {
            m_eNext = StateID.UI_MINERAL_FIND;
        }

        public void GotoMove(int index)
        {
            m_kMineralState.m_nBImgIndex = index;
            m_eNext = StateID.UI_MINERAL_MOVE;
        }

        public void GotoHistory()
        {
            m_eNext = StateID.UI_MINERAL_HISTORY;
        }

        public void GotoBattleBefore()
        {
            m_eNext = StateID.UI_MINERAL_BATTLE;
        }

        public void GotoSetDefend()
        {
            m_eNext = StateID.UI_MINERAL_DEFEND;
        }
    }
}
