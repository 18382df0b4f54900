using UnityEngine;
using Com.Cyvenex.H1.Blo;

namespace UI
{
    // The mine page's counters: mines held against the VIP limit, and the price of the next search.
    public class MineralLabelCtrl : MonoBehaviour
    {
        public UILabel m_lbCount;
        public UILabel m_lbCost;

        public void RefreshLabel()
        {
            int count = StaticData.myGumuInfo.lsMiningInfo.FindAll(m => m.type == MineralInfo.MineralType.Mine).Count;
            m_lbCount.text = count + "/" + StaticData.m_iCurMaxMineralCount;
            m_lbCost.text = DictSearchCostBlo.GetCostByCurCount(StaticData.m_iCurSearchCount + 1).ToString();
        }
    }
}
