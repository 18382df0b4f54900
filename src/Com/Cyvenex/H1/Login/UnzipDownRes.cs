/*
 * Unzip-machine state for the resource stage. Enter only sets the slider label, and
 * CheckTransitions returns LOGIN_UNZIP_END on every call, so the machine moves straight to the end
 * state.
 */
using UnityEngine;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipDownRes : FSMState
    {
        private UnzipControl m_control;

        public UnzipDownRes(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            m_control = (UnzipControl) m_loginControl;
        }

        public override void Enter()
        {
            m_control.SetState((int)UnzipControl.SLIDER_STATE.download_res);


            
            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            return StateID.LOGIN_UNZIP_END;
        }

    }
}
