/*
 * Login state that, on entry, posts a quick login carrying the saved account name, which is empty
 * when none was stored. A failed reply shows message 2808 with SendQuickLogin as the retry
 * callback; a successful one stores the returned id, account and password as a quick login and
 * moves to LOGIN_GET_ZONE.
 */
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class LoginQuick : FSMState
    {
        private bool m_bDone;

        public LoginQuick(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override void Enter()
        {
            m_bDone = false;
            SendQuickLogin();
            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            return m_bDone ? StateID.LOGIN_GET_ZONE : m_StateID;
        }

        private void SendQuickLogin()
        {
            CSQuickLogin l_login = new CSQuickLogin();
            l_login.account = LoginManager.GetSavedAccount();
            l_login.platformId = SDKTools.m_iPlatformId;
            NetManager.instance.SendHttp(10004, l_login, QuickLoginDone, true);
        }

        private void QuickLoginDone(Packet pPacket, bool pResult)
        {
            if (!pResult)
            {
                BoxManager.CleanAllBox();
                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2808), SendQuickLogin);
                return;
            }
            SCQuickLogin l_reply = (SCQuickLogin)pPacket.csb;
            // Uses the account values from the reply, not the request, so the saved name becomes
            // whatever the server returned.
            LoginManager.instance.SetAccount(l_reply.accountId, l_reply.account, l_reply.password, LoginManager.LoginType.LOGIN_TYPE_QUICK);
            m_bDone = true;
        }
    }
}
