/*
 * Shows one hero's home panel inside a HeroInfoWindow (name, stars, level labels, star progress,
 * equipment icons, advance arrow) and switches that window among four sub-pages. Init stores the
 * hero id, and for a glanced hero a player uid; OnEnable then calls Refresh, which reads the
 * player's own hero from UIHero or a glanced hero from the UIEmploy cache, depending on
 * heroInfoWindow.isFormalHero, and afterwards picks at most one guide arrow. Advance and evolve
 * requests go through NetManager. Their success callbacks update the cached UIHero, play effects
 * and open a success page, while the mask panel stays up from request until the callback path
 * hides it again.
 */
using System.Collections.Generic;
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.Communication;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;

namespace UI
{
    public partial class MainHeroWindow : MonoBehaviour
    {
        /// <summary>
        /// Base and step distances for the advance animation's icon tween targets; see
        /// AdvanceMovement.
        /// </summary>
        private const float EQUIP_ICON_BASE_X = 150f;
        private const float EQUIP_ICON_OFFSET_X = 95f;

        /// <summary>
        /// Parent window: its CurrentStatus drives the page toggles, and its isFormalHero chooses
        /// the data source and which controls are shown.
        /// </summary>
        public HeroInfoWindow heroInfoWindow;
        /// <summary>
        /// Indexed in parallel with hero.heroEquipmentList in ForceRefresh, so it needs at least as
        /// many entries as the hero has equipment slots.
        /// </summary>
        public List<GameObject> equipIconList;

        public HeroNameFrame nameFrame; //名字
        public HeroDisplay heroDisplay;
        public HeroStarLevel starLevel; //星级

        public GameObject levelLabel; //等级
        public GameObject expLabel;
        public GameObject starLevelLabel;
        public GameObject starLevelProgressBar;
        public GameObject advanceLabel;

        public GameObject zhongLingErengArrow;

        public GameObject imageButtonLabel;

        public GameObject xiaYuanButton;

        /// <summary>
        /// Four sub-page panels: 0 detail, 1 skill, 2 image, 3 bonds; the toggle handlers leave at
        /// most one of them active.
        /// </summary>
        public List<GameObject> displayPagePanelList;

        public GameObject infoBackground;
        public GameObject starPanel;
        public GameObject nameBackground;
        public GameObject heroSkillButton;

        //资质的面板
        public GameObject glanceAptitudePanel;
        public GameObject glanceHeadPhoto;
        public GameObject glanceLevelLabel;
        public GameObject glancePlayerName;

        /// <summary>
        /// Set by either Init overload and set to -1 by Reset; every UIHero lookup in this class
        /// uses it.
        /// </summary>
        private int heroId;

        /// <summary>
        /// Cache key for glanced heroes in ForceRefresh; Init(long, int) replaces 0 with the
        /// current user's uid.
        /// </summary>
        public long uid = 0; //just in use of glanceHero

        /// <summary>
        /// Captured in AdvanceHeroDone before the hero model is advanced, so OnAdvanceMovementDone
        /// can pass the pre-advance values to AdvanceSuccessPage; -1 means no new skill.
        /// </summary>
        private int temNewSkillID = -1;
        private float temPrevHp = -1f;
        private float temPrevFightScore = -1f;

        public MainHeroWindow()
        {
            
        }

        void Start()
        {
            // Localized captions are set once here, not on each Refresh.
            starPanel.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = LanguageTools.GetText(4143);
            nameBackground.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = LanguageTools.GetText(4142);
        }
        void OnEnable()
        {
            // Each time the panel becomes active it is rebuilt, so Init must run before the
            // GameObject is enabled.
            Refresh();
        }

        /// <summary>
        /// The second argument is ignored, and uid keeps whatever value it had before.
        /// </summary>
        public void Init(int heroId, System.Object arg2 = null)
        {
            this.heroId = heroId;
        }

        public void Init(long uid, int heroId)
        {
            this.heroId = heroId;
            // A uid of 0 stands for the current user.
            this.uid = uid == 0 ? StaticData.userBaseInfo.uid : uid;
        }

