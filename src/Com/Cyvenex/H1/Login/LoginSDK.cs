/*
 * Login state that calls SDKTools.Login on each entry; on failure it shows the returned error in a
 * box that takes SDKLogin as its callback.
 */
using UnityEngine;

namespace Com.Cyvenex.H1.Login
{
    public class LoginSDK : FSMState
    {
        public LoginSDK(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override void Enter()
        {
            SDKLogin();
            base.Enter();
        }

        private void SDKLogin()
        {
            string l_error;
            if (!SDKTools.Login(out l_error))
            {
                BoxManager.CleanAllBox();
                BoxManager.CreateOneDelMsgBox(l_error, SDKLogin);
            }
        }
    }
}
