/*
 * Defend-editing state. Enter clears the shared edit flag and opens the MineralSelectDefends page.
 * When that flag turns true, Update asks once for the mine list. The reply, whatever its result,
 * sends the machine back to waiting. Exit destroys the back image, rebuilds the front map and
 * refreshes it.
 */
using UnityEngine;

using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Datacenter;
using NetWork.Layer;
using UI;

namespace Mineral.FSM
{
    public class MineralSetDefend : FSMState
    {
        private MineralControl m_kMineralState;

        private bool m_bSetDefendDone;
        private bool m_bAskNewMineral;

        public MineralSetDefend(StateID id, FSMControl control)
            : base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
        }

        public override StateID CheckTransitions()
        {
            if (m_bSetDefendDone)
            {
                return StateID.UI_MINERAL_WAIT;
            }

            return this.GlobalState;
        }

        public override void Enter()
        {
            base.Enter();
            m_bSetDefendDone = false;
            m_bAskNewMineral = false;

            // Cleared here so that only a fresh set of the flag, seen in Update, starts the list
            // request.
            StaticData.myGumuInfo.m_bShowEditDefend = false;

            PageManager.GetInstance().OpenPage("MineralSelectDefends", string.Empty);
        }

        public override void Update(float fTime)
        {
            if (!m_bAskNewMineral && StaticData.myGumuInfo.m_bShowEditDefend)
            {
                AskMineralData();
                // Keeps the request to one per visit.
                m_bAskNewMineral = true;
            }
        }

        public override void Exit()
        {
            base.Exit();
            Object.Destroy(m_kMineralState.m_trBImg);

            m_kMineralState.RefreshUIAfterSearch();
            // RefreshUIAfterSearch has just rebuilt m_trFImg, so this refreshes the new map.
            m_kMineralState.m_trFImg.GetComponent<MineralMap>().RefreshMap();
        }

        private void AskMineralData()
        {
            CSAskPlayerMineralList askData = new CSAskPlayerMineralList();
            NetManager.Instance.SendHttp(10130, askData, new HttpHandler(AskMineralDataDone), true);
        }

        private void AskMineralDataDone(Packet pkg, bool ret)
        {
            if (ret)
            {
                SCAskPlayerMineralList scPack = (SCAskPlayerMineralList)pkg.csb;
                if (StaticData.myGumuInfo == null)
                {
                    StaticData.myGumuInfo = new GumuData(scPack);
                }
                else
                {
                    StaticData.myGumuInfo.Refresh(scPack);
                }
            }

            // Set even when the request fails, so a failed reply still returns the machine to
            // waiting.
            m_bSetDefendDone = true;
        }
    }
}