        public void Reset()
        {
            // -1 marks both ids as unset until the next Init.
            heroId = -1;
            uid = -1;
        }

        public void OnDetailButtonClick()
        {
            // Toggle: clicking the button of the page already open returns to ENUM_HOME and hides
            // all four panels; otherwise it switches to ENUM_DETAIL and shows panel 0 only.
            if (heroInfoWindow.CurrentStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_DETAIL)
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_HOME);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(false);
            }
            else
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_DETAIL);
                displayPagePanelList[0].SetActive(true);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(false);
                
            }
        }

        public void OnSkillButtonClick()
        {
            // Same toggle as the detail button, for ENUM_SKILL and panel 1.
            if (heroInfoWindow.CurrentStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_SKILL)
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_HOME);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(false);
            }
            else
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_SKILL);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(true);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(false);
            }
        }

        public void OnImageButtonClick()
        {
            // Same toggle, for ENUM_PIC and panel 2.
            if (heroInfoWindow.CurrentStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_PIC)
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_HOME);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(false);
            }
            else
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_PIC);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(true);
                displayPagePanelList[3].SetActive(false);
            }
        }

        public void OnXiaYuanButtonClick()
        {
            // Same toggle, for ENUM_YUAN and panel 3.
            if (heroInfoWindow.CurrentStatus == HeroInfoWindow.HeroInfoWindowStatus.ENUM_YUAN)
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_HOME);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(false);
            }
            else
            {
                heroInfoWindow.ConvertToStatus(HeroInfoWindow.HeroInfoWindowStatus.ENUM_YUAN);
                displayPagePanelList[0].SetActive(false);
                displayPagePanelList[1].SetActive(false);
                displayPagePanelList[2].SetActive(false);
                displayPagePanelList[3].SetActive(true);
            }
        }
        
        public void Refresh()
        {
            ForceRefresh();
        }

        /// <summary>
        /// Rebuilds every widget from the current hero data; called on enable and again after a
        /// successful advance or evolve.
        /// </summary>
        public void ForceRefresh()
        {
            // Drops popup texts left from an earlier refresh before new ones may be queued.
            infoBackground.GetComponent<PopupTextController>().Clear();
            UIHero hero = null;
            // Own heroes come from UIHero by id; glanced heroes come from the UIEmploy cache keyed
            // by uid and heroId.
            if (heroInfoWindow.isFormalHero)
            {
                hero = UIHero.GetHeroById(heroId);
            }
            else
            {
                hero = UIEmploy.GetGlanceEmployHeroInfoFromCache(uid, heroId);
            }

            //名字
            nameFrame.Init(hero.nameString, hero.quality);
            starLevel.Init(hero.StarLevel);
            InitLabels(hero.level, hero.fightScore, hero.Exp, hero.nextLevelExp);
            
            // From star level 5 upward the bar shows a text only. Below that it fills by
            // currentLevelExp / levelAdvanceDot; the float casts keep integer division from
            // truncating, so 30 of 60 gives 0.5 instead of 0.
            if (hero.StarLevel >= 5)
            {
                starLevelProgressBar.GetComponent<ProgressBarWithLabel>().Init(LanguageTools.GetText(4136));
            }else
            {
                List<float> expDotList = new List<float>();
                expDotList.Add((float)hero.levelAdvanceDot);
                starLevelProgressBar.GetComponent<ProgressBarWithLabel>().Init(1f, expDotList, (float)hero.currentLevelExp / (float)hero.levelAdvanceDot);    
            }
            
            //Init Tips Image Showed
            
            List<string> imageFileName = new List<string> ();
            // "qingzhu" is always the first image, followed by each skill's tips name. Null skills
            // and tips that are empty or "0" are skipped; the skills are read from the UIHero
            // entry for heroId.
            imageFileName.Add ("qingzhu");
            foreach (UIHeroSkill uiHeroSkill in UIHero.GetHeroById(heroId).uiHeroSkillList)
            {
                if (uiHeroSkill == null)
                {
                    continue;
                }
                if (uiHeroSkill.tips == string.Empty || uiHeroSkill.tips == "0")
                {
                    continue;
                }
                else
                {
                    imageFileName.Add (uiHeroSkill.tips);
                }
            }
            heroDisplay.Init (hero.heroDictId, hero.bundleName, imageFileName);
            
            //Play Tips Image
            
            if (StaticData.equipReport.Count > 0 && heroInfoWindow.isFormalHero)
            {
                heroDisplay.AnimaPlay ("qingzhu");
                infoBackground.GetComponent<PopupTextController> ().Clear ();
                List<string> text = new List<string> ();
                foreach (KeyValuePair<int,float> dictHeroAttirbuteChange in UIHero.GetHeroById(heroId).equipAttributeChangeProps)
                {
                    
                    // Values are compared after rounding to whole numbers: 0.4 formats as "0" and
                    // is skipped, while 0.6 shows as " + 1".
                    if (dictHeroAttirbuteChange.Value.ToString("f0") == "0")
                    {
                        continue;
                    }
                    else
                    {
                        string prop = DictPropBlo.GetPropNameById (dictHeroAttirbuteChange.Key);
                        string propChange = " + " + dictHeroAttirbuteChange.Value.ToString ("f0");
                        text.Add ((prop + propChange));    
                    }
                    
                }
                infoBackground.GetComponent<PopupTextController> ().ShowPopupText (text);
                StaticData.equipReport.Clear ();
            }

            // The loop runs to the hero's equipment count; each icon's clicks go to OnItemClick.
            for (int i = 0; i < hero.heroEquipmentList.Length; i++)
            {
                equipIconList [i].GetComponent<HeroEquipIcon> ().Init (hero.heroEquipmentList [i], OnItemClick
                );
            }

            //进阶
            if (UIHero.GetHeroById(heroId).canAdvance)
            {
                zhongLingErengArrow.SetActive(true);
            }
            else
            {
                zhongLingErengArrow.SetActive(false);
            }

            // Own heroes show the star, name, skill and bond controls. Glanced heroes instead show
            // the aptitude panel with the owner's head photo, level and name, looked up by the
            // glanceUid kept on headQuartersInfoWindow.
            if (heroInfoWindow.GetComponent<HeroInfoWindow>() != null)
            {
                if (heroInfoWindow.GetComponent<HeroInfoWindow>().isFormalHero)
                {
                    starPanel.SetActive (true);
                    nameBackground.SetActive (true);
                    heroSkillButton.SetActive (true);
                    xiaYuanButton.SetActive (true);
                    glanceAptitudePanel.SetActive (false);
                }

                else
                {
                    starPanel.SetActive (false);
                    nameBackground.SetActive (false);
                    heroSkillButton.SetActive (false);
                    xiaYuanButton.SetActive (false);
                    glanceAptitudePanel.SetActive (true);
                    long playerUid = PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow> ().glanceUid;
                    UIEmploy employ = UIEmploy.GetGlanceEmployInfoFromCache (playerUid, heroId);
                    
                    glanceHeadPhoto.GetComponent<UISprite> ().spriteName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId (employ.player.headPhotoId.Value);
                    glanceLevelLabel.GetComponent<UILabel> ().text = employ.player.level.ToString();
                    glancePlayerName.GetComponent<UILabel> ().text = employ.playerName;
                }
            }

            // Guide steps in priority order: equipment, advance, ability. showedArrow lets only
            // the first matching step show an arrow, and HideGuide runs when none matched.
            if (heroInfoWindow.isFormalHero)
            {
                bool showedArrow = false;

                //寻找第一次未镶嵌的装备，跳转
                if (!StaticData.userBaseInfo.guideInfo.guideCompletedFlagDic[1]
                    && GuideManager.instance.senderMessages == heroId)
                {
                    GameObject gameObject = null;
                    for (int i = 0; i < UIHero.GetHeroById(heroId).heroEquipmentList.Length; i++)
                    {
                        UIHeroEquipment heroEquipmentData = UIHero.GetHeroById(heroId).heroEquipmentList[i];
                        if (heroEquipmentData.state == EquipmentState.HAVE_CAN_DRESS)
                        {
                            if (UIEquipment.GetEquipById(heroEquipmentData.equipId).totalCount > 0)
                            {
                                GuideManager.instance.guideEquipIndex = i;
                                gameObject = equipIconList[i];
                                break;
                            }
                        }
                    }

                    if (gameObject != null)
                    {
                        if (!showedArrow)
                        {
                            GuideManager.instance.RefreshGuildCoverPanel();
                            GuideManager.instance.ShowGuide (
                                gameObject.transform, 
                                LanguageTools.GetText (1217), 
                                new Vector3 (-450f, -320f, 0f),
                                false,
                                true
                            );
                            showedArrow = true;
                        }
                    }
                }
                //步骤二检查有无可进阶
                if (GuideManager.instance.canAdvanceGuide)
                {
                    GameObject gameObject = null;
                    gameObject = advanceLabel;
                    
                    if (gameObject != null)
                    {
                        if (!showedArrow)
                        {
                            GuideManager.instance.RefreshGuildCoverPanel();
                            GuideManager.instance.ShowGuide(
                                gameObject.transform, string.Empty, 
                                Vector3.zero, 
                                false
                                , true);
                            showedArrow = true;    
                        }
                        
                    }
                }
                
                //点击能力
                if (!StaticData.userBaseInfo.guideInfo.guideCompletedFlagDic[5] 
                    && GuideManager.instance.senderMessages == heroId
                    && StaticData.userBaseInfo.registrationTime >= 7)
                {
                    GameObject gameObject = null;
                    if (PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().CurrentStatus != 
                        HeroInfoWindow.HeroInfoWindowStatus.ENUM_SKILL)
                    {
                        gameObject = imageButtonLabel;
                    }

                    Debug.Log(PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().CurrentStatus);
                    if (gameObject != null)
                    {
                        if (!showedArrow)
                        {
                            GuideManager.instance.RefreshGuildCoverPanel();
                            Vector3 position = Vector3.zero;
                            // Briefly reparents the label under guideSourceMaskPanel. Unity keeps
                            // the world position when parent is set, so localPosition is then read
                            // in the mask panel's space before the original parent is restored.
                            Transform tempFatherTransform = gameObject.transform.parent;
                            gameObject.transform.parent = GuideManager.instance.guideSourceMaskPanel.transform;
                            position = gameObject.transform.localPosition;
                            gameObject.transform.parent = tempFatherTransform;
                            GuideManager.instance.ShowGuide(position, "", new Vector3(-450f, -320f, 0f), false, true);
                            showedArrow = true;
                        }
                    }
                }
                
                //最终清理查找
                if (!showedArrow)
                {
                    GuideManager.instance.HideGuide();
                }
            }
        }

        /// <summary>
        /// Each label is optional and skipped when unassigned. expLabel receives the fight score.
        /// starLevelLabel shows "MAX" when level equals maxHeroLevel, otherwise exp/nextLevelExp,
        /// e.g. "120/300".
        /// </summary>
        void InitLabels(int level, int fightScore, int exp, int nextLevelExp)
        {
            if (levelLabel != null)
            {
                levelLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4139), level.ToString());
            }

            if (expLabel != null)
            {
                expLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4140), fightScore.ToString());
            }

            if (starLevelLabel != null)
            {
                if (level == StaticData.userBaseInfo.maxHeroLevel)
                {
                    starLevelLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4141), "MAX");
                }
                else
                {
                    starLevelLabel.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(4141), (exp.ToString() + "/" + nextLevelExp.ToString()));
                }
            }
        }

        void OnDisable()
        {
        }

        //卡牌进阶 
        public void OnAdvanceHeroClick()
        {
            // Checks run in order: advance if allowed, else report the advance cap, else report
            // missing material; if none applies, nothing is shown.
            if (UIHero.GetHeroById(heroId).canAdvance)
            {
                AdvanceHero();
            }else if (UIHero.GetHeroById(heroId).advanceLevel >= UIHero.GetHeroById(heroId).advanceLevelMax)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4130));
            }else if (!UIHero.GetHeroById(heroId).enoughAdvanceMaterial)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4053));
            }
        }
        
        //卡牌进化
        public void OnEvolvementHeroClick()
        {
            // At the star cap a message is shown. Once currentLevelExp reaches levelAdvanceDot, a
            // confirm box quoting evolveCost calls EvolvementHero; otherwise another message is
            // shown.
            if (UIHero.GetHeroById(heroId).StarLevel >= UIHero.GetHeroById(heroId).starLevelMax)
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4131));
            }else if (UIHero.GetHeroById(heroId).currentLevelExp >= UIHero.GetHeroById(heroId).levelAdvanceDot)
            {
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(string.Format(LanguageTools.GetText(4004), UIHero.GetHeroById(heroId).evolveCost), EvolvementHero);
            }
            else
            {
                BoxManager.CreatePopupTextBox(LanguageTools.GetText(4052));
            }
        }

        /// <summary>
        /// The advance button collider stays disabled and the mask stays up until
        /// OnAdvanceMovementDone, or until failure restores the collider and hides the mask.
        /// </summary>
        private void AdvanceHero()
        {
            // Sends the request, then blocks another advance click and covers the window until
            // AdvanceHeroDone runs.
            CSAdvanceHero packet = new CSAdvanceHero();
            packet.heroId = heroId;
            NetManager.instance.SendHttp(10020,
                packet, AdvanceHeroDone, true);
            advanceLabel.GetComponent<BoxCollider>().enabled = false;
            PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().HideArrow();
            PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().ShowMaskPanel();
        }

        private void AdvanceHeroDone(Packet orgPacket, bool success)
        {
            if (success)
            {
                // Hp (base plus added) and fight score are read before UIHero.AdvanceHero below
                // changes them.
                temPrevHp = UIHero.GetHeroById(heroId).prop_hp + UIHero.GetHeroById(heroId).prop_addHp;
                temPrevFightScore = UIHero.GetHeroById(heroId).fightScore;
                SCAdvanceHero packet = (SCAdvanceHero)orgPacket.csb;
                List<InstHeroSkill> addSkillList = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroSkills (packet.heroSkills);
                // New skills from the reply are applied to the cached hero; the first one's
                // skill_master becomes temNewSkillID for the success page.
                if (packet.heroSkills.Count > 0)
                {
                    foreach (InstHeroSkill addSkill in addSkillList)
                    {
                        UIHero.GetHeroById(heroId).SetSkill(addSkill);
                    }
                    temNewSkillID = UIHero.GetHeroById(heroId).GetHeroSkillByHSId(addSkillList[0].hsId.Value).skill_master;    
                }
                else
                {
                    temNewSkillID = -1;
                }
                
                // The hero model is advanced before the animation, so the attribute changes it
                // shows come from the updated hero.
                UIHero.GetHeroById(heroId).AdvanceHero();
                AdvanceMovement();
            }
            else
            {
                // Failure restores the collider, arrow and mask so the player can retry.
                advanceLabel.GetComponent<BoxCollider>().enabled = true;
                PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().ShowArrow();
                PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().HideMaskPanel();
            }
        }

        /// <summary>
        /// result is false when the confirm box is cancelled. Both material and gold must suffice; a
        /// gold shortage offers GoldHand, otherwise missing material is reported.
        /// </summary>
        void EvolvementHero(bool result)
        {
            if (result)
            {
                // The request is sent only when both material and gold are sufficient.
                if (UIHero.GetHeroById(heroId).enoughEvolveMaterial && StaticData.userBaseInfo.gold >= UIHero.GetHeroById(heroId).evolveCost)
                {
                    CSEvolvementHero packet = new CSEvolvementHero();
                    packet.heroId = heroId;
                    NetManager.instance.SendHttp(10022,
                        packet, EvolvementHeroDone, true);
                    PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().ShowMaskPanel();
                    PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().HideArrow();
                }
                else if (StaticData.userBaseInfo.gold < UIHero.GetHeroById(heroId).evolveCost)
                {
                    BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4283), LanguageTools.GetText(2201), LanguageTools.GetText(4001), OnEvolveNotEnoughMoneyConfirm);    
                }
                else
                {
                    BoxManager.CreatePopupTextBox(LanguageTools.GetText(4051));
                }
            }else
            {
                // Cancel closes every open box.
                BoxManager.CleanAllBox();
            }
        }

        private void OnEvolveNotEnoughMoneyConfirm(bool isDetermined)
        {
            // Boxes are closed first; GoldHand then opens with its top bar and side bar hidden.
            BoxManager.CleanAllBox();
            if (isDetermined)
            {
                //go to goldhand page
                PageManager.GetInstance().OpenPage("GoldHand", "istopbarshow=0&issidershow=0");
            }
        }

        private void EvolvementHeroDone(Packet orgPacket, bool success)
        {
            if (success)
            {
                // The model is evolved and the panel rebuilt before the attribute gains are popped
                // up.
                UIHero.GetHeroById(heroId).EvolveHero();
                Refresh();

                heroDisplay.AnimaPlay("qingzhu");
                List<string> text = new List<string>();
                foreach (KeyValuePair<int, float> dictHeroAttirbuteChange in UIHero.GetHeroById(heroId).equipAttributeChangeProps)
                {
                    if (dictHeroAttirbuteChange.Value.ToString("f0") == "0")
                    {
                        continue;
                    }
                    else
                    {
                        string prop = DictPropBlo.GetPropNameById(dictHeroAttirbuteChange.Key);
                        string propChange = " + " + dictHeroAttirbuteChange.Value.ToString("f0");
                        text.Add((prop + propChange));
                    }
                    
                }
                infoBackground.GetComponent<PopupTextController>().ShowPopupText(text);
                // Invoke calls ShowEvolveSuccessPage by name, so renaming that method breaks this
                // call without a compile error; the delay leaves 1.5 s for the effect.
                Invoke("ShowEvolveSuccessPage", 1.5f);
            }else
            {
                PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().ShowArrow();
                PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().HideMaskPanel();
            }
        }

        /// <summary>
        /// Restores the arrow, mask and advance collider, then opens the evolve result page for
        /// this hero.
        /// </summary>
        private void ShowEvolveSuccessPage()
        {
            string jumpString = "heroid=" + heroId.ToString();
            PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().ShowArrow();
            PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().HideMaskPanel();
            PageManager.GetInstance().OpenPage("EvolveSuccessPage", jumpString);
            advanceLabel.GetComponent<BoxCollider>().enabled = true;
        }
        
        /// <summary>
        /// Each equipment icon moves away from its origin while fading from 1 to 0 over 0.3 s, each
        /// starting 0.25 s after the previous one. Tween components are added the first time only;
        /// only the last icon's position tween gets the finish handler, which then stays attached
        /// for later advances.
        /// </summary>
        private void AdvanceMovement()
        {
            heroDisplay.AnimaPlay("qingzhu");
            for (int i = 0; i < equipIconList.Count; i++)
            {
                GameObject temGameObject = equipIconList[i].transform.FindChild("Icon").gameObject;
                if (temGameObject.GetComponent<TweenPosition>() == null)
                {
                    temGameObject.AddComponent<TweenPosition>();
                    temGameObject.GetComponent<TweenPosition>().enabled = false;
                    if (i == equipIconList.Count - 1)
                    {
                        EventDelegate.Add(temGameObject.GetComponent<TweenPosition>().onFinished,
                            delegate()
                            {
                                // The last icon finishes at (count - 1) * 0.25 + 0.3 s, e.g. 1.55
                                // s for six icons, and the success page follows 0.1 s later.
                                Invoke("OnAdvanceMovementDone", 0.1f);
                            });
                    }
                }
                // Odd indices move further left, and each pair shifts up one step. For example, i
                // = 0 targets (-150, -95), i = 3 targets (-245, 0) and i = 5 targets (-245, 95).
                float baseOffsetByEquipCanUseOrNot = -(EQUIP_ICON_BASE_X + ((i % 2) * EQUIP_ICON_OFFSET_X));
                float offsetByTwoEquips = EQUIP_ICON_OFFSET_X * (i / 2 - 1);
                temGameObject.GetComponent<TweenPosition>().from = new Vector3(0f, 0f, 0f);
                temGameObject.GetComponent<TweenPosition>().to = new Vector3(baseOffsetByEquipCanUseOrNot, offsetByTwoEquips, 0f);
                temGameObject.GetComponent<TweenPosition>().delay = i * 0.25f;
                temGameObject.GetComponent<TweenPosition>().duration = 0.3f;
                temGameObject.GetComponent<TweenPosition>().ResetToBeginning();
                temGameObject.GetComponent<TweenPosition>().enabled = true;

                if (temGameObject.GetComponent<TweenAlpha>() == null)
                {
                    temGameObject.AddComponent<TweenAlpha>();
                    temGameObject.GetComponent<TweenAlpha>().enabled = false;
                }
                temGameObject.GetComponent<TweenAlpha>().from = 1f;
                temGameObject.GetComponent<TweenAlpha>().to = 0f;
                temGameObject.GetComponent<TweenAlpha>().delay = i * 0.25f;
                temGameObject.GetComponent<TweenAlpha>().duration = 0.3f;
                temGameObject.GetComponent<TweenAlpha>().ResetToBeginning();
                temGameObject.GetComponent<TweenAlpha>().enabled = true;
            };

            int equipChangeNum = 0;
            List<string> text = new List<string> ();
            // Gains are filtered by the same whole-number rounding as in ForceRefresh.
            foreach (KeyValuePair<int,float> dictHeroAttirbuteChange in UIHero.GetHeroById(heroId).equipAttributeChangeProps)
            {
                if (dictHeroAttirbuteChange.Value.ToString("f0") == "0")
                {
                    continue;
                }
                else
                {
                    string prop = DictPropBlo.GetPropNameById(dictHeroAttirbuteChange.Key);
                    string propChange = " + " + dictHeroAttirbuteChange.Value.ToString("f0");
                    text.Add((prop + propChange));
                    ++equipChangeNum;
                }
                
            }
            infoBackground.GetComponent<PopupTextController>().ShowPopupText(text);
        }

        private void OnAdvanceMovementDone()
        {
            // Pre-advance hp and fight score come from the values stored in AdvanceHeroDone;
            // Refresh then shows the advanced hero behind the success page.
            string jumpString = "heroid=" + heroId.ToString()
                                          + "&prevhp=" + temPrevHp.ToString()
                                          + "&prevfightscore=" + temPrevFightScore.ToString();
            Refresh();
            // -1 tells the success page that the advance added no skill.
            jumpString += "&newskillindex=" + temNewSkillID.ToString ();

            advanceLabel.GetComponent<BoxCollider>().enabled = true;

            PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().ShowArrow();
            PageManager.GetInstance().headQuartersInfoWindow.GetComponent<HeroInfoWindow>().HideMaskPanel();
            PageManager.GetInstance().OpenPage("AdvanceSuccessPage", jumpString);
            
        }

        //宝石添加
        public void OnStoneAddClick()
        {
            // Opens the equipment detail page in status 2 for this hero.
            string jumpString = "heroid=" + heroId.ToString() 
                                          + "&status=2" +
                                         "&issildershow=0" + 
                                         "&istopbarshow=0";
            PageManager.GetInstance().OpenPage("EquipDetailPage", jumpString);
        }

        public void OnItemClick(GameObject gameObject)
        {
            // Glanced heroes' equipment cannot be opened.
            if(!heroInfoWindow.isFormalHero)
            {
                return;
            }
            // The clicked object is a child of the icon, so the equipment data is read from its
            // parent's HeroEquipIcon.
            UIHeroEquipment data = gameObject.transform.parent.gameObject.GetComponent<HeroEquipIcon>().GetEquipData();
            string jumpString = "status=0" 
                    + "&heroid=" + data.heroId.ToString()                        
                    + "&equipindex=" + data.equipIndex.ToString() 
                    + "&equipid=" + data.equipId.ToString()
                        + "&issildershow=0"
                        + "&istopbarshow=0";
            PageManager.GetInstance().OpenPage("EquipDetailPage", jumpString);
        }
    }
}
