/*
 * Login-machine state that runs the nested UnzipControl state machine. Enter builds a fresh
 * UnzipControl and Update forwards each tick to it. Once the control sets m_bUnzipDone,
 * CheckTransitions picks the next login state. Exit hides the progress slider, copies the
 * control's LocalVersion into LoginLogic.m_sCurVersion and drops the control.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class LoginUnZip : FSMState
    {

        private LoginLogic m_logic;

        private UnzipControl l_UnzipControl;

        public LoginUnZip(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            m_logic = (LoginLogic)m_loginControl;
            
        }

        public override StateID CheckTransitions()
        {
            if (l_UnzipControl.m_bUnzipDone)
            {
                // When m_bIsOfficial is set, a stored login type of LOGIN_TYPE_NO leads to the
                // method chooser and any other value goes straight to quick login. Otherwise the
                // SDK login state is used.
                if (SDKTools.m_bIsOfficial)
                {
                    if (LoginManager.GetLoginType() == LoginManager.LoginType.LOGIN_TYPE_NO)
                    {
                        return StateID.LOGIN_SELECT_TYPE;
                    }

                    if (LoginManager.GetLoginType() != LoginManager.LoginType.LOGIN_TYPE_NO)
                    {
                        return StateID.LOGIN_QUICK;
                    }
                }
                else
                {
                    Debug.Log("平台登陆");
                    return StateID.LOGIN_SDK_LOGIN;
                }
            }
            
            return m_StateID;
        }

        public override void Enter()
        {
            l_UnzipControl = new UnzipControl(m_logic);
            base.Enter();
        }

        public override void Update(float pProcess)
        {
            l_UnzipControl.Update(pProcess);
        }

        public override void Exit()
        {
            m_logic.m_loginUI.HideSliderUI();
            // Read here because the control is released on the next line.
            LoginLogic.m_sCurVersion = l_UnzipControl.LocalVersion;
            l_UnzipControl = null;
            base.Exit();
            SDKTools.SDKPrintLog("State LoginUnzip:\nCurrent version is " + LoginLogic.m_sCurVersion);
        }
    }
}
