/*
 * Unzip-machine state that extracts ZipPath into DBPath with m_sPwd through LoginManager.UnzipFile
 * during Enter. A failed unzip or an empty result deletes the database file, and the zip is
 * removed in every case. A failure also shows a box whose button sets l_bDone. CheckTransitions
 * then goes to resources or to the end after success, or back to LOGIN_UNZIP_CHECK_APP after
 * failure.
 */
using UnityEngine;
using System.IO;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipGetSql : FSMState
    {
        private UnzipControl u_control;

        private bool l_bDone;

        private bool l_bUnzip;

        public UnzipGetSql(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            u_control = (UnzipControl) m_loginControl;
        }

        public override void Enter()
        {
            l_bDone = false;
            l_bUnzip = false;
            u_control.SetState((int)UnzipControl.SLIDER_STATE.unzip_sqlite);
            UnzipFile();
            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            if (l_bDone)
            {
                if (l_bUnzip)
                {
                    if (u_control.m_bHadNewRes)
                    {
                        return StateID.LOGIN_UNZIP_DOWN_RES;
                    }


                    return StateID.LOGIN_UNZIP_END;
                }

                // After a failure the database file is gone, so UnzipCheckApp's CheckNeedPwd sets
                // l_bHaveFile. Unless new data is flagged, the bundled database is tried next.
                return StateID.LOGIN_UNZIP_CHECK_APP;
            }

            return m_StateID;
        }

        public override void Exit()
        {
            if (l_bUnzip)
            {
                if (u_control.m_bHadNewRes)
                {
                    // The slider shows 0.7 when resources are still to come and 0.925 otherwise;
                    // nothing is set after a failure.
                    u_control.SetPercent(0.6f);
                }
                else
                {
                    u_control.SetPercent(0.9f);
                }
               
            }
            base.Exit();
        }

        private void UnzipFile()
        {
            l_bUnzip = LoginManager.instance.UnzipFile(u_control.ZipPath, u_control.DBPath, u_control.m_sPwd);
            SDKTools.SDKPrintLog("State UnzipGetSql:\nZip's path is " + u_control.ZipPath + "\nDB's path is " + u_control.DBPath);
            if (!l_bUnzip)
            {
                Debug.LogError("Unzip DBFile was wrong!!!");
                if (File.Exists(u_control.DBPath))
                {
                    File.Delete(u_control.DBPath);
                }
            }
            else
            {
                if (File.Exists(u_control.DBPath))
                {
                    FileInfo l_info = new FileInfo(u_control.DBPath);
                    Debug.Log("DB's length is: " + l_info.Length);
                    // A zero-length database counts as a failed unzip even when UnzipFile reported
                    // success.
                    if (l_info.Length <= 0)
                    {
                        l_bUnzip = false;
                        l_info.Delete();
                    }
                }
            }

            if (File.Exists(u_control.ZipPath))
            {
                File.Delete(u_control.ZipPath);
            }

            if (l_bUnzip)
                l_bDone = true;
            else
                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2803), delegate { l_bDone = true; });
        }
    }
}
