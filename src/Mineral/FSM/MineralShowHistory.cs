/*
 * History state. Enter asks the server for the defend history. On success it builds a
 * DefendHistory panel on the page, which calls CloseHisPage when it closes. CloseHisPage sets the
 * defend red dot and ends the state, and Exit destroys the panel.
 */
using UnityEngine;

using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using NetWork.Layer;
using UI;

namespace Mineral.FSM
{
    public class MineralShowHistory : FSMState
    {
        private MineralControl m_kMineralState;

        private GumuPage m_kView;

        /// <summary>
        /// Panel built from the reply. It stays null if the request failed.
        /// </summary>
        private GameObject m_trHis;

        private bool m_bEnd;

        public MineralShowHistory(StateID id, FSMControl control)
            : base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
            this.m_kView = m_kMineralState.m_kView;
        }

        public override StateID CheckTransitions()
        {
            if (m_bEnd)
            {
                return StateID.UI_MINERAL_WAIT;
            }

            return this.GlobalState;
        }

        public override void Enter()
        {
            // If the request fails no panel is made and the state goes back to waiting.
            AskDefendHistory();
            m_bEnd = false;
        }

        public override void Exit()
        {
            Object.Destroy(m_trHis);
        }

        private void AskDefendHistory()
        {
            CSViewDefendHistory pack = new CSViewDefendHistory();
            NetManager.Instance.SendHttp(10144, pack, new HttpHandler(AskDefendHistoryDone), true);
        }

        private void AskDefendHistoryDone(Packet pkg, bool ret)
        {
            if (ret)
            {
                SCViewDefendHistory pack = (SCViewDefendHistory)pkg.csb;

                // The prefab is placed at the page origin at unit scale and given this state so it
                // can call back.
                m_trHis = Object.Instantiate(Resources.Load("UI/Gumu/DefendHistory")) as GameObject;
                m_trHis.transform.parent = m_kView.transform;
                m_trHis.transform.localScale = Vector3.one;
                m_trHis.transform.localPosition = Vector3.zero;
                m_trHis.GetComponent<DefendHistory>().Init(pack, this);

                Debug.Log("State: " + this.GlobalState + " Create History Page: " + pack.historyList.Count);
            }
            else
            {
                m_bEnd = true;
            }
        }

        /// <summary>
        /// isNoShow true hides the defend red dot and false shows it. Either way the machine
        /// returns to waiting.
        /// </summary>
        public void CloseHisPage(bool isNoShow)
        {
            m_kView.m_objBackDefendRed.SetActive(!isNoShow);
            m_bEnd = true;
        }
    }
}
