/*
 * Final unzip-machine state. Enter fills the slider, records the server version in the version
 * file and merges the local and server versions into LocalVersion. It then sets m_bUnzipDone so
 * LoginUnZip can leave, applies the debug-mode overrides and shows the version on the login UI.
 */
using UnityEngine;
using System.IO;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipEnd : FSMState
    {
        UnzipControl l_unzipControl;

        public UnzipEnd(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            l_unzipControl = (UnzipControl) fsmControl;
        }

        public override void Enter()
        {
            l_unzipControl.SetPercent(1.0f);

            SetVersionFile();

            l_unzipControl.SetPwd();

            l_unzipControl.m_bUnzipDone = true;

            DebugModeServerPath();

            l_unzipControl.m_logic.m_loginUI.SetVersion(l_unzipControl.LocalVersion);
            base.Enter();
        }

        void SetVersionFile()
        {
            // Overwrites the file, so UnzipEnter reads this server version on the next start.
            StreamWriter l_write = new StreamWriter(l_unzipControl.VersionFilePath, false);
            l_write.Write(l_unzipControl.ServerVersion);
            l_write.Close();

            string[] l_sFileVersion = l_unzipControl.LocalVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);

            string[] l_sServerVersion = l_unzipControl.ServerVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);

            SDKTools.SDKPrintLog("State UnzipEnd:\nLocal version is " + l_unzipControl.LocalVersion + "\nServer version is " + l_unzipControl.ServerVersion);

            // With five parts each, parts 0, 1 and 4 come from the local version and parts 2 and 3
            // from the server. For example, local "1.0.3.7.9" and server "2.1.4.2.8" give
            // "1.0.4.2.9". Otherwise the server version is used whole.
            if (l_sFileVersion.Length < 5 || l_sServerVersion.Length < 5)
            {
                l_unzipControl.LocalVersion = l_unzipControl.ServerVersion;
            }
            else
            {
                l_unzipControl.LocalVersion = l_sFileVersion[0] + "." + l_sFileVersion[1] + "." + l_sServerVersion[2] + "." + l_sServerVersion[3] + "." + l_sFileVersion[4];
            }
        }

        private void DebugModeServerPath()
        {
            if (l_unzipControl.m_bDebugMode)
            {
                l_unzipControl.m_logic.m_loginUI.SetVersion(StaticData.version);
                // Only platform id 1 switches the HTTP connection and StaticData.m_sServerPath to
                // m_sAppUrl.
                if (SDKTools.m_iPlatformId == 1)
                {
                    NetManager.instance.ReconnectHttp(l_unzipControl.m_sAppUrl);
                    StaticData.m_sServerPath = l_unzipControl.m_sAppUrl;
                    Debug.Log("Reconnect url is: " + l_unzipControl.m_sAppUrl);
                }
                
                AppStoreCtrl.m_bQuickLogin = false;
                // This runs before the SetVersion call in Enter, so in debug mode that call also
                // shows StaticData.version.
                l_unzipControl.LocalVersion = StaticData.version;

                SDKTools.SDKPrintLog("State UnzipEnd:\nDebug mode server path is " + StaticData.m_sServerPath + "\nlocal version is " + StaticData.version);
            }
        }
    }
}
