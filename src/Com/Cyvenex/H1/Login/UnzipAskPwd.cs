/*
 * Unzip-machine state that uses the database bundled with the app. Enter sets the slider label,
 * clears m_sPwd and m_sDownloadData, and writes the bytes of the DB/H1 resource to the control's
 * ZipPath. Both flags are set inside Enter, so CheckTransitions moves on to
 * LOGIN_UNZIP_GET_SQLITE, which unzips that file.
 */
using UnityEngine;
using System.IO;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipAskPwd : FSMState
    {
        private UnzipControl u_unzipControl;

        private bool l_bAskPwd;

        private bool l_bLocalSQL;

        public UnzipAskPwd(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            u_unzipControl = (UnzipControl)m_loginControl;
        }

		public override void Enter()
		{
		    l_bAskPwd = false;
		    l_bLocalSQL = false;
            //本地检测版本过程
		    u_unzipControl.SetState((int) UnzipControl.SLIDER_STATE.check_local_version);

		    AskVersionPwd();

		    base.Enter();
		}

        public override StateID CheckTransitions()
        {
            if (l_bAskPwd && l_bLocalSQL)
            {
                return StateID.LOGIN_UNZIP_GET_SQLITE;
            }

            return m_StateID;
        }

	    public override void Exit()
	    {
	        // SetPercent maps 0.5 to 0.625 on the slider (0.25 + 0.75 × 0.5).
	        u_unzipControl.SetPercent(0.5f);
            base.Exit();
	    }

        private void AskVersionPwd()
        {
            CSSqliteUnzipPwd l_askVerPwd = new CSSqliteUnzipPwd();
            l_askVerPwd.version = u_unzipControl.LocalVersion + "|" + SDKTools.m_iPlatformId;
            u_unzipControl.m_sPwd = string.Empty;
            u_unzipControl.m_sDownloadData = string.Empty;
            l_bAskPwd = true;

            GetLocalDBFile();
        }

        void GetLocalDBFile()
        {
            TextAsset l_myBytes = Resources.Load<TextAsset>("DB/H1");
            // Overwrites any zip already at ZipPath; the asset is unloaded once its bytes are on
            // disk.
            File.WriteAllBytes(u_unzipControl.ZipPath, l_myBytes.bytes);
            Resources.UnloadAsset(l_myBytes);
            l_bLocalSQL = true;
        }
    }
}
