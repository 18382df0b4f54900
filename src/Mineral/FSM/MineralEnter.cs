/*
 * Entry state that loads the mine list before the page can be used. Enter resets its flags, fixes
 * the VIP mine cap and the next search cost, and shows cached data at once if any exists. It then
 * asks for the discount. The discount reply, whether it succeeds or fails, asks for the mine list.
 * After a successful list reply, Update draws the page on the next frame and CheckTransitions
 * moves to the wait state.
 */
using UnityEngine;

using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using NetWork.Layer;
using UI;

namespace Mineral.FSM
{
    public class MineralEnter : FSMState
    {
        private MineralControl m_kMineralState;

        private GumuPage m_kView;
        /// <summary>
        /// Set only by a successful list reply. Together with m_bEnterDone it gates the move to
        /// UI_MINERAL_WAIT, so a failed reply leaves the machine in this state.
        /// </summary>
        private bool m_bAskDataDone;
        private bool m_bEnterDone;

        /// <summary>
        /// True when no cached data existed on Enter. The page is then drawn with a full
        /// ShowUIEnter once data arrives, instead of RefreshUIEnter.
        /// </summary>
        private bool m_bNewCreateBtn;

        public MineralEnter(StateID id, FSMControl control)
            : base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
            this.m_kView = m_kMineralState.m_kView;
        }

        public override StateID CheckTransitions()
        {
            if (this.m_bAskDataDone && this.m_bEnterDone)
            {
                return StateID.UI_MINERAL_WAIT;
            }

            return this.GlobalState;
        }

        public override void Enter()
        {
            m_bAskDataDone = false;
            m_bEnterDone = false;           
			StaticData.m_iCurMaxMineralCount = DictVIPDataBlo.GetMineralMaxCountByVip(StaticData.myPlayerInfo.m_iVipLv);

            // Price of the next search. For example, after 4 searches this is the price of search
            // number 5.
            m_kMineralState.m_nCost = DictSearchCostBlo.GetCostByCurCount(StaticData.m_iCurSearchCount + 1);

            if (StaticData.myGumuInfo == null)
            {
                m_bNewCreateBtn = true;
            }
            else
            {
                m_kMineralState.ShowUIEnter();
                m_bNewCreateBtn = false;
            }

            getDazhe();
        }

        public override void Update(float fTime)
        {
            // Runs once, on the first frame after the list reply.
            if (this.m_bAskDataDone && !m_bEnterDone)
            {
                if(m_bNewCreateBtn)
                {
                    m_kMineralState.ShowUIEnter();
                }
                else
                {
                    m_kMineralState.RefreshUIEnter();
                }

                m_bEnterDone = true;
            }
        }

        private void AskMineralData()
        {
            CSAskPlayerMineralList askData = new CSAskPlayerMineralList();
            NetManager.Instance.SendHttp(10130, askData, new HttpHandler(AskMineralDataDone), true);
        }

        /// <summary>
        /// On success it creates or refreshes the shared data and sets the defend red dot from
        /// hasDefendPower, where 1 shows it. On failure it redraws the cached page if data exists,
        /// and the state does not advance.
        /// </summary>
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

                if (scPack.hasDefendPower == 1)
                {
                    m_kView.m_objBackDefendRed.SetActive(true);
                }
                else
                {
                    m_kView.m_objBackDefendRed.SetActive(false);
                }

                this.m_bAskDataDone = true;
            }
            else
            {
                if (StaticData.myGumuInfo != null)
                {
                    m_kMineralState.RefreshUIAfterSearch();
                }
            }
        }

        private void getDazhe()
        {
            CSGetDiscountState b = new CSGetDiscountState();
            b.mid = 13;
            NetManager.Instance.SendHttp(10269, b, new HttpHandler(activityhandle), true);
        }


        void activityhandle(Packet pkg,bool ret) {
            // If the discount request fails, the mine list is still asked for, at the discount
            // already held.
            if (ret)
            {
                SCGetDiscountState scPak = (SCGetDiscountState)pkg.csb;
                m_kMineralState.m_fZheKou = scPak.discount;
            }
            AskMineralData();
        }

    }
}
