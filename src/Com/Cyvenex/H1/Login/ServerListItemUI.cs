/*
 * Fills one row of the server list from a ConfigZone. It chooses a status text and one colour
 * prefix, and puts that same prefix in front of the status, zone number and zone name labels.
 */
using UnityEngine;


using Com.Cyvenex.H1.DbModel;

namespace Com.Cyvenex.H1.Login
{
    public class ServerListItemUI : MonoBehaviour
    {
        #region 组件
        //分区编号
        public UILabel L_SerintIdLabel;
        //分区名称
        public UILabel L_SerName;
        //分区状态
        public UILabel L_SerSta;
        #endregion

        public void InitItem(ConfigZone pConfigZone)
        {
            string l_color = string.Empty;
            // A status of zero or below selects the 2904 text whatever the other flags say. Above
            // zero, m_bRecommend is checked before m_bBusy, so a zone with both flags shows the
            // 2902 text.
            if (pConfigZone.m_iStatus > 0)
            {
                if (pConfigZone.m_bRecommend)
                {
                    l_color = "[32850a]";
                    L_SerSta.text = l_color + LanguageTools.GetText(2902);
                }
                else if (pConfigZone.m_bBusy)
                {
                    l_color = "[ff0000]";
                    L_SerSta.text = l_color + LanguageTools.GetText(2903);
                }
                else
                {
                    l_color = "[e6e600]";
                    L_SerSta.text = l_color + LanguageTools.GetText(2905);
                }
            }
            else
            {
                l_color = "[808080]";
                L_SerSta.text = l_color + LanguageTools.GetText(2904);
            }

            L_SerintIdLabel.text = l_color + string.Format(LanguageTools.GetText(2900), pConfigZone.m_iZoneId);
            L_SerName.text = l_color + pConfigZone.m_sZoneName;
        }
    }
}
