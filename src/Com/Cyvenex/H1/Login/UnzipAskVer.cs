/*
 * Unzip-machine state that asks the server for its version. Enter resets the resource URL list and
 * sends an HTTP request carrying the local version and platform id. The reply callback stores the
 * server version, download flags, SQLite URL, app URL and resource URLs on the UnzipControl. Only
 * a successful reply sets l_bAskVersion and moves on to LOGIN_UNZIP_CHECK_APP; a failure shows a
 * box whose button resends the request. Exit derives StaticData.m_iResVersion from the server
 * version.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipAskVer : FSMState
    {
        private UnzipControl u_control;

        private bool l_bAskVersion;

        public UnzipAskVer(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            u_control = (UnzipControl)fsmControl;
        }

        public override void Enter()
        {
            // The list is kept across entries and cleared here, so URLs from an earlier reply are
            // not added a second time.
            if(u_control.m_resDownloadUrls==null)
                u_control.m_resDownloadUrls = new List<ConfigGameResourceUpdate>();
            else
                u_control.m_resDownloadUrls.Clear();
            
            l_bAskVersion = false;

            u_control.SetPercent(0.15f);
            //获取服务器版本过程
            u_control.SetState((int)UnzipControl.SLIDER_STATE.get_server_version);
            AskVersion();
            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            if (l_bAskVersion)
            {
                return StateID.LOGIN_UNZIP_CHECK_APP;
            }

            return m_StateID;
        }

        public override void Exit()
        {
            
            string[] l_serverVS = u_control.ServerVersion.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
            //记录资源版本号
            if (l_serverVS != null && l_serverVS.Length >= 5)
            {
                // Only versions with at least five dot-separated parts count, and the fourth part
                // is taken. For example, "1.2.3.4.5" gives 4, while "1.2.3" gives 0.
                StaticData.m_iResVersion = int.Parse(l_serverVS[3]);
            }
            else
            {
                StaticData.m_iResVersion = 0;
            }
            u_control.SetPercent(0.2f);

            base.Exit();
        }

        private void AskVersion()
        {
            CSGameVersion l_askVer = new CSGameVersion();
            // Sent as the local version and the platform id joined by '|', for example
            // "1.0.3.5.2|1".
            l_askVer.version = u_control.LocalVersion + "|" + SDKTools.m_iPlatformId;

            Debug.Log("Send Version is : " + l_askVer.version);

            NetManager.instance.SendHttp(10162, l_askVer, AskVersionDataDone, true);
        }

        private void AskVersionDataDone(Packet pPacket, bool pResult)
        {
            if (pResult)
            {
                SCGameVersion l_version = (SCGameVersion)pPacket.csb;
                u_control.ServerVersion = l_version.currentVer;
                u_control.m_sDownloadData = l_version.downloadData;

                Debug.Log("m_sServerVersion: " + l_version.currentVer + "\nsDownloadData: " + l_version.downloadData);

                u_control.m_sSqliteUrl = l_version.sqliteUrl;
                u_control.m_sPwd = string.Empty;
                u_control.m_sAppUrl = l_version.appUrl;

                foreach (ConfigGameResourceUpdate item in l_version.resDownloadUrl)
                {
                    u_control.m_resDownloadUrls.Add(item);
                }
                l_bAskVersion = true;
            }
            else
            {
                // Existing boxes are cleared before the retry box is shown, so repeated failures
                // don't stack boxes.
                BoxManager.CleanAllBox();

                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2808), AskVersion);

            }
        }
    }
}
