/*
 * Search state. It asks the server for a new mine while playing a loading animation. It leaves for
 * the wait state only once the reply has come and at least two seconds have passed. A successful
 * reply replaces any existing Search entry in the shared list, adds the new one and re-sorts. It
 * then takes the discounted cost from the player's money and raises the search count and cost.
 * Exit rebuilds the front map from the list either way.
 */
using UnityEngine;

using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Datacenter;
using NetWork.Layer;
using UI;

namespace Mineral.FSM
{
    public class MineralFind : FSMState
    {
        private MineralControl m_kMineralState;

        private GumuPage m_kView;

        /// <summary>
        /// Set by the reply, whether it succeeds or fails.
        /// </summary>
        private bool m_bSearchDone;
        /// <summary>
        /// Set by the two-second timer in Update. Together with m_bSearchDone it gates leaving this
        /// state.
        /// </summary>
        private bool m_bAskDone;

        /// <summary>
        /// While true, the fill bars are left as they are. It starts true when the loading panel is
        /// already showing with both bars full.
        /// </summary>
        private bool m_bJump;

        private float m_fProgress;  //  0 ~ 1
        private float m_fCurCount;
        /// <summary>
        /// Seconds for the bars to fill.
        /// </summary>
        private float m_fSpeed = 0.8f / 1;

        /// <summary>
        /// Spin rate of 120 degrees per second about z. The empty label and the roll icon turn in
        /// opposite directions.
        /// </summary>
        private Vector3 m_vCurEuler = new Vector3(0, 0, 120);

        public MineralFind(StateID id, FSMControl control)
            : base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
            this.m_kView = m_kMineralState.m_kView;
        }

        public override StateID CheckTransitions()
        {
            if (this.m_bAskDone && m_bSearchDone)
            {
                return StateID.UI_MINERAL_WAIT;
            }

            return this.GlobalState;
        }

        public override void Enter()
        {
            m_bAskDone = false;
            m_bSearchDone = false;

            if (m_kView.m_objLoadingSearch.activeSelf && m_kView.m_spTexture.fillAmount >= 1.0f && m_kView.m_spTexture2.fillAmount >= 1.0f)
            {
                m_bJump = true;
            }
            else
            {
                m_bJump = false;
            }

            m_kView.m_objEmptyLabel.SetActive(true);
            m_kView.m_objLoadingRoll.SetActive(true);

            m_fProgress = 0;
            m_fCurCount = 0;

            m_kView.m_objLoadingSearch.SetActive(true);
            m_kView.m_objSBtnBack.SetActive(false);

            StaticData.myGumuInfo.m_lsMiningSearchInfo.Clear();

            Search();
        }

        public override void Exit()
        {
            m_kView.m_objSBtnBack.SetActive(true);
            m_kMineralState.RefreshUIAfterSearch();
        }

        public override void Update(float fTime)
        {
            if (!m_bJump)
            {
                // At 60 frames per second each frame adds about 0.0167 / 0.8 ≈ 0.021, so the bars
                // are full after about 0.8 seconds.
                m_fProgress += fTime  / m_fSpeed;
                m_kView.m_spTexture.fillAmount = m_fProgress;
                m_kView.m_spTexture2.fillAmount = m_fProgress;
                if (m_fProgress >= 1.0f)
                {
                    m_bJump = true;
                }
            }

            m_kView.m_objEmptyLabel.transform.localEulerAngles += fTime * m_vCurEuler;
            m_kView.m_objLoadingRoll.transform.localEulerAngles -= fTime * m_vCurEuler;

            if (!m_bAskDone)
            {
                m_fCurCount += fTime;
                if (m_fCurCount >= 2.0f)
                {
                    m_bAskDone = true;
                }
            }
        }

        private void Search()
        {
            CSSearchMineral askData = new CSSearchMineral();
            NetManager.Instance.SendHttp(10132, askData, new HttpHandler(SearchDone), true);
        }

        private void SearchDone(Packet pkg, bool ret)
        {
            if (ret)
            {
                SCSearchMineral scPack = (SCSearchMineral)pkg.csb;

                // Only one Search entry is kept. The first one found is removed before the new one
                // is added.
                for (int i = 0; i < StaticData.myGumuInfo.lsMiningInfo.Count; i++)
                {
                    if (StaticData.myGumuInfo.lsMiningInfo[i].type == MineralInfo.MineralType.Search)
                    {
                        StaticData.myGumuInfo.lsMiningInfo.RemoveAt(i);
                        break;
                    }
                }

                MineralInfo newInfo = new MineralInfo(scPack.searchInfo);
                StaticData.myGumuInfo.lsMiningInfo.Add(newInfo);
                StaticData.myGumuInfo.ReSort();
                // Charge is cost times discount, truncated to int. For example, 100 at 0.8 takes
                // 80, and 99 at 0.5 takes 49.
                StaticData.myPlayerInfo.SubMoney((int)(m_kMineralState.m_nCost * (float)m_kMineralState.m_fZheKou));
                StaticData.m_iCurSearchCount++;
                m_kMineralState.m_nCost = DictSearchCostBlo.GetCostByCurCount(StaticData.m_iCurSearchCount + 1);
                Debug.Log("State: " + this.GlobalState + " Cost money");

                m_bSearchDone = true;
            }
            else
            {
                // A failed search still ends the state, and the page is redrawn from the unchanged
                // list.
                m_kMineralState.RefreshUIAfterSearch();
                m_bSearchDone = true;
            }
        }
    }
}
