/*
 * Unzip-machine state that downloads the SQLite zip. Enter splits m_sSqliteUrl on "$$" into a list
 * of URLs and starts NewDownSqlite on the control's coroutine host. The coroutine tries each URL
 * in turn and writes the first successful body to ZipPath, then sets l_bDone so CheckTransitions
 * moves to LOGIN_UNZIP_GET_SQLITE. Meanwhile Update shows the active request's progress. If every
 * URL fails, a box lets the user start again from the first URL.
 */
using NetWork.Layer;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipDownSql : FSMState
    {
        private UnzipControl u_control;
        private WWW l_www;
        private bool l_bDone;
        string[] l_sqliteDataUrl; //下载地址，用作故障切换
        int l_iCtrlUrl;

        private string m_sqlZipUrl = "$$";
        
        public UnzipDownSql(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
            u_control = (UnzipControl)fsmControl;
        }

        public override void Enter()
        {
            l_bDone = false;
            u_control.SetState((int)UnzipControl.SLIDER_STATE.download_sqlite);
            l_sqliteDataUrl = u_control.m_sSqliteUrl.Split(new string[] { m_sqlZipUrl }, System.StringSplitOptions.RemoveEmptyEntries);

            u_control.m_coroutineHost.StartCoroutine(NewDownSqlite());
            l_iCtrlUrl = 0;
            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            if (l_bDone)
            {
                return StateID.LOGIN_UNZIP_GET_SQLITE;
            }

            return m_StateID;
        }

        public override void Exit()
        {
            u_control.SetPercent(0.5f);
            base.Exit();
        }

        public override void Update(float pProcess)
        {
            if (l_www != null)
            {
                // Download progress fills the 0.3–0.5 part of the stage. At progress 0.5 this
                // gives 0.4, which SetPercent shows as 0.55.
                float l_process = l_www.progress * 0.2f + 0.3f;
                u_control.SetPercent(l_process);
            }
            
        }

        /// <summary>
        /// Single-URL variant: it uses the whole m_sSqliteUrl and, on error, offers DownloadFailed,
        /// which starts it again.
        /// </summary>
        IEnumerator DownSqlite()
        {
            if (File.Exists(u_control.ZipPath))
            {
                File.Delete(u_control.ZipPath);
            }

            l_www = new WWW(u_control.m_sSqliteUrl);

            yield return l_www;

            if (!string.IsNullOrEmpty(l_www.error))
            {
                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2803), DownloadFailed);
            }
            else
            {
                string l_filePath = u_control.ZipPath;

                File.WriteAllBytes(l_filePath, l_www.bytes);
                yield return null;
                l_www = null;

                l_bDone = true;
            }
        }

        IEnumerator NewDownSqlite()
        {
            if (File.Exists(u_control.ZipPath))
            {
                File.Delete(u_control.ZipPath);
            }
            bool l_bDownloadSuccess = false;
            l_iCtrlUrl = 0;
            // A failed request only advances the index. With URLs "a$$b" and "a" failing, "b" is
            // fetched next. The loop ends on the first success or after the last URL.
            while(!l_bDownloadSuccess && l_iCtrlUrl< l_sqliteDataUrl.Length)
            {
                l_www = new WWW(l_sqliteDataUrl[l_iCtrlUrl]);

                yield return l_www;

                if (!string.IsNullOrEmpty(l_www.error))
                {
                    l_iCtrlUrl++;
                }
                else
                {
                    l_bDownloadSuccess = true;
                }
            }
            // Any old zip was deleted at the start, so ZipPath holds only this download.
            if(l_bDownloadSuccess)
            {
                string l_filePath = u_control.ZipPath;

                File.WriteAllBytes(l_filePath, l_www.bytes);
                yield return null;
                l_www = null;

                l_bDone = true;
            }
            else
            {
                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2803),ReDoenLoad);
            }
        }

        void ReDoenLoad()
        {
            BoxManager.CleanAllBox();
            // NewDownSqlite resets l_iCtrlUrl itself, so the retry starts again from the first
            // URL.
            u_control.m_coroutineHost.StartCoroutine(NewDownSqlite());
        }

        void DownloadFailed()
        {
            BoxManager.CleanAllBox();
            u_control.m_coroutineHost.StartCoroutine(DownSqlite());
        }
    }
}
