/*
 * Fills one row of the battle list from a WuLinBattleInfo: head sprites, ids, names and win/loss
 * counts for attacker and defender, plus result markers. Init sets everything and keeps the
 * ArenaController. UpdateView later refreshes only the counts and markers for a new record. Replay
 * asks the stored controller to fetch the battle.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Blo;

namespace Arena
{
    public class ArenaHaixuanItem : MonoBehaviour
    {
        /// <summary>
        /// Last record given to Init or UpdateView; Replay reads its battle id, player ids and
        /// round.
        /// </summary>
        WuLinBattleInfo info;
        ArenaController controller;

        public UISprite attHead;
        public UILabel attId;
        public UILabel attName;
        public UILabel attTimes;

        public UISprite defHead;
        public UILabel defId;
        public UILabel defName;
        public UILabel defTimes;

        public GameObject red;//标记
        public GameObject awardHead;//标记
        public GameObject win;//标记
        public GameObject but;//回忆录像

        public void Init(ArenaController cont, WuLinBattleInfo targetData)
        {
            info = targetData;
            controller = cont;

            attHead.spriteName = DictTeamHeadBlo.GetTeamHeadByTeamId(info.attHPId);
            attId.text = info.attPLId.ToString();
            attName.text = info.attplayerName;
            attTimes.text = string.Format(LanguageTools.GetText(2230), info.attWinNum) + string.Format(LanguageTools.GetText(2231), info.attLoseNum);

            defHead.spriteName = DictTeamHeadBlo.GetTeamHeadByTeamId(info.defHPId);
            defId.text = info.defPLId.ToString();
            defName.text = info.defplayerName;
            defTimes.text = string.Format(LanguageTools.GetText(2230), info.defWinNum) + string.Format(LanguageTools.GetText(2231), info.defWinLoseNum);

            // isWin -1 shows awardHead and hides the win marker and the replay button. isWin 0
            // places the win marker at x 73. Any other value, such as 1, places it at x -237; both
            // of these cases enable replay. GetMyWinTimes in ArenaHaixuanCtrl counts isWin 1 for
            // the attacker and 0 for the defender.
            if (info.isWin == -1)
            {
                win.SetActive(false);
                awardHead.SetActive(true);

                but.SetActive(false);
            }
            else if (info.isWin == 0)
            {
                win.SetActive(true);
                win.transform.localPosition = new Vector3(73, 32, 0);
                awardHead.SetActive(false);

                but.SetActive(true);
            }
            else
            {
                win.SetActive(true);
                win.transform.localPosition = new Vector3(-237, 32, 0);
                awardHead.SetActive(false);

                but.SetActive(true);
            }
            
        }

        public void UpdateView(WuLinBattleInfo targetData)
        {
            // Head sprites, ids and names stay as Init set them; only the counts and the result
            // markers follow the new record.
            info = targetData;
            attTimes.text = string.Format(LanguageTools.GetText(2230), info.attWinNum) + string.Format(LanguageTools.GetText(2231), info.attLoseNum);
            defTimes.text = string.Format(LanguageTools.GetText(2230), info.defWinNum) + string.Format(LanguageTools.GetText(2231), info.defWinLoseNum);
            // Same isWin branches as Init, so the two must be changed together.
            if (info.isWin == -1)
            {
                win.SetActive(false);
                awardHead.SetActive(true);

                but.SetActive(false);
            }
            else if (info.isWin == 0)
            {
                win.SetActive(true);
                win.transform.localPosition = new Vector3(73, 32, 0);
                awardHead.SetActive(false);

                but.SetActive(true);
            }
            else
            {
                win.SetActive(true);
                win.transform.localPosition = new Vector3(-237, 32, 0);
                awardHead.SetActive(false);

                but.SetActive(true);
            }
        }

        public void Replay()
        {
            Debug.Log("Replay Battle");
            // Init must run first, since controller and info are set only there.
            controller.AskBattle(info.BattleId, info.attPId, info.defPId, info.round);
        }
    }
}
