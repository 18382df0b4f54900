/*
 * Base panel for a mine's defender. InitUI reads the current mine and defender from GumuPage's
 * static fields and fills the icon, name, level and team name. It then calls InitHeroUI, which
 * subclasses override to build hero cells. RefreshUI and InitHeroUI are empty here, and Close
 * destroys the panel.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;

namespace UI
{
    public partial class MinermiraViodUIBase : MonoBehaviour
    {
        public UISprite m_spPlayerIcon;
        public UILabel m_lbPlayerName;
        public UILabel m_lbPlayerLV;
        public UILabel m_lbPresent;
        public UILabel m_lbPlayerRank;

        public GameObject m_trHeroBox;
        public GameObject m_objHeroCell;
        public UIAtlas m_atHeroAtlas;
        public UIAtlas m_atSpecHeroAtlas;

        protected MineralInfo m_kMI;
        protected MinermiraVioder m_kMD;
        protected Mineral.FSM.MineralControl m_kMineralControl;

        public virtual void InitUI(Mineral.FSM.MineralControl mineralControl)
        {
            if (m_lbPresent != null)
            {
                m_lbPresent.text = "6";
            }

            // Kept for subclasses, which use it to rebuild the map or change defenders.
            m_kMineralControl = mineralControl;
            m_kMI = GumuPage.curMineralInfo;
            m_kMD = GumuPage.curDefender;

            // A resource type of 0 or less uses the normal hero atlas, and above 0 the special
            // one. The sprite name is the same either way.
            int resType = Com.Cyvenex.H1.Blo.DictHeroDataBlo.GetHeroTypeByResourcesName(m_kMD.resName);
            if (resType <= 0)
            {
                m_spPlayerIcon.atlas = m_atHeroAtlas;
            }
            else
            {
                m_spPlayerIcon.atlas = m_atSpecHeroAtlas;
            }
            m_spPlayerIcon.spriteName = m_kMD.resName;

            m_lbPlayerLV.text = m_kMD.playerLv.ToString();
            m_lbPlayerName.text = m_kMD.platformName;

            // The team-name label is hidden for robot mines or when the team name is empty.
            if (m_kMI.isRobot || string.IsNullOrEmpty(m_kMD.zhanDuiMing))
            {
                m_lbPlayerRank.gameObject.SetActive(false);
            }
            else
            {
                m_lbPlayerRank.text = m_kMD.zhanDuiMing;
            }

            InitHeroUI();
        }

        protected virtual void InitHeroUI()
        {
        }

        public virtual void RefreshUI()
        {
        }

        public virtual void Close()
        {
            Destroy(this.gameObject);
        }
    }
}
