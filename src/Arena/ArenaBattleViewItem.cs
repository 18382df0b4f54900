/*
 * Fills one row of the arena battle list from a WuLinBattleInfo record. Init stores the record and
 * at once calls InitView. InitView writes the attacker's team head sprite, number and name into
 * the left-hand widgets and the defender's into the right-hand ones, then sets the round caption
 * and the result marker. Nothing refreshes the row later, so a changed record needs another Init
 * call.
 */
using UnityEngine;
using Com.Cyvenex.H1.Model;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using ET.Temp;

namespace Arena
{
    public class ArenaBattleViewItem : MonoBehaviour
    {
        public UILabel bRoundLabel;//回合文本

        public UISprite leftTeamIcon;//左边队伍标志
        public UILabel leftTeamLabel;//左边队伍的文本
        public UILabel leftPlayerName;//左边玩家名字
        public UISprite rightTeamIcon;//右边队伍标志
        public UILabel rightTeamLabel;//右边队伍的文本
        public UILabel rightPlayerName;//右边玩家名字
        public GameObject SuccessIcon;
        public GameObject FailIcon; //失败标识
        public GameObject SuccessVideo;
        public GameObject FailVideo;//视频按钮

        private WuLinBattleInfo _wuLinBattleInfo;

        public void Init(WuLinBattleInfo wuLinBattleInfo)
        {
            _wuLinBattleInfo = wuLinBattleInfo;
            InitView();
        }

        private void InitView()
        {
            var spritename = DictTeamHeadBlo.GetTeamHeadByTeamId(_wuLinBattleInfo.attHPId);
            leftTeamIcon.spriteName = spritename;
            leftTeamLabel.text = _wuLinBattleInfo.attPLId.ToString();
            leftPlayerName.text = _wuLinBattleInfo.attplayerName;
            spritename = DictTeamHeadBlo.GetTeamHeadByTeamId(_wuLinBattleInfo.defHPId);
            rightTeamIcon.spriteName = spritename;
            rightTeamLabel.text = _wuLinBattleInfo.defPLId.ToString();
            rightPlayerName.text = _wuLinBattleInfo.defplayerName;
            // Text 2160 serves as a format string, and its first placeholder receives the group
            // number.
            bRoundLabel.text = string.Format(LanguageTools.GetText(2160), _wuLinBattleInfo.group);

            // Only isWin == -1 shows the fail marker. Any other value shows the success marker: at
            // x = -196 (the left, attacker side) for 1, and at x = 113 (the right side) for every
            // other value, such as 0.
            if (_wuLinBattleInfo.isWin == -1)
            {
                SuccessIcon.SetActive(false);
                FailIcon.SetActive(true);
            }
            else
            {
                SuccessIcon.SetActive(true);
                FailIcon.SetActive(false);
                if (_wuLinBattleInfo.isWin == 1)
                {
                    SuccessIcon.transform.localPosition = new Vector3(-196f, 32, 0f);
                }
                else
                {
                    SuccessIcon.transform.localPosition = new Vector3(113f, 32, 0f);
                }
            }
        }
    }
}
