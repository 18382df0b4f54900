using UnityEngine;

namespace UI
{
    // Members MinermiraViodEnemy reads under obfuscated names; each holds its own value.
    public partial class MinermiraViodUIBase
    {
        protected MinermiraVioder fsf;
        public GameObject fsc;
        public GameObject ࢽ;
        protected Mineral.FSM.MineralControl ࠍ;
    }
}
