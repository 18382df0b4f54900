using UnityEngine;

namespace UI
{
    // The names MinermiraViodEnemy reads the panel's members by.
    public partial class MinermiraViodUIBase
    {
        protected MinermiraVioder fsf { get { return m_kMD; } }
        public GameObject fsc { get { return m_objHeroCell; } }
        public GameObject ࢽ { get { return m_trHeroBox; } }
        protected Mineral.FSM.MineralControl ࠍ { get { return m_kMineralControl; } }
    }
}
