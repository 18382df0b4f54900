/*
 * Owner of the nested unzip state machine. The constructor registers the states with UnzipEnter as
 * the default, and each Update call advances the machine. The states share their work through this
 * object's public fields and version properties, filling them in turn: local version, server
 * reply, download flags and password. The final state sets m_bUnzipDone for LoginUnZip to see. The
 * class also maps each stage's progress onto the login slider.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class UnzipControl : FSMControl
    {
        public const string SQLITE_ZIP_NAME = "/H1.xx";

        /// <summary>
        /// Set to the login UI so that states can start coroutines on it, such as the SQLite
        /// download.
        /// </summary>
        public MonoBehaviour m_coroutineHost;

        public LoginLogic m_logic;

        public bool m_bUnzipDone;

        public string m_sSqliteUrl;

        public string m_sPwd;

        public string m_sDownloadData;

        public string m_sAppUrl;

        public List<ConfigGameResourceUpdate> m_resDownloadUrls;

        public bool m_bNeedNewApp;

        public bool m_bHadNewData;

        public bool m_bHadNewRes;

        public bool m_bCanNewApp;

        public bool m_bDebugMode;

        private string m_sServerVersion;

        private string m_sLocalVersion;

        /// <summary>
        /// The extracted database, the zip it comes from and the file holding the last written
        /// server version all live under Application.persistentDataPath.
        /// </summary>
        private string m_sDBPath = Application.persistentDataPath + "/H1";

        private string m_sZipPath = Application.persistentDataPath + SQLITE_ZIP_NAME;

        private string m_sVersionFilePath = Application.persistentDataPath + "/version.txt";

        public UnzipControl(LoginLogic pLogic)
        {
            m_logic = pLogic;
            m_coroutineHost = m_logic.m_loginUI;
            m_bUnzipDone = false;
            InitState();
        }

        public string ServerVersion
        {
            get { return m_sServerVersion; }
            set { m_sServerVersion = value; }
        }

        public string LocalVersion
        {
            get { return m_sLocalVersion; }
            set { m_sLocalVersion = value; }
        }

        public string DBPath
        {
            get { return m_sDBPath; }
        }

        public string ZipPath
        {
            get { return m_sZipPath; }
        }

        public string VersionFilePath
        {
            get { return m_sVersionFilePath; }
        }

        private void InitState()
        {
            UnzipEnter l_enter = new UnzipEnter(StateID.LOGIN_UNZIP_ENTER, this);
            m_fsmSystem.AddState(l_enter);
            // UnzipEnter runs first; every other state is reached only through a CheckTransitions
            // result.
            m_fsmSystem.SetDefaultState(l_enter);
            m_fsmSystem.AddState(new UnzipAskVer(StateID.LOGIN_UNZIP_ASK_VERSION, this));
            m_fsmSystem.AddState(new UnzipCheckApp(StateID.LOGIN_UNZIP_CHECK_APP, this));
            m_fsmSystem.AddState(new UnzipAskPwd(StateID.LOGIN_UNZIP_ASK_PWD, this));
            m_fsmSystem.AddState(new UnzipDownSql(StateID.LOGIN_UNZIP_DOWN_SQLITE, this));
            m_fsmSystem.AddState(new UnzipDownRes(StateID.LOGIN_UNZIP_DOWN_RES, this));
            m_fsmSystem.AddState(new UnzipGetSql(StateID.LOGIN_UNZIP_GET_SQLITE, this));
            m_fsmSystem.AddState(new UnzipGetRes(StateID.LOGIN_UNZIP_GET_RES, this));
            m_fsmSystem.AddState(new UnzipEnd(StateID.LOGIN_UNZIP_END, this));
        }

        public void Update(float pProcess)
        {
            if (m_fsmSystem != null)
            {
                m_fsmSystem.UpdateMachine(pProcess);
            }
        }

        public void CreatePwd()
        {
        }

        public void SetPwd()
        {
        }

        public void SetPercent(float pPercent)
        {
            // A state's 0–1 progress fills only the top three quarters of the slider: 0 gives
            // 0.25, 0.5 gives 0.625 and 1 gives 1.0.
            float l_value = 0.25f + 0.75f * pPercent;
            m_logic.ENSetSliderValue(l_value);
        }

        public void SetState(int pState)
        {
            m_logic.m_loginUI.SetSliderState(pState);
        }

        /// <summary>
        /// Each state passes one of these values to SetSliderState as an int when it is entered.
        /// </summary>
        public enum SLIDER_STATE
        {
            init_app_version = 2821,
            get_server_version = 2822,
            check_local_version = 2823,
            unzip_sqlite = 2824,
            download_sqlite = 2825,
            download_res = 2826,
        }
    }
}
