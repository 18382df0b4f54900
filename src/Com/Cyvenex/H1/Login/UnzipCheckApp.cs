/*
 * Unzip-machine state that decides what to update. CheckApp turns the '|'-separated
 * m_sDownloadData from the version reply into flags on UnzipControl, and CheckNeedPwd looks at the
 * extracted database file. CheckTransitions then picks, in this order, the SQLite download, the
 * bundled database, the resource download or the end state. When the reply asks for a new app,
 * l_bHaveData is cleared and a message box holds the machine here. A forced update opens m_sAppUrl
 * and quits; an optional one can be declined to carry on.
 */
using UnityEngine;
using System.IO;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipCheckApp : FSMState
    {
        private UnzipControl u_control;

        private bool l_bHaveData;

        private bool l_bHaveFile;

        public UnzipCheckApp(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            u_control = (UnzipControl)fsmControl;
        }

        public override void Enter()
        {
            // Set true before CheckApp runs; CheckApp clears it only when an app update box is
            // shown.
            l_bHaveData = true;
            l_bHaveFile = false;

            CheckApp();
            CheckNeedPwd();

            u_control.SetPercent(0.3f);

            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            // Order matters: new data beats a missing or small local database, which in turn beats
            // new resources.
            if (l_bHaveData)
            {
                if (u_control.m_bHadNewData)
                {
                    return StateID.LOGIN_UNZIP_DOWN_SQLITE;
                }

                if (l_bHaveFile)
                {
                    return StateID.LOGIN_UNZIP_ASK_PWD;
                }

                if (u_control.m_bHadNewRes)
                {
                    return StateID.LOGIN_UNZIP_DOWN_RES;
                }

                return StateID.LOGIN_UNZIP_END;
            }

            return m_StateID;
        }

        private void CheckApp()
        {
            u_control.m_bHadNewData = false;
            u_control.m_bHadNewRes = false;
            u_control.m_bNeedNewApp = false;
            u_control.m_bCanNewApp = false;
            AppStoreCtrl.SetIsAudit(false);
            AppStoreCtrl.SetCurPlatformId(SDKTools.m_iPlatformId);
            // Each token sets one flag: "1" m_bHadNewData, "2" m_bHadNewRes, "3" m_bNeedNewApp,
            // "4" m_bCanNewApp, and "6" m_bDebugMode plus audit. Other tokens are ignored, and
            // m_bDebugMode is not reset above like the other four. For example, "1|2" sets both
            // m_bHadNewData and m_bHadNewRes.
            string[] l_sDownloadDataValue = u_control.m_sDownloadData.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in l_sDownloadDataValue)
            {
                if (item.Equals("1"))
                {
                    u_control.m_bHadNewData = true;
                    continue;
                }

                if (item.Equals("2"))
                {
                    u_control.m_bHadNewRes = true;
                    continue;
                }

                if (item.Equals("3"))
                {
                    u_control.m_bNeedNewApp = true;
                    continue;
                }

                if (item.Equals("4"))
                {
                    u_control.m_bCanNewApp = true;
                    continue;
                }

                if (item.Equals("6"))
                {
                    u_control.m_bDebugMode = true;
                    AppStoreCtrl.SetIsAudit(true);
                    continue;
                }
            }

            SDKTools.SDKPrintLog("State UnzipCheckApp:\nHad new data is " + u_control.m_bHadNewData + "\nHad new resources is " + u_control.m_bHadNewRes + "\nNeed down new ipa is " + u_control.m_bNeedNewApp + "\nCould down new ipa is " + u_control.m_bCanNewApp + "\nDebug mode is " + u_control.m_bDebugMode);

            if (u_control.m_bNeedNewApp || u_control.m_bCanNewApp)
            {
                l_bHaveData = false;
                // When both app flags are set, the m_bNeedNewApp box wins and the optional box is
                // not shown.
                if (u_control.m_bNeedNewApp)
                {
                    BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2806), CheckBigVerDel);
                }
                else
                {
                    BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2807), CheckLitVerDel);
                }

            }

        }

        private void CheckBigVerDel()
        {
            Application.OpenURL(u_control.m_sAppUrl);
            Application.Quit();
        }

        /// <summary>
        /// A true pQuitApp goes the same way as the forced update. False restores l_bHaveData so
        /// that CheckTransitions can continue on the next tick.
        /// </summary>
        private void CheckLitVerDel(bool pQuitApp)
        {
            if (pQuitApp)
            {
                CheckBigVerDel();
            }
            else
            {
                l_bHaveData = true;
                BoxManager.CleanAllBox();
            }
        }

        private void CheckNeedPwd()
        {
            if (File.Exists(u_control.DBPath))
            {
                FileInfo l_tempFile = new FileInfo(u_control.DBPath);
                // A missing file, or one of at most 1048576 bytes, sets l_bHaveFile and sends the
                // machine to the bundled database. A 2 MB file clears it.
                if (l_tempFile.Length <= 1024 * 1024)
                {
                    l_bHaveFile = true;
                }
                else
                {
                    l_bHaveFile = false;
                }
            }
            else
            {
                l_bHaveFile = true;
            }
        }
    }
}
