/*
 * Panel that shows a power amount taken and half of it, rounded down, as the amount gained, so 7
 * gives 3.
 */
using UnityEngine;

namespace UI
{
    public class MineralGetPower : MonoBehaviour
    {
        public UILabel m_lbGetPower;
        public UILabel m_lbSubPower;

        public void Init(int subPower)
        {
            m_lbSubPower.text = "x " + subPower;

            int getPower = subPower / 2;

            m_lbGetPower.text = string.Format(LanguageTools.GetText(2507), getPower, subPower);

        }

        public void Close()
        {
            Destroy(this.gameObject);
        }
    }
}
