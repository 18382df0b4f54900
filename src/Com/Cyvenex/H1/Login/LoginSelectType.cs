/*
 * Login-method chooser state. Enter clears the choice and shows the selection UI, and code outside
 * this class sets the public m_loginType. CheckTransitions then moves to quick or account login
 * and records the choice in AppStoreCtrl.m_bQuickLogin.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using LitJson;

namespace Com.Cyvenex.H1.Login
{
    public class LoginSelectType : FSMState
    {

        /// <summary>
        /// Set from outside this class. While it stays LOGIN_TYPE_NO, CheckTransitions keeps the
        /// machine in this state.
        /// </summary>
        public LoginManager.LoginType m_loginType;

        public LoginSelectType(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override StateID CheckTransitions()
        {
            if (m_loginType==LoginManager.LoginType.LOGIN_TYPE_QUICK)
            {
                AppStoreCtrl.m_bQuickLogin = true;
                return StateID.LOGIN_QUICK;
            }
            if (m_loginType == LoginManager.LoginType.LOGIN_TYPE_ACCOUNT)
            {
                AppStoreCtrl.m_bQuickLogin = false;
                
                return StateID.LOGIN_ACCOUNT_REGISTER_LOGIN;
            }

            return m_StateID;
        }

        public override void Enter()
        {
            // Reset on each entry so that a choice left from an earlier visit can't cause an
            // immediate transition.
            m_loginType = LoginManager.LoginType.LOGIN_TYPE_NO;
            ((LoginLogic)m_loginControl).m_loginUI.ShowLoginTypeUI();
            base.Enter();
        }

        public override void Exit()
        {
            ((LoginLogic)m_loginControl).m_loginUI.HideLoginTypeUI();
            
            base.Exit();
        }
    }
}
