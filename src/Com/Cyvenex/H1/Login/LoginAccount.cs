/*
 * Login state for typed account credentials: on entry it resets its flag and hands itself to
 * LoginUI, whose Register and Login buttons call back into it. Each call posts one HTTP request,
 * and on a successful reply Done records the account in LoginManager and raises m_bDone. The state
 * machine polls CheckTransitions, which moves to LOGIN_GET_ZONE once that flag is set.
 */
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class LoginAccount : FSMState
    {
        /// <summary>
        /// Set only by Done; cleared on every Enter so re-entering the state waits for a new reply.
        /// </summary>
        private bool m_bDone;

        public LoginAccount(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override void Enter()
        {
            m_bDone = false;
            ((LoginLogic)m_loginControl).m_loginUI.ShowAccountUI(this);
            base.Enter();
        }

        public override void Exit()
        {
            ((LoginLogic)m_loginControl).m_loginUI.HideAccountUI();
            base.Exit();
        }

        public override StateID CheckTransitions()
        {
            return m_bDone ? StateID.LOGIN_GET_ZONE : m_StateID;
        }

        public void Register(string pAccount, string pPassword)
        {
            CSRegister l_register = new CSRegister();
            l_register.account = pAccount;
            l_register.password = pPassword;
            l_register.platformId = SDKTools.m_iPlatformId;
            NetManager.instance.SendHttp(10006, l_register, delegate(Packet pPacket, bool pResult)
            {
                // A failed reply is ignored: the flag stays false and the panel remains open for
                // another attempt.
                if (pResult)
                {
                    Done(((SCRegister)pPacket.csb).accountId, pAccount, pPassword);
                }
            }, true);
        }

        public void Login(string pAccount, string pPassword)
        {
            CSLogin l_login = new CSLogin();
            l_login.account = pAccount;
            l_login.password = pPassword;
            l_login.platformId = SDKTools.m_iPlatformId;
            NetManager.instance.SendHttp(10008, l_login, delegate(Packet pPacket, bool pResult)
            {
                if (pResult)
                {
                    Done(((SCLogin)pPacket.csb).accountId, pAccount, pPassword);
                }
            }, true);
        }

        private void Done(long pAccountId, string pAccount, string pPassword)
        {
            // Stores the id and persists the account name and login type before the flag flips, so
            // the next state can read accountInfo.ID.
            LoginManager.instance.SetAccount(pAccountId, pAccount, pPassword, LoginManager.LoginType.LOGIN_TYPE_ACCOUNT);
            m_bDone = true;
        }
    }
}
