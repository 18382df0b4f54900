/*
 * Owns the login state machine: it registers the seven login states with LoginUnZip as the
 * starting one, and LoginUI ticks it every frame through Update. BeginGame sends the chosen zone
 * to the server; on success EnterGame loads static data as a coroutine on the LoginUI component
 * and finally sets m_bGameReady. A failed BeginGame reply shows a box whose callback retries it.
 */
using System.Collections;
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class LoginLogic : FSMControl
    {
        public static string m_sCurVersion;

        public LoginUI m_loginUI;

        /// <summary>
        /// False until EnterGame finishes loading; nothing in this class clears it.
        /// </summary>
        public bool m_bGameReady;

        public LoginLogic(LoginUI pLoginUI)
        {
            m_loginUI = pLoginUI;
            LoginUnZip l_unzip = new LoginUnZip(StateID.LOGIN_UNZIP, this);
            m_fsmSystem.AddState(l_unzip);
            m_fsmSystem.SetDefaultState(l_unzip);
            m_fsmSystem.AddState(new LoginSelectType(StateID.LOGIN_SELECT_TYPE, this));
            m_fsmSystem.AddState(new LoginQuick(StateID.LOGIN_QUICK, this));
            m_fsmSystem.AddState(new LoginAccount(StateID.LOGIN_ACCOUNT_REGISTER_LOGIN, this));
            m_fsmSystem.AddState(new LoginSDK(StateID.LOGIN_SDK_LOGIN, this));
            m_fsmSystem.AddState(new LoginGetZone(StateID.LOGIN_GET_ZONE, this));
            m_fsmSystem.AddState(new LoginZoneUI(StateID.LOGIN_ZONE_UI, this));
        }

        public FSMState CurrentState
        {
            get { return m_fsmSystem.GetCurrentState(); }
        }

        public void Update(float pProcess)
        {
            m_fsmSystem.UpdateMachine(pProcess);
        }

        public void ENSetSliderValue(float pValue)
        {
            m_loginUI.SetSliderValue(pValue);
        }

        public void BeginGame()
        {
            // No zone selected, e.g. an empty zone list left m_curZone null, so nothing is sent.
            if (LoginManager.instance.m_curZone == null)
            {
                return;
            }
            CSBeginGame l_begin = new CSBeginGame();
            l_begin.accountId = LoginManager.instance.accountInfo.ID;
            l_begin.zoneId = LoginManager.instance.m_curZone.m_iZoneId;
            NetManager.instance.SendHttp(10010, l_begin, BeginGameDone, true);
        }

        private void BeginGameDone(Packet pPacket, bool pResult)
        {
            if (!pResult)
            {
                BoxManager.CleanAllBox();
                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2808), BeginGame);
                return;
            }
            m_loginUI.HideServerListUI();
            // LoginLogic is not a MonoBehaviour, so the coroutine has to run on the LoginUI
            // component.
            m_loginUI.StartCoroutine(EnterGame((SCBeginGame)pPacket.csb));
        }

        private IEnumerator EnterGame(SCBeginGame pBeginGame)
        {
            StaticData.ResetSdyncInit();
            yield return m_loginUI.StartCoroutine(StaticData.AsycInitBaseData(pBeginGame));
            // After the loading coroutine returns, waits frame by frame until initProgress reaches
            // 0 before loading camp data.
            while (StaticData.initProgress != 0)
            {
                yield return null;
            }
            StaticData.LoadCamp();
            PageManager.GetInstance();
            m_bGameReady = true;
            Debug.Log("Begin game done");
        }
    }
}
