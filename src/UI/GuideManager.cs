/*
 * Drives the new-player guide. It reads guide progress from StaticData.m_user.usrGuide, shows a
 * cover panel that highlights a target, a guide figure and a floating hint over town buildings,
 * and reports finished steps to the server with message 10160. ActionGuide works as the step
 * machine: each call first hides the previous guide, then uses actionId and the local step counter
 * to pick which target on the current page to highlight, and advances the counter. When a sequence
 * ends it calls SendUserGuide; the callback stores the server's new action and level ids, opens
 * the new-hero page if a hero was granted, and resets the local step to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.Legacy;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Model;
using Com.Cyvenex.H1.DbModel;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;


namespace UI
{
    public partial class GuideManager : MonoBehaviour
    {
        /// <summary>
        /// Lowercase alias that returns the same lookup as Instance.
        /// </summary>
        public static GuideManager instance { get { return Instance; } }

        public static GuideManager Instance
        {
            get
            {
                // Searches by tag on every access instead of caching the result; if no object has
                // the GuideManager tag, the GetComponent call fails with a null reference.
                GuideManager ci=GameObject.FindGameObjectWithTag("GuideManager").GetComponent<GuideManager>();
                return ci;
            }
        }
        
        public int level = -1;
        public int lastLevel = -1;
        /// <summary>
        /// Position within the current action's step sequence; ActionGuide advances this field
        /// directly, and both server callbacks reset it to 0.
        /// </summary>
        private int localGuideStep;
        /// <summary>
        /// Cover panel that carries CoverSprites; the ShowGuide overloads re-parent it under a page
        /// or a target before showing it.
        /// </summary>
        public GameObject LocalCover;
        /// <summary>
        /// Guide figure that carries NewHandGuideGirl; the BoxCollider overload of ShowGuide turns
        /// it on.
        /// </summary>
        public GameObject LocalGuide;
        /// <summary>
        /// Floating town hint that carries TipGuide; SetHintPos moves it next to a building.
        /// </summary>
        public GameObject LocalHint;
        public bool guideFlag;
        public bool hintFlag;
        private bool isNeedEquipDoneShowing = false;
        private bool isNeedHeroListBackShowinng = false;

        /// <summary>
        /// The setter logs every change.
        /// </summary>
        public bool IsNeedHeroListBackShowing
        {
            get
            {
                return isNeedHeroListBackShowinng;
            }

            set
            {
                isNeedHeroListBackShowinng = value;
                Debug.Log("isNeedHeroListBackShowing change to " + isNeedHeroListBackShowinng);
            }
        }
        public enum FixForseActionEnum
        {
            NONE,
            GetFirsetHero,
            GetSecondHero,
            GetThirdHero
        }
        /// <summary>
        /// Sends the level id from usrGuide.GenerateLevelIdFromBool to the server as a type 2 guide
        /// update.
        /// </summary>
        public void UpdateLevelIdToServer()
        {
            int sendLevelId = StaticData.m_user.usrGuide.GenerateLevelIdFromBool();
            SendUserGuide(2, sendLevelId);
        }
        /// <summary>
        /// Posts a CSChangeUserGuide over HTTP as message 10160; ActionGuide sends type 1 with an
        /// action number, and UpdateLevelIdToServer sends type 2 with a level id.
        /// </summary>
        public void SendUserGuide(int type, int num)
        {
            CSChangeUserGuide message = new CSChangeUserGuide();
            message.num = num;
            message.type = type;
            NetManager.Instance.SendHttp(10160, message, SendUserGuideCallback);
        }
        /// <summary>
        /// A failed request changes nothing, so the local step and isCompleteAnimaAdd keep their
        /// values.
        /// </summary>
        public void SendUserGuideCallback(Packet packet, bool success)
        {
            if (success)
            {
                Debug.Log("SendUserGuideCallBack");
                SCChangeUserGuide msg = (SCChangeUserGuide)packet.csb;
                StaticData.m_user.usrGuide.actionId = msg.guide.ActionId;
                StaticData.m_user.usrGuide.levelId = msg.guide.LevelId;
                Debug.Log("SendUserGuideCallBack. ActionId:" + msg.guide.ActionId + " LevelId:" + msg.guide.LevelId);
                // Detail Gain Hero
                if (msg.hero != null)
                {
                    InstPlayerHero hero = ProtoToModel.toInstPlayerHero(msg.hero);
                    // The new-hero page opens only when the reply carries both a hero and its
                    // skills; after it opens, the guide overlay is hidden.
                    if (msg.heroSkills != null)
                    {
                        List<InstHeroSkill> skills = ProtoToModel.toInstHeroSkills(msg.heroSkills);
                        UIHero.TotalGetHero(hero.HeroId, hero, skills);
                        PageManager.GetInstance().OpenPage("GetNewHeroPage", "heroid=" + hero.HeroId + "&type=0");
                        this.HideGuide();
                    }
                }
                // Restarts the next action's sequence at step 0 and clears isCompleteAnimaAdd,
                // whether or not a hero was granted.
                this.LocalGuideStep = 0;
                StaticData.m_user.usrGuide.isCompleteAnimaAdd = false;

            }
        }
        /// <summary>
        /// Logging wrapper over localGuideStep; ActionGuide writes the field directly, so only
        /// outside writers such as the callbacks are logged.
        /// </summary>
        public int LocalGuideStep
        {
            get
            {
                return localGuideStep;
            }
            set
            {
                localGuideStep = value;
                Debug.Log("LocalGuideStep Change To " + value);
            }
        }
        /// <summary>
        /// Moves the cover back under the PageManager root and resets its local position and scale,
        /// for example after the Transform overload of ShowGuide parented it to a target.
        /// </summary>
        public void RefreshGuildCoverPanel()
        {
            LocalCover.transform.parent = PageManager.GetInstance().transform;
            LocalCover.transform.localPosition = Vector3.zero;
            LocalCover.transform.localScale = Vector3.one;
        }
        /// <summary>
        /// The setter logs every change.
        /// </summary>
        public bool IsNeedEquipDoneShowing
        {
            get
            {
                return isNeedEquipDoneShowing;
            }
            set
            {
                isNeedEquipDoneShowing = value;
                Debug.Log("isNeedEquipDoneShowing change to " + isNeedEquipDoneShowing);
            }
        }

        #region 城镇主城引导

        /// <summary>
        /// Puts LocalHint under the same parent as entry furnitureId of the current page's
        /// GuideTargets list, 150 units above that target, and makes a click on the hint send
        /// OnClick to the target. The current page needs a GuideTargets component with more than
        /// furnitureId entries.
        /// </summary>
        private void SetHintPos(int furnitureId,string tip)
        {
            LocalHint.SetActive(true);
            GameObject target = PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[furnitureId];
            
            LocalHint.transform.parent = target.transform.parent;
            Vector3 pos = target.transform.localPosition;
            // A target at (100, -40, 0) puts the hint at (100, 110, 0).
            pos = new Vector3(pos.x, pos.y + 150, pos.z);
            LocalHint.transform.localPosition = pos;
            LocalHint.GetComponent<TipGuide>().SetTip(tip);
            // Assigning onClick replaces any handler an earlier call set, so the hint only ever
            // forwards to the latest target.
            UIEventListener.Get(LocalHint).onClick = delegate(GameObject o)
            {
                target.SendMessage("OnClick");
            };
        }
        /// <summary>
        /// 城镇显示城镇中动作引导
        /// </summary>
        /// <param name="action"></param>
        public void TownShowGuide(ModuleActionEnum action)
        {
            // Only the Town page is treated as having the building targets; on any other page the
            // hint is hidden.
            if (PageManager.GetInstance().m_currentPage.GetComponent<Town>() != null)
            {
                // Looks up the module type 2 guide entry for this action; its DollarCost fills the
                // format placeholder of the hint text for every building except JiangHu.
                int userGuideId=DictUserGuideBlo.GetUserGuideID(2, (int)action);

                // Each action maps to a fixed slot in the town's GuideTargets list, for example
                // Shop to 9 and GuMu to 8, so the list order in the scene must match these
                // indices.
                switch (action)
                {
                    case ModuleActionEnum.JiangHu:
                        this.SetHintPos(0, LanguageTools.GetText(4274));
                        break;
                    case ModuleActionEnum.Shop:
                        this.SetHintPos(9, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.HuaShanLuanJian:
                        this.SetHintPos(2, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.TaoHuaDao:
                        this.SetHintPos(3, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.JingLian:
                        this.SetHintPos(4, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.ZongMengJingDi:
                        this.SetHintPos(5, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.XueZhanWuLin:
                        this.SetHintPos(6, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.MenPai:
                        this.SetHintPos(7, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    case ModuleActionEnum.GuMu:
                        this.SetHintPos(8, string.Format(LanguageTools.GetText(4273), DictUserGuideBlo.GetDictUserGuideByUGId(userGuideId).DollarCost));
                        break;
                    default:
                        break;
                }
            }
            else
            {
                LocalHint.SetActive(false);
            }
        }
        /// <summary>
        /// 显示动作引导
        /// </summary>
        /// <param name="action"></param>
        public void ShowGuide(ModuleActionEnum action)
        {
            switch (action)
            {
                case ModuleActionEnum.JiangHu:
                case ModuleActionEnum.Shop:
                case ModuleActionEnum.HuaShanLuanJian:
                case ModuleActionEnum.TaoHuaDao:
                case ModuleActionEnum.JingLian:
                case ModuleActionEnum.ZongMengJingDi:
                case ModuleActionEnum.XueZhanWuLin:
                case ModuleActionEnum.MenPai:
                case ModuleActionEnum.GuMu:
                    TownShowGuide(action);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// show coverPanel & hint , 连接world坐标，坐标要转成像素坐标
        /// </summary>
        /// <param name="target"></param>
        /// <param name="isUp"></param>
        /// <param name="tip"></param>
        /// <param name="offSet"></param>
        /// <param name="stop"></param>
        public void ShowGuide(GameObject target, bool isUp, string tip, Vector3 offSet, bool stop)
        {

            // Builds the highlight rectangle from the target's BoxCollider in its local space,
            // with x at the left edge and y at the top edge: center (0, 0) and size (200, 80) give
            // Rect(-100, 40, 200, 80). The target must have a BoxCollider.
            float x = target.GetComponent<BoxCollider>().center.x - target.GetComponent<BoxCollider>().size.x / 2;
            float y = target.GetComponent<BoxCollider>().center.y + target.GetComponent<BoxCollider>().size.y / 2;
            float width = target.GetComponent<BoxCollider>().size.x;
            float height = target.GetComponent<BoxCollider>().size.y;

            LocalCover.GetComponent<CoverSprites>().ShowForceWithWord(target.transform, isUp, new Rect(x, y, width, height), tip, offSet, stop);
            LocalGuide.SetActive(true);
            // The guide figure shows the same tip text as the cover, using the GIRL_ATLAS atlas.
            LocalGuide.GetComponent<NewHandGuideGirl>().Init(GIRL_ATLAS, tip);
        }
        /// <summary>
        /// Parents the cover to indicatedTransform so it follows that object, and zeroes its local
        /// position and scale; it stays there until RefreshGuildCoverPanel or the Vector3 overload
        /// moves it back.
        /// </summary>
        public void ShowGuide(Transform indicatedTransform, string tip, Vector3 tipOffset, bool isTipOriented, bool isShowTip)
        {
            
            LocalCover.transform.parent = indicatedTransform;
            LocalCover.transform.localPosition = Vector3.zero;
            LocalCover.transform.localScale = Vector3.one;

            LocalCover.GetComponent<CoverSprites>().ShowWithWord(Vector3.zero, tip, tipOffset, isTipOriented, isShowTip);
            LocalCover.SetActive(true);
        }

        /// <summary>
        /// Same as the Transform overload, but anchors the cover to the PageManager root and passes
        /// coverOffset on to CoverSprites.
        /// </summary>
        public void ShowGuide(Vector3 coverOffset, string tip, Vector3 tipOffset, bool isTipOriented, bool isShowTip)
        {
            LocalCover.transform.parent = PageManager.GetInstance().transform;
            LocalCover.transform.localPosition = Vector3.zero;
            LocalCover.transform.localScale = Vector3.one;
            LocalCover.GetComponent<CoverSprites>().ShowWithWord(coverOffset, tip, tipOffset, isTipOriented, isShowTip);
            LocalCover.SetActive(true);
        }

        /// <summary>
        /// Switches the cover to CoverSprites.ShowFullForce without moving or re-parenting it;
        /// ActionGuide uses this between two highlight steps.
        /// </summary>
        public void ShowFullGuide()
        {
            LocalCover.GetComponent<CoverSprites>().ShowFullForce();
        }
        /// <summary>
        /// hide coverPanel and hint
        /// </summary>
        public void HideGuide()
        {
            // Each part is null-checked, so this can run before the panels are assigned.
            if(LocalCover != null && LocalCover.GetComponent<CoverSprites>() != null)
            {
                LocalCover.GetComponent<CoverSprites>().Hide();
            }
            if (LocalHint != null)
            {
                LocalHint.SetActive(false);
            }
            if (LocalGuide != null)
            {
                LocalGuide.SetActive(false);
            }
        }

        public void ActionGuide()
        {
            // Hiding first leaves only the current step's guide on screen.
            HideGuide();
            // Action 0 reports type 1 number 1 at once and shows nothing locally.
            if (StaticData.m_user.usrGuide.actionId == 0) //抽卡
            {
                SendUserGuide(1, 1);
            }
            else if (StaticData.m_user.usrGuide.actionId == 1) //知识堂
            {
                if (localGuideStep == 0)
                {
                    // The step advances even when the expected page is not current, so a call made
                    // on another page skips that highlight.
                    if (PageManager.GetInstance().m_currentPage.GetComponent<Town>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[1], true, LanguageTools.GetText(1201), new Vector3(-360, -360, 0), false);
                    }
                    localGuideStep++;
                }
                else if (localGuideStep == 1)
                {
                    if (PageManager.GetInstance().m_currentPage.GetComponent<LotteryPage>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[0], false, LanguageTools.GetText(1202), new Vector3(-200, -320, 0), true);
                    }
                    localGuideStep++;
                }
                else if (localGuideStep == 2)
                {
                    // The counter goes up before the full cover shows, so the next call goes to
                    // step 3.
                    localGuideStep++;

                    this.ShowFullGuide();
                }
                else if (localGuideStep == 3)
                {
                    if (PageManager.GetInstance().m_currentPage.GetComponent<LotteryPage>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[1], false, LanguageTools.GetText(1203), new Vector3(-450, -320, 0), false);
                    }
                    localGuideStep++;
                }
                else if (localGuideStep == 4)
                {
                    // Step 4 does not advance; the server callback resets the step to 0 when it
                    // answers.
                    SendUserGuide(1, 2);
                }
            }
            else if (StaticData.m_user.usrGuide.actionId == 3) //战将堂
            {
                if (localGuideStep == 0)
                {
                    if (PageManager.GetInstance().m_currentPage.GetComponent<Town>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[1], true, LanguageTools.GetText(1201), new Vector3(-360, -360, 0), false);
                    }
                    else if (PageManager.GetInstance().m_currentPage.GetComponent<LotteryPage>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[2], false, LanguageTools.GetText(1204), new Vector3(-450, -320, 0), false);
                        // When the player is already on the lottery page at step 0, this extra
                        // increment and the one below bring the step to 2, so the next call shows
                        // the full cover and the step 1 highlight is skipped.
                        localGuideStep++;
                    }
                    localGuideStep++;
                }
                else if (localGuideStep == 1)
                {
                    if (PageManager.GetInstance().m_currentPage.GetComponent<LotteryPage>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[2], false, LanguageTools.GetText(1204), new Vector3(-450, -320, 0), false);
                    }
                    localGuideStep++;
                }
                else if (localGuideStep == 2)
                {
                    localGuideStep++;

                    this.ShowFullGuide();
                }
                else if (localGuideStep == 3)
                {
                    if (PageManager.GetInstance().m_currentPage.GetComponent<LotteryPage>() != null)
                    {
                        this.ShowGuide(PageManager.GetInstance().m_currentPage.GetComponent<GuideTargets>().guideTargets[3], false, LanguageTools.GetText(1205), new Vector3(-450, -320, 0), false);
                    }
                    localGuideStep++;
                }
                else if (localGuideStep == 4)
                {
                    SendUserGuide(1, 3);
                }
            }
            else if (StaticData.m_user.usrGuide.actionId == 7)
            {
                this.HideGuide();
                // Scans usrHasShow in order; index i stands for module id i + 1, which is also the
                // value cast to ModuleActionEnum, and the loop stops at the first module whose
                // hint is shown.
                for (int i = 0; i < StaticData.m_user.usrHasShow.Length; i++)
                {
                    // If a module's condition fails, the scan goes on to the next unshown module.
                    if (StaticData.m_user.usrHasShow[i] == false)
                    {
                        int moduleType = 2;
                        int moduleId = i + 1;
                        // Module 1 is shown without any condition.
                        if (moduleId == 1) //江湖
                        {
                            ShowGuide((ModuleActionEnum)(i + 1));
                            break;
                        }
                        else if (moduleId == 8) //剧情地图
                        {
                            //需要购买
                            DictUserGuideLimit du = DictUserGuideBlo.GetUserGuideLimit(moduleType, moduleId);
                            // With ColumnType 3, module 8 depends on the copy keyed by
                            // ColumnValue, and its hint shows only when that copy's SubType is
                            // NORMAL_COPY_PASS or NORMAL_COPY_NEW.
                            if (du != null && du.ColumnType == 3)
                            {
                                if (StaticData.m_copys[du.ColumnValue].SubType == SubCopyType.NORMAL_COPY_PASS || StaticData.m_copys[du.ColumnValue].SubType == SubCopyType.NORMAL_COPY_NEW)
                                {
                                    ShowGuide((ModuleActionEnum)(i + 1));
                                    break;
                                }
                            }
                        }
                        else if (moduleId == 9 || moduleId == 10 || moduleId == 11 || moduleId == 12 || moduleId == 13 || moduleId == 14 || moduleId == 15)
                        {
                            //需要购买
                            DictUserGuideLimit du = DictUserGuideBlo.GetUserGuideLimit(moduleType, moduleId);
                            // Modules 9 to 15 show only when their limit row has ColumnType 0 and
                            // ColumnValue 26 and the user's vipLevel is at least ColumnValueOpt; a
                            // ColumnValueOpt of 3 needs VIP 3 or higher.
                            if (du != null && du.ColumnType == 0 && du.ColumnValue == 26)
                            {
                                int vipValue = (int)du.ColumnValueOpt;
                                if (StaticData.m_user.vipLevel >= vipValue)
                                {
                                    ShowGuide((ModuleActionEnum)(i + 1));
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
