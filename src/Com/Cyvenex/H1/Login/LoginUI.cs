/*
 * Unity component that holds the login screen's NGUI widgets and drives LoginLogic. Awake wires
 * the buttons and hides the panels, Start builds the logic, and Update ticks the state machine
 * with the frame time. Button handlers forward input to whichever state is current, and the states
 * call back the Show and Hide methods; ShowServerListUI builds one row per zone and selects the
 * first, which BeginGame later reads from LoginManager.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Cyvenex.H1.Login
{
    public class LoginUI : MonoBehaviour
    {
        public GameObject m_sliderUI;
        public UISlider m_slider;
        public UILabel m_sliderLabel;
        public UILabel m_versionLabel;
        public GameObject m_loginTypeUI;
        public GameObject m_accountUI;
        public UIInput m_accountInput;
        public UIInput m_passwordInput;
        public GameObject m_serverListUI;
        public UIGrid m_serverGrid;
        public ServerListItemUI m_serverItem;
        public UILabel m_curZoneLabel;

        /// <summary>
        /// Null until Start runs; the handlers wired in Awake only dereference it when clicked.
        /// </summary>
        public LoginLogic m_logic { get; private set; }

        /// <summary>
        /// Set by ShowAccountUI; the Register and Login buttons call whichever LoginAccount was
        /// last shown.
        /// </summary>
        private LoginAccount m_account;

        void Awake()
        {
            m_slider.transform.parent = m_sliderUI.transform;
            m_sliderLabel.transform.parent = m_sliderUI.transform;
            m_accountInput.transform.parent = m_accountUI.transform;
            m_passwordInput.transform.parent = m_accountUI.transform;
            m_serverGrid.transform.parent = m_serverListUI.transform;
            m_curZoneLabel.transform.parent = m_serverListUI.transform;
            // The row template stays hidden; ShowServerListUI clones it and activates each copy.
            m_serverItem.gameObject.SetActive(false);
            // Clicks only take effect while the current state is LoginSelectType; see
            // SetLoginType.
            OnClick(m_loginTypeUI, "Quick", delegate { SetLoginType(LoginManager.LoginType.LOGIN_TYPE_QUICK); });
            OnClick(m_loginTypeUI, "Account", delegate { SetLoginType(LoginManager.LoginType.LOGIN_TYPE_ACCOUNT); });
            OnClick(m_accountUI, "Register", delegate { m_account.Register(m_accountInput.value, m_passwordInput.value); });
            OnClick(m_accountUI, "Login", delegate { m_account.Login(m_accountInput.value, m_passwordInput.value); });
            OnClick(m_serverListUI, "Enter", delegate { m_logic.BeginGame(); });
            OnClick(m_serverListUI, "ChangeZone", delegate
            {
                LoginZoneUI l_zoneUI = m_logic.CurrentState as LoginZoneUI;
                if (l_zoneUI != null) l_zoneUI.m_bChangeZone = true;
            });
            m_loginTypeUI.SetActive(false);
            m_accountUI.SetActive(false);
            m_serverListUI.SetActive(false);
        }

        void Start()
        {
            m_logic = new LoginLogic(this);
        }

        void Update()
        {
            m_logic.Update(Time.deltaTime);
        }

        private void OnClick(GameObject pPanel, string pName, UIEventListener.VoidDelegate pHandler)
        {
            // transform.Find returns null for a missing child, so a misnamed button makes this
            // line throw during Awake.
            UIEventListener.Get(pPanel.transform.Find(pName).gameObject).onClick = pHandler;
        }

        private void SetLoginType(LoginManager.LoginType pType)
        {
            LoginSelectType l_select = m_logic.CurrentState as LoginSelectType;
            if (l_select != null) l_select.m_loginType = pType;
        }

        public void SetSliderValue(float pValue)
        {
            m_slider.value = pValue;
        }

        /// <summary>
        /// pState is a text id passed to LanguageTools.GetText, not a number shown directly.
        /// </summary>
        public void SetSliderState(int pState)
        {
            m_sliderLabel.text = LanguageTools.GetText(pState);
        }

        public void HideSliderUI()
        {
            m_sliderUI.SetActive(false);
        }

        public void SetVersion(string pVersion)
        {
            m_versionLabel.text = pVersion;
        }

        public void ShowLoginTypeUI()
        {
            m_loginTypeUI.SetActive(true);
        }

        public void HideLoginTypeUI()
        {
            m_loginTypeUI.SetActive(false);
        }

        public void ShowAccountUI(LoginAccount pAccount)
        {
            m_account = pAccount;
            m_accountInput.value = LoginManager.GetSavedAccount();
            m_accountUI.SetActive(true);
        }

        public void HideAccountUI()
        {
            m_accountUI.SetActive(false);
        }

        public void ShowServerListUI(List<ConfigZone> pZoneList)
        {
            // Removes the rows of any earlier listing, walking the children from last to first.
            for (int i = m_serverGrid.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(m_serverGrid.transform.GetChild(i).gameObject);
            }
            foreach (ConfigZone l_zone in pZoneList)
            {
                // Per-iteration copy so each row's click closure selects its own zone.
                ConfigZone l_item = l_zone;
                GameObject l_row = NGUITools.AddChild(m_serverGrid.gameObject, m_serverItem.gameObject);
                // Row names follow the zone id, e.g. zone 3 becomes "Zone3".
                l_row.name = "Zone" + l_zone.m_iZoneId;
                l_row.SetActive(true);
                l_row.GetComponent<ServerListItemUI>().InitItem(l_zone);
                UIEventListener.Get(l_row).onClick = delegate { SelectZone(l_item); };
            }
            m_serverGrid.Reposition();
            // Defaults to the first zone; an empty list selects null, which makes BeginGame return
            // without sending.
            SelectZone(pZoneList.Count > 0 ? pZoneList[0] : null);
            m_serverListUI.SetActive(true);
        }

        private void SelectZone(ConfigZone pZone)
        {
            // This shared field is what LoginLogic.BeginGame sends as zoneId.
            LoginManager.instance.m_curZone = pZone;
            m_curZoneLabel.text = pZone == null ? string.Empty : pZone.m_sZoneName;
        }

        public void HideServerListUI()
        {
            m_serverListUI.SetActive(false);
        }
    }
}
