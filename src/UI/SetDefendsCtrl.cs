/*
 * Sets a mineral's defenders through SetDefendsUI. DoOpen clears the view, loads curData with the
 * current defender ids, adds an item for every hero in TenentHeros, and shades employed heroes
 * with text 4623. It then shows all heroes and computes the score. SelectHero and UnSelectHero
 * change a hero's selected flag and the team view. OnSetBtnClick either sends the chosen ids as
 * the new defenders or, with none chosen, offers to leave the mineral. Both replies close the
 * page, and a successful change first rewrites GumuPage.curData.heros.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;

namespace UI
{
    public class SetDefendsCtrl : SelectHeroCtrl
    {
        /// <summary>
        /// 一个矿石最大防御的英雄数
        /// </summary>
        public static int MAX_DEFEND_HERO_NUM = 35;

        /// <summary>
        /// Ids of the chosen defenders. GetCurList returns this same list, so it is the one the
        /// select helpers and the request read.
        /// </summary>
        private List<int> curData = new List<int>();

        public SetDefendsUI curSetDefendsUI;
        public UILabel msgLabel;

        public SetDefendsCtrl() { }

        protected override void DoOpen()
        {
            CleanHeroItems();

            curData.Clear();
            if (GumuPage.curData.heros != null)
            {
                foreach (HeroInfo item in GumuPage.curData.heros)
                {
                    curData.Add(item.instPlayerHeros.HeroId);
                }
            }

            msgLabel.text = string.Format(LanguageTools.GetText(2501), MAX_DEFEND_HERO_NUM);

            // Each hero is added with a flag saying whether it is already a defender.
            AddItemToGrid(StaticData.MineralData.TenentHeros);

            foreach (GameObject item in mGrid.lstitem)
            {
                MinermiraViodHeroItem tempScript = item.GetComponent<MinermiraViodHeroItem>();
                if (tempScript != null && tempScript.defensHero != null)
                {
                    int itemHeroId = tempScript.defensHero.id;
                    if (UIEmploy.lisEmployHeroID.Contains(itemHeroId))
                    {
                        // An employed hero gets the shade only if its item has both shadeGo and
                        // defendGo set.
                        if (tempScript.shadeGo != null && tempScript.defendGo != null)
                        {
                            tempScript.shadeGo.SetActive(true);
                            UILabel backLabel = tempScript.shadeGo.GetComponentInChildren<UILabel>();
                            if (backLabel != null)
                            {
                                backLabel.text = LanguageTools.GetText(4623);
                            }
                        }
                    }
                }
            }

            heroShowType = HeroUIType.none;

            ShowAll();
            // The score is computed after all items are added and shown.
            curSetDefendsUI.ComScore();
        }

        protected override void DoClose()
        {
            Debug.Log("Close");
            StaticData.MineralData.IsMineralInvoked = true;
        }

        protected override List<int> GetCurList()
        {
            return curData;
        }

        protected void AddItemToGrid(Dictionary<int, MinermiraViosHero> defendHeros)
        {
            foreach (KeyValuePair<int, MinermiraViosHero> item in defendHeros)
            {
                curSetDefendsUI.AddHero(item.Value, curData.Contains(item.Key));
            }
            curSetDefendsUI.SortListGoAfterAdd();
        }

        /// <summary>
        /// Refuses once the list holds five or more ids, leaving heroData unchanged. Otherwise it
        /// sets selected and hands the hero and the list to the UI, which adds the team item; the
        /// id is not added to the list here.
        /// </summary>
        protected bool SubSelectHero(MinermiraViosHero heroData, List<int> defendHeroIdList)
        {
            //位置只有5个 超过返回 不让选择
            if (defendHeroIdList.Count >= 5)
            {
                //表示无法选择了
                return false;
            }

            heroData.selected = true;

            curSetDefendsUI.AddHero(heroData, defendHeroIdList);

            return true;
        }

        protected void SubUnSelectHero(MinermiraViosHero heroData, List<int> defendHeroIdList)
        {
            // The id leaves the list before the UI is told, so DeleteHero receives the updated
            // list.
            defendHeroIdList.Remove(heroData.heroId);
            heroData.selected = false;
            curSetDefendsUI.DeleteHero(heroData.heroId, defendHeroIdList);
        }

        public void UnSelectHero(MinermiraViosHero heroData)
        {
            SubUnSelectHero(heroData, GetCurList());
        }

        public bool SelectHero(MinermiraViosHero heroData)
        {
            // Returns false when there is no current list.
            if (GetCurList() != null)
            {
                return SubSelectHero(heroData, GetCurList());
            }

            return false;
        }

        public void OnSetBtnClick()
        {
            List<int> curList = GetCurList();
            // With no defenders chosen, asks whether to leave the mineral instead of sending an
            // empty list.
            if (curList.Count <= 0)
            {
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2509), LeaveMineral);
            }
            else
            {
                CSChangeDefendHero request = new CSChangeDefendHero();
                request.PMId = GumuPage.curMineralInfo.MineralId;
                UnityEngine.Debug.Log("PMId: " + GumuPage.curMineralInfo.MineralId);
                request.mnum = GumuPage.curData.MineralConsume;
                foreach (int heroId in curList)
                {
                    request.heroIds.Add(heroId);
                }

                NetManager.Instance.SendHttp((int)CSID.CHANGEDEFENDHERO, request, ChangeDefends);

            }
        }

        void LeaveMineral(bool isOk)
        {
            if (isOk)
            {
                CSLeaveMineral request = new CSLeaveMineral();
                request.PMId = GumuPage.curMineralInfo.MineralId;
                NetManager.Instance.SendHttp((int)CSID.LEAVEMINERAL, request, LeaveMineralDone);
            }
            else
            {
                // Cancelling only clears the message boxes.
                BoxManager.CleanAllBox();
            }
        }

        void LeaveMineralDone(Packet packet, bool isOk)
        {
            if (isOk)
            {
                StaticData.MineralData.RemoveMineral(GumuPage.curMineralInfo.MineralId);
            }
            // Closes whether or not the leave succeeded.
            Close();
        }

        void ChangeDefends(Packet packet, bool isOk)
        {
            // On success the stored defender list is rebuilt from curData; a hero without a UIHero
            // keeps the default quality, level and grade.
            if (isOk)
            {
                if (GumuPage.curData.heros == null)
                {
                    GumuPage.curData.heros = new List<HeroInfo>();
                }
                GumuPage.curData.heros.Clear();
                foreach (int heroId in curData)
                {
                    HeroInfo heroInfo = new HeroInfo();
                    heroInfo.instPlayerHeros = new InstPlayerHero();
                    UIHero uihero = UIHero.GetHeroById(heroId);
                    heroInfo.instPlayerHeros.HeroId = heroId;
                    if (uihero != null)
                    {
                        heroInfo.instPlayerHeros.HQId = uihero.quality;
                        heroInfo.instPlayerHeros.LevelId = uihero.level;
                        heroInfo.instPlayerHeros.StartId = uihero.grade;
                    }
                    GumuPage.curData.heros.Add(heroInfo);
                }
                StaticData.MineralData.RefreshDefendHeros();
            }
            // Closes on failure as well.
            Close();
        }

        protected void CleanHeroItems()
        {
            curSetDefendsUI.CleanAllItem();
        }

    }
}
