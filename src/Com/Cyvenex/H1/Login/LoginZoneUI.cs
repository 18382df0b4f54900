/*
 * Zone-list state: Enter clears m_bChangeZone and shows LoginManager.instance.m_zoneList, and Exit
 * hides the list again.
 */
using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    /// <summary>
    /// Login zone user interface.
    /// </summary>
    public class LoginZoneUI : FSMState
    {
        //从选择分区界面点击切换后，需要重新获取分区列表数据
        public bool m_bChangeZone;

        public LoginZoneUI(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override StateID CheckTransitions()
        {
            if (m_bChangeZone)
            {
                return StateID.LOGIN_GET_ZONE;
            }
            return m_StateID;
        }

        public override void Enter()
        {
            // Cleared on each entry. Once the UI sets it, CheckTransitions leaves for
            // LOGIN_GET_ZONE instead of staying here.
            m_bChangeZone = false;
            ((LoginLogic)m_loginControl).m_loginUI.ShowServerListUI(LoginManager.instance.m_zoneList);
            base.Enter();
        }

        public override void Exit()
        {
            ((LoginLogic)m_loginControl).m_loginUI.HideServerListUI();
            base.Exit();
        }
    }
}
