/*
 * Init stores the shared MineralControl and draws the holder's name and level. RefreshMap redraws
 * them and, once a panel exists, refreshes that panel too. On a click that the control allows, the
 * mine and its holder are written to GumuPage's static fields. A panel prefab is then loaded by
 * mine type, parented under the control's view and initialised with the control.
 */
using UnityEngine;
using Mineral.FSM;

namespace UI
{
    // One mine on the mine page; a click opens its holder's panel: the defenders of an own mine,
    // or the enemy team of the searched mine.
    public class MineralMap : MonoBehaviour
    {
        public UILabel m_lbPlayerName;
        public UILabel m_lbPlayerLV;
        public MineralInfo m_kInfo;

        private MineralControl m_kControl;
        private MinermiraViodUIBase m_kPanel;

        public void Init(MineralInfo info, MineralControl control)
        {
            m_kControl = control;
            RefreshMap(info);
        }

        public void RefreshMap(MineralInfo info)
        {
            m_kInfo = info;
            RefreshMap();
        }

        public void RefreshMap()
        {
            // Reads the holder through m_kInfo.defender, with the level written as integer text.
            m_lbPlayerName.text = m_kInfo.defender.platformName;
            m_lbPlayerLV.text = m_kInfo.defender.playerLv.ToString();
            if (m_kPanel != null)
            {
                m_kPanel.RefreshUI();
            }
        }

        void OnClick()
        {
            // A refused click changes nothing, and the static fields keep the last mine.
            if (!m_kControl.CouldAction())
            {
                return;
            }
            // Written before the panel is made, so they already hold this mine when InitUI runs.
            GumuPage.curMineralInfo = m_kInfo;
            GumuPage.curDefender = m_kInfo.defender;
            string path = m_kInfo.type == MineralInfo.MineralType.Search ? "UI/Gumu/MinermiraViodEnemy" : "UI/Gumu/MinermiraViodMine";
            GameObject panel = Object.Instantiate(Resources.Load(path)) as GameObject;
            panel.transform.parent = m_kControl.m_kView.transform;
            // Resets scale and position so the instance sits at the view's origin at unit scale,
            // whatever the prefab stored.
            panel.transform.localScale = Vector3.one;
            panel.transform.localPosition = Vector3.zero;
            // Uses the same test as the path: a searched mine gets the enemy panel component, and
            // any other type gets the mine panel.
            m_kPanel = m_kInfo.type == MineralInfo.MineralType.Search ? (MinermiraViodUIBase)panel.GetComponent<MinermiraViodEnemy>() : panel.GetComponent<MinermiraViodMine>();
            m_kPanel.InitUI(m_kControl);
        }
    }
}
