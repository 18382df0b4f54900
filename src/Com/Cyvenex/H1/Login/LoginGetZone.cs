/*
 * Login state that requests the account's zone list on entry, using the ID stored in LoginManager
 * by an earlier login state. A failed reply shows message 2808 with AskZoneList as the box
 * callback so the request can be sent again; a successful one rebuilds LoginManager.m_zoneList and
 * lets CheckTransitions move on to LOGIN_ZONE_UI.
 */
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;

namespace Com.Cyvenex.H1.Login
{
    public class LoginGetZone : FSMState
    {
        private bool m_bDone;

        public LoginGetZone(StateID stateID, FSMControl fsmControl) : base(stateID, fsmControl)
        {
        }

        public override void Enter()
        {
            m_bDone = false;
            AskZoneList();
            base.Enter();
        }

        public override StateID CheckTransitions()
        {
            return m_bDone ? StateID.LOGIN_ZONE_UI : m_StateID;
        }

        private void AskZoneList()
        {
            CSAskZoneList l_ask = new CSAskZoneList();
            l_ask.accountId = LoginManager.instance.accountInfo.ID;
            NetManager.instance.SendHttp(10002, l_ask, AskZoneListDone, true);
        }

        private void AskZoneListDone(Packet pPacket, bool pResult)
        {
            if (!pResult)
            {
                BoxManager.CleanAllBox();
                BoxManager.CreateOneDelMsgBox(LanguageTools.GetText(2808), AskZoneList);
                return;
            }
            // Cleared first so a repeated request replaces the list instead of appending
            // duplicates.
            LoginManager.instance.m_zoneList.Clear();
            foreach (ZoneInfo l_info in ((SCAskZoneList)pPacket.csb).zoneList)
            {
                ConfigZone l_zone = new ConfigZone();
                l_zone.m_iZoneId = l_info.zoneId;
                l_zone.m_sZoneName = l_info.zoneName;
                l_zone.m_iStatus = l_info.status;
                l_zone.m_bRecommend = l_info.recommend;
                l_zone.m_bBusy = l_info.busy;
                LoginManager.instance.m_zoneList.Add(l_zone);
            }
            // Set only after the loop, so the zone UI state sees the complete list.
            m_bDone = true;
        }
    }
}
