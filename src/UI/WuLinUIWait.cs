/*
 * Defines two list-row components for the arena UI. WuLinEnemyInfoItem shows a group member's
 * name, "Lv" plus PLId, and hero heads for their attack lineup. WuLinFightResultItem shows one
 * battle, with the attacker on the left and the defender on the right, along with win and loss
 * counts, the group number and a result marker. It can later refresh only the counts and result
 * through UpdateView, and it forwards a replay request for the stored battle to ArenaController.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Model;
using Arena;
using Cyvenex.H1;
namespace UI
{
    //敌人信息块
    public class WuLinEnemyInfoItem : MonoBehaviour
    {
        public UILabel Label_name;
        public UILabel Label_level;

        /// <summary>
        /// Fixed head slots; their count, not the lineup length, bounds the loop in Init.
        /// </summary>
        public List<GameObject> listheads;

        public void Init(WuLinGroupInfo wuLinGroupInfo)
        {
            Label_name.text = wuLinGroupInfo.playerName;
            Label_level.text = "Lv" + wuLinGroupInfo.PLId.ToString();
            for (int i = 0; i < listheads.Count; i++)
            {
                // Slot i shows attackHeros[i], framed by the name HeroFrameName gives for its
                // hqId, with its star and level; slots past the lineup are hidden. Example: four
                // slots and two heroes hide slots 2 and 3.
                if (i < wuLinGroupInfo.attackHeros.Count)
                {
                    UIHero uiHero = UIHero.GetHeroById(wuLinGroupInfo.attackHeros[i].heroId);
                    listheads[i].GetComponent<HeroHeadIcon>()
                        .Init(UIHero.HeroFrameName(wuLinGroupInfo.attackHeros[i].hqId), uiHero.HeroIcon, wuLinGroupInfo.attackHeros[i].starId,
                        wuLinGroupInfo.attackHeros[i].level, false, true, true);
                }
                else
                {
                    listheads[i].SetActive(false);
                }
            }
        }
    }

    //历史战斗结果
    public class WuLinFightResultItem : MonoBehaviour
    {
        private Arena.ArenaController arenaController;
        public UISprite Sprite_leftTeamIcon;
        public UILabel Label_leftTeamNumber;
        public UILabel Label_leftTeamName;
        public UILabel Label_leftWinNum;
        public UILabel Label_leftLoseNum;
        public UISprite Sprite_rightTeamIcon;
        public UILabel Label_rightTeamNumber;
        public UILabel Label_rightTeamName;
        public UILabel Label_rightWinNum;
        public UILabel Label_rightLoseNum;
        public UILabel Label_roundNumber;
        public GameObject successIcon;
        public GameObject fail;
        public GameObject videoSuccess;
        public GameObject videoFail;
        public UISprite leftbg;

        private WuLinBattleInfo wuLinBattleInfo;

        /// <summary>
        /// 初始化界面显示
        /// </summary>
        public void Init(Arena.ArenaController arenaC, WuLinBattleInfo wuLinBattleInfo)
        {
            this.wuLinBattleInfo = wuLinBattleInfo;
            arenaController = arenaC;
            // The background sprite depends on whether the player's own PId is the attacker or the
            // defender of this battle.
            if (wuLinBattleInfo.attPId == StaticData.wulinData.selfPId || wuLinBattleInfo.defPId == StaticData.wulinData.selfPId)
            {
                this.leftbg.spriteName = "UI_wldh_3g_02";
            }
            else
            {
                this.leftbg.spriteName = "UI_wldh_3g_01";
            }

            Sprite_leftTeamIcon.spriteName = DictTeamHeadBlo.GetTeamHeadByTeamId(wuLinBattleInfo.attHPId);
            Label_leftTeamNumber.text = wuLinBattleInfo.attPLId.ToString();
            Label_leftTeamName.text = wuLinBattleInfo.attplayerName;
            Label_leftWinNum.text = string.Format(LanguageTools.GetText(2230), wuLinBattleInfo.attWinNum);
            Label_leftLoseNum.text = string.Format(LanguageTools.GetText(2231), wuLinBattleInfo.attLoseNum);

            Sprite_rightTeamIcon.spriteName = DictTeamHeadBlo.GetTeamHeadByTeamId(wuLinBattleInfo.defHPId);
            Label_rightTeamNumber.text = wuLinBattleInfo.defPLId.ToString();
            Label_rightTeamName.text = wuLinBattleInfo.defplayerName;
            Label_rightWinNum.text = string.Format(LanguageTools.GetText(2230), wuLinBattleInfo.defWinNum);
            Label_rightLoseNum.text = string.Format(LanguageTools.GetText(2231), wuLinBattleInfo.defWinLoseNum);

            Label_roundNumber.text = wuLinBattleInfo.group.ToString();

            // There are three cases. A value of 1 shows the success marker with the success video
            // button. A value of 0 shows the success marker with the fail video button. Any other
            // value shows the fail marker with no video button. UpdateView repeats the same
            // mapping.
            if (wuLinBattleInfo.isWin == 1)
            {
                successIcon.SetActive(true);
                fail.SetActive(false);
                videoSuccess.SetActive(true);
                videoFail.SetActive(false);
            }
            else if (wuLinBattleInfo.isWin == 0)
            {
                successIcon.SetActive(true);
                fail.SetActive(false);
                videoSuccess.SetActive(false);
                videoFail.SetActive(true);
            }
            else
            {
                successIcon.SetActive(false);
                fail.SetActive(true);
                videoSuccess.SetActive(false);
                videoFail.SetActive(false);
            }
        }

        /// <summary>
        /// 更新界面显示
        /// </summary>
        public void UpdateView(WuLinBattleInfo info)
        {
            // Replaces the stored record so a later Replay uses the newest battle data. Icons,
            // names, team numbers and the group label keep the values set by Init.
            this.wuLinBattleInfo = info;
            Label_leftWinNum.text = string.Format(LanguageTools.GetText(2230), info.attWinNum);
            Label_leftLoseNum.text = string.Format(LanguageTools.GetText(2231), info.attLoseNum);

            Label_rightWinNum.text = string.Format(LanguageTools.GetText(2230), info.defWinNum);
            Label_rightLoseNum.text = string.Format(LanguageTools.GetText(2231), info.defWinLoseNum);

            if (info.isWin == 1)
            {
                successIcon.SetActive(true);
                fail.SetActive(false);

                videoSuccess.SetActive(true);
                videoFail.SetActive(false);
            }
            else if (info.isWin == 0)
            {
                successIcon.SetActive(true);
                fail.SetActive(false);

                videoSuccess.SetActive(false);
                videoFail.SetActive(true);
            }
            else
            {
                successIcon.SetActive(false);
                fail.SetActive(true);

                videoSuccess.SetActive(false);
                videoFail.SetActive(false);
            }
        }

        public void Replay()
        {
            Debug.Log("Replay");
            // Sends the stored battle id, both player ids and the round. Init must have run,
            // because arenaController is set only there.
            arenaController.AskBattle(wuLinBattleInfo.BattleId, wuLinBattleInfo.attPId, wuLinBattleInfo.defPId, wuLinBattleInfo.round);
        }
    }
}
