/*
 * Slide state that carries the front map over to another mine. Enter builds the target map just
 * off screen, on the side it comes in from. Update moves the old and new maps linearly over 0.6
 * seconds. Exit snaps both to their end points, destroys the old front map, and installs the new
 * one with its index on the control. An out-of-range target builds nothing, and the state returns
 * to waiting at once.
 */
using UnityEngine;

using NetWork.Layer;
using UI;

namespace Mineral.FSM
{
    public class MineralMove : FSMState
    {
        private MineralControl m_kMineralState;

        private int m_nCurIndex;
        private int m_nToIndex;

        /// <summary>
        /// m_fDt runs from 0 to 1 over this many seconds.
        /// </summary>
        private float m_fMoveTime = 0.6f;

        /// <summary>
        /// Positions 1000 units left of the center, at it, and right of it.
        /// </summary>
        private Vector3 OFFSET_LEFT = new Vector3(-1000, 0, 0);
        private Vector3 OFFSET_CENTER = new Vector3(0, 0, 0);
        private Vector3 OFFSET_RIGHT = new Vector3(1000, 0, 0);

        private GameObject m_objNextMap;
        private GameObject m_objOldMap;
        private bool m_bMoveToFront;

        private float m_fDt;

        public MineralMove(StateID id, FSMControl control)
            :base(id, control)
        {
            this.m_kMineralState = (MineralControl)this.Control;
        }

        public override StateID CheckTransitions()
        {
            if (m_objNextMap == null)
            {
                return StateID.UI_MINERAL_WAIT;
            }

            // A value past 1 ends the slide. Update stops moving the maps after 1, so Exit sets
            // their final positions.
            if (m_fDt > 1.0f)
            {
                return StateID.UI_MINERAL_WAIT;
            }

            return this.GlobalState;
        }

        public override void Enter()
        {
            m_fDt = 0;
            m_nCurIndex = m_kMineralState.m_nCurShowIndex;
            m_nToIndex = m_kMineralState.m_nBImgIndex;
            m_objOldMap = m_kMineralState.m_trFImg;
            // A higher target index slides the new map in from the right and the old one out to
            // the left. A lower or equal index does the reverse.
            m_bMoveToFront = m_nCurIndex < m_nToIndex;

            if (m_nToIndex >= 0 && m_nToIndex < StaticData.myGumuInfo.lsMiningInfo.Count)
            {
                m_objNextMap = m_kMineralState.CreateMineralMap(StaticData.myGumuInfo.lsMiningInfo[m_nToIndex]);
                if (m_bMoveToFront)
                {
                    m_objNextMap.transform.localPosition = OFFSET_RIGHT;
                }
                else
                {
                    m_objNextMap.transform.localPosition = OFFSET_LEFT;
                }
            }
            else
            {
                m_objNextMap = null;
            }

        }

        public override void Exit()
        {
            // Only when a target map was built. Here the front object and m_nCurShowIndex are
            // replaced together.
            if (m_objNextMap != null)
            {
                if (m_bMoveToFront)
                {
                    m_objOldMap.transform.localPosition = OFFSET_LEFT;
                    m_objNextMap.transform.localPosition = OFFSET_CENTER;
                }
                else
                {
                    m_objOldMap.transform.localPosition = OFFSET_RIGHT;
                    m_objNextMap.transform.localPosition = OFFSET_CENTER;
                }
                m_objOldMap = null;

                GameObject.Destroy(m_kMineralState.m_trFImg);
                m_kMineralState.m_trFImg = m_objNextMap;
                m_objNextMap = null;

                m_kMineralState.m_nCurShowIndex = m_nToIndex;
            }
        }

        public override void Update(float fTime)
        {
            m_fDt += fTime / m_fMoveTime;
            if (m_fDt <= 1.0f)
            {
                if (m_bMoveToFront)
                {
                    // Linear blend. For example, at m_fDt 0.5 the old map sits at x -500 and the
                    // new one at x 500.
                    m_objOldMap.transform.localPosition = (1.0f - m_fDt) * OFFSET_CENTER + m_fDt * OFFSET_LEFT;
                    m_objNextMap.transform.localPosition = (1.0f - m_fDt) * OFFSET_RIGHT + m_fDt * OFFSET_CENTER;
                }
                else
                {
                    m_objOldMap.transform.localPosition = (1.0f - m_fDt) * OFFSET_CENTER + m_fDt * OFFSET_RIGHT;
                    m_objNextMap.transform.localPosition = (1.0f - m_fDt) * OFFSET_LEFT + m_fDt * OFFSET_CENTER;
                }
            }            
        }
    }
}
