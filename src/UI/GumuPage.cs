/*
 * Builds a new MineralControl on every open, hands it the label controller, and steps it each
 * frame by the frame time; the button handlers only ask the control to enter its find, move or
 * history state. The static mine and holder fields are written by MineralMap on a click, and the
 * read-only static names below return those same two fields.
 */
using UnityEngine;
using Mineral.FSM;

namespace UI
{
    // The mine page. Its state machine (MineralControl) runs in Update; the buttons are bound in
    // the prefab. The mine the player last opened and its holder are kept for the select pages
    // and the battle.
    public class GumuPage : Page
    {
        /// <summary>
        /// Static, so the values outlive the page object and are shared by every GumuPage.
        /// </summary>
        public static MineralInfo curMineralInfo;
        public static MinermiraVioder curDefender;
        public static MinermiraVioder ftn { get { return curDefender; } }

        public static MineralInfo mineralInfo { get { return curMineralInfo; } }
        public static MinermiraVioder curData { get { return curDefender; } }
        public static MinermiraVioder curInfo { get { return curDefender; } }
        public static MinermiraVioder m_CurTeamData { get { return curDefender; } }
        public static MinermiraVioder mGrabData { get { return curDefender; } }

        public GameObject m_objEmptyLabel;
        public GameObject m_objLoadingSearch;
        public GameObject m_objLoadingRoll;
        public GameObject m_objSBtnBack;
        public GameObject m_objlLArrow;
        public GameObject m_objlRArrow;
        public GameObject m_objBackDefendRed;
        public UISprite m_spTexture;
        public UISprite m_spTexture2;
        public Transform m_trProtectBtn;
        public Transform m_trShowHistoryBtn;
        public Transform m_trGiveUpBtn;
        public Transform m_trFront;
        public MineralLabelCtrl m_kMineralLabel;

        public MineralControl m_kControl;

        protected override void DoOpen()
        {
            // Each open replaces the previous control, so whatever it held is dropped. The label
            // controller is assigned right after construction, before Update can step it.
            m_kControl = new MineralControl(this);
            m_kControl.m_kMineralCtrl = m_kMineralLabel;
        }

        void Update()
        {
            // Null until the first open, so frames before DoOpen do nothing.
            if (m_kControl != null)
            {
                m_kControl.Update(Time.deltaTime);
            }
        }

        public void OnSearch()
        {
            m_kControl.EnterToFind();
        }

        public void OnLeft()
        {
            // Asks for the mine one before the shown index, with no clamping here; with
            // m_nCurShowIndex 0 the control receives -1.
            m_kControl.EnterToMove(m_kControl.m_nCurShowIndex - 1);
        }

        public void OnRight()
        {
            // Asks for the next mine; for example, index 2 asks for 3.
            m_kControl.EnterToMove(m_kControl.m_nCurShowIndex + 1);
        }

        public void OnShowHistory()
        {
            m_kControl.EnterToHistory();
        }
    }
}
