/*
 * Drives a hero info page made of a main panel plus one side panel at a time (detail, skill, pic
 * or yuan), and an enlarged pic state. DoOpen reads the hero id, ownership flag, optional employ
 * id and starting status from mContextOption, initialises every panel and lays out the starting
 * state at once, without animation. Later changes go through ConvertToStatus, which starts
 * position, scale or rotation tweens and records the target in aimStatus; the tween-done handlers
 * then copy that into status and deactivate panels no longer shown. The arrow buttons step mHeroId
 * through StaticData.m_curList_HeroIds_show and re-initialise every panel for the new hero.
 */
using UnityEngine;

namespace UI
{
    public partial class HeroInfoWindow : Page
    {
        /// <summary>
        /// The integer values 0 to 5 follow declaration order. DoOpen casts the stored "status"
        /// option to this enum and SaveOptString writes it back as that integer, so reordering
        /// members changes what saved options mean.
        /// </summary>
        public enum HeroInfoWindowStatus
        {
            ENUM_HOME,
            ENUM_DETAIL,
            ENUM_SKILL,
            ENUM_PIC,
            ENUM_PIC_BIG,
            ENUM_YUAN,
        }

        /// <summary>
        /// Read-only view of the settled state. During a transition it still reports the state
        /// being left, because only the tween-done handlers assign status.
        /// </summary>
        public HeroInfoWindowStatus CurrentStatus
        {
            get { return status; }
        }

        const HeroInfoWindowStatus DEFAULT_STATUS = HeroInfoWindowStatus.ENUM_HOME;
        /// <summary>
        /// Horizontal offset from the main panel's x at which side panels start or end their slide.
        /// With main at 200 that gives 140; with main at 0 it gives -60.
        /// </summary>
        private const float MAIN_INTEVAL = -60;
        private const float DEFAULT_POS = 0;
        /// <summary>
        /// x position of a side panel while it is shown beside the main panel.
        /// </summary>
        private const float SLAVE_MOVE_POS = -290;
        /// <summary>
        /// x position of the main panel while a side panel is shown. The main panel sits at
        /// DEFAULT_POS when it is alone.
        /// </summary>
        private const float MOVE_INS = 200;
        /// <summary>
        /// sortingOrder given to the pic panel's UIPanel once it settles back into ENUM_PIC.
        /// </summary>
        private const int PIC_BIG_DEPTH = 2940;

        private const int PIC_INIT_DEPTH = 3500;



        public GameObject main_window;
        public GameObject detail_window;
        public GameObject pic_window;
        public GameObject skill_window;
        public GameObject mask_window;
        public GameObject yuan_window;

        /// <summary>
        /// Parent of both arrows. ShowArrow and HideArrow toggle this object rather than the
        /// individual arrows.
        /// </summary>
        public GameObject arrow_window;
        public GameObject left_arrow;
        public GameObject right_arrow;
        public GameObject left_btn;
        public GameObject right_btn;

        /// <summary>
        /// Mirrors the active state of arrow_window as last set by ShowArrow or HideArrow.
        /// </summary>
        public bool isShowArrow = true;

        /// <summary>
        /// Set in DoOpen from the "ismine" option. When it is false, ShowArrow hides the arrows, so
        /// the hero cannot be changed from this page.
        /// </summary>
        public bool isMeToOther = true;

        private HeroInfoWindowStatus status;
        /// <summary>
        /// Target state chosen by ConvertToStatus. The tween-done handlers copy it into status.
        /// </summary>
        private HeroInfoWindowStatus aimStatus;
        /// <summary>
        /// Hero currently displayed. The arrow handlers change it, and DoClose sets it to -1.
        /// </summary>
        private int mHeroId;

        //上阵位置武将的 雇佣ID
        public long mEmployId = -1;

        /// <summary>
        /// Wires the arrow buttons. The handlers read mHeroId, so they depend on DoOpen having set
        /// it before any click.
        /// </summary>
        void Start()
        {
            //arrow
            UIEventListener.Get(left_btn).onClick = ShowPrevHero;
            UIEventListener.Get(right_btn).onClick = ShowNextHero;
        }

        void Update()
        {
        }

    /// <summary>
    /// Every panel is initialised before the layout switch, so the panel that ends up visible
    /// already holds this hero's data.
    /// </summary>
    protected override void DoOpen()
        {
            mHeroId = System.Convert.ToInt32(mContextOption["heroId"]);
            // Only the exact string "1" sets isMeToOther; any other value marks the hero as not
            // the player's own.
            isMeToOther = mContextOption["ismine"] == "1";

            // Without an "employid" option the employ id is -1, the same value DoClose leaves
            // behind.
            if (mContextOption.ContainsKey("employid"))
            {
                // Parsed as a long, matching the field type.
                mEmployId = System.Convert.ToInt64(mContextOption["employid"]);
            }
            else
            {
                mEmployId = -1;
            }

            // Each panel receives the same employ and hero ids, except YuanWindow, which takes
            // only the hero id.
            main_window.GetComponent<MainHeroWindow>().Init(mEmployId, mHeroId);
            detail_window.GetComponent<HeroDetailWindow>().Init(mEmployId, mHeroId);
            skill_window.GetComponent<HeroSkillWindow>().Init(mEmployId, mHeroId);
            pic_window.GetComponent<HeroPicWindow>().Init(mEmployId, mHeroId, true);
            yuan_window.GetComponent<YuanWindow>().Init(mHeroId);
            // For example, an option of "2" yields ENUM_SKILL. A value of 4 (ENUM_PIC_BIG) or one
            // outside 0 to 5 reaches the default branch and shows only the main panel, while
            // status still keeps the value that was read.
            HeroInfoWindowStatus currentStatus = (HeroInfoWindowStatus)System.Convert.ToInt32(mContextOption["status"]);
            status = currentStatus;
            switch (status)
            {
                case HeroInfoWindowStatus.ENUM_HOME:
                    ShowUI_OnlyMain();
                    break;
                case HeroInfoWindowStatus.ENUM_DETAIL:
                    ShowUI_WithDetail();
                    break;
                case HeroInfoWindowStatus.ENUM_SKILL:
                    ShowUI_WithSkill();
                    break;
                case HeroInfoWindowStatus.ENUM_PIC:
                    ShowUI_WithPic();
                    break;
                case HeroInfoWindowStatus.ENUM_YUAN:
                    ShowUI_WithYuan();
                    break;
                default:
                    ShowUI_OnlyMain();
                    break;
            }
            // Runs after the layout is set, so the arrows follow the isMeToOther value assigned
            // above.
            ShowArrow();

            // The mask is hidden as the last step of opening.
            HideMaskPanel();
        }

        /// <summary>
        /// Only logs; the panels are neither re-initialised nor refreshed here.
        /// </summary>
        public override void DoReopen()
        {
            UnityEngine.Debug.Log("Hero Info Page Reopen!!!!!!!!!!!!!!!!!!!");
        }

        /// <summary>
        /// Redraws the panels for the current status without calling Init again, so the displayed
        /// hero and employ ids are unchanged.
        /// </summary>
        public override void OnCoverPageRemove()
        {
            RefreshCurrentPage();
        }

        /// <summary>
        /// Stores status as its integer value together with the hero id, and DoOpen reads both
        /// back. Because the arrow handlers change mHeroId, the saved option holds the last hero
        /// browsed to, not the one the page opened with.
        /// </summary>
        protected override void SaveOptString()
        {
            mContextOption["status"] = ((int)status).ToString();
            mContextOption["heroId"] = mHeroId.ToString();
        }

        /// <summary>
        /// Runs in this order: unload the main panel's animation, deactivate panels, clear both ids
        /// to -1, then Reset the main, detail, pic and skill panels. If the guide is enabled, it is
        /// disabled and isQuitSystemFouceActive is set; HideGuide runs in every case.
        /// </summary>
        protected override void DoClose()
        {
            this.main_window.GetComponent<MainHeroWindow>().myAnimation.UnLoadAnima();
            ReActiveAll();
            mHeroId = -1;
            mEmployId = -1;

            main_window.GetComponent<MainHeroWindow>().Reset();
            detail_window.GetComponent<HeroDetailWindow>().Reset();
            pic_window.GetComponent<HeroPicWindow>().Reset();
            skill_window.GetComponent<HeroSkillWindow>().Reset();
            if (GuideManager.Instance.isEnable)
            {
                GuideManager.Instance.isEnable = false;
                GuideManager.Instance.isQuitSystemFouceActive = true;
            }
            GuideManager.Instance.HideGuide();
        }

        /// <summary>
        /// Deactivates the main, detail, pic and skill panels. Only DoClose calls it.
        /// </summary>
        private void ReActiveAll()
        {
            main_window.SetActive(false);
            detail_window.SetActive(false);
            pic_window.SetActive(false);
            skill_window.SetActive(false);
        }

        /// <summary>
        /// The ShowUI_ layouts are applied instantly by DoOpen, with no tweens. Here the main panel
        /// sits at the origin and every normal_js entry is off.
        /// </summary>
        private void ShowUI_OnlyMain()
        {
            main_window.SetActive(true);
            detail_window.SetActive(false);
            pic_window.SetActive(false);
            skill_window.SetActive(false);
            yuan_window.SetActive(false);


            main_window.transform.localPosition = new Vector3(DEFAULT_POS, DEFAULT_POS, DEFAULT_POS);

            // normal_js needs at least four entries. In the layouts below exactly one is on: index
            // 0 for detail, 1 for skill, 2 for pic and 3 for yuan.
            main_window.GetComponent<MainHeroWindow>().normal_js[0].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[1].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[2].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[3].SetActive(false);
        }

        /// <summary>
        /// Main at x 200 and detail at x -290, the same end positions that SubWindowShow tweens to.
        /// </summary>
        private void ShowUI_WithDetail()
        {
            main_window.SetActive(true);
            detail_window.SetActive(true);
            pic_window.SetActive(false);
            skill_window.SetActive(false);
            yuan_window.SetActive(false);


            main_window.transform.localPosition = new Vector3(MOVE_INS, DEFAULT_POS, DEFAULT_POS);
            detail_window.transform.localPosition = new Vector3(SLAVE_MOVE_POS, DEFAULT_POS, DEFAULT_POS);

            main_window.GetComponent<MainHeroWindow>().normal_js[0].SetActive(true);
            main_window.GetComponent<MainHeroWindow>().normal_js[1].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[2].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[3].SetActive(false);
        }

        /// <summary>
        /// Same layout as ShowUI_WithDetail, with the skill panel in the side slot and normal_js[1]
        /// on.
        /// </summary>
        private void ShowUI_WithSkill()
        {
            main_window.SetActive(true);
            detail_window.SetActive(false);
            pic_window.SetActive(false);
            skill_window.SetActive(true);
            yuan_window.SetActive(false);


            main_window.transform.localPosition = new Vector3(MOVE_INS, 0, 0);
            skill_window.transform.localPosition = new Vector3(SLAVE_MOVE_POS, DEFAULT_POS, DEFAULT_POS);

            main_window.GetComponent<MainHeroWindow>().normal_js[0].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[1].SetActive(true);
            main_window.GetComponent<MainHeroWindow>().normal_js[2].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[3].SetActive(false);
        }

        /// <summary>
        /// Also shrinks the pic panel to GetBigToSmallScale, the same scale ConvertToStatus uses
        /// when leaving ENUM_PIC_BIG.
        /// </summary>
        private void ShowUI_WithPic()
        {
            main_window.SetActive(true);
            detail_window.SetActive(false);
            pic_window.SetActive(true);
            skill_window.SetActive(false);
            yuan_window.SetActive(false);

            main_window.transform.localPosition = new Vector3(MOVE_INS, DEFAULT_POS, DEFAULT_POS);
            pic_window.transform.localPosition = new Vector3(SLAVE_MOVE_POS, DEFAULT_POS, DEFAULT_POS);
            pic_window.transform.localScale = pic_window.GetComponent<HeroPicWindow>().GetBigToSmallScale();


            main_window.GetComponent<MainHeroWindow>().normal_js[0].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[1].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[2].SetActive(true);
            main_window.GetComponent<MainHeroWindow>().normal_js[3].SetActive(false);
        }

        /// <summary>
        /// Same layout as ShowUI_WithDetail, with the yuan panel in the side slot and normal_js[3]
        /// on.
        /// </summary>
        private void ShowUI_WithYuan()
        {
            main_window.SetActive(true);
            detail_window.SetActive(false);
            pic_window.SetActive(false);
            skill_window.SetActive(false);
            yuan_window.SetActive(true);

            main_window.transform.localPosition = new Vector3(MOVE_INS, DEFAULT_POS, DEFAULT_POS);
            yuan_window.transform.localPosition = new Vector3(SLAVE_MOVE_POS, DEFAULT_POS, DEFAULT_POS);

            main_window.GetComponent<MainHeroWindow>().normal_js[0].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[1].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[2].SetActive(false);
            main_window.GetComponent<MainHeroWindow>().normal_js[3].SetActive(true);
        }

        /// <summary>
        /// Finds the index of mHeroId by linear search, steps back one and wraps around. With ids
        /// [5, 8, 9] and mHeroId 5, index 0 becomes -1 and wraps to 2, giving 9. An id missing from
        /// the list is treated as index 0. The list must hold at least one id.
        /// </summary>
        private void ShowPrevHero(GameObject o)
        {
            int heroIndex = 0;
            for (int i = 0; i < StaticData.m_curList_HeroIds_show.Count; i++)
            {
                if (StaticData.m_curList_HeroIds_show[i] == mHeroId)
                {
                    heroIndex = i;
                    break;
                }
            }
            heroIndex--;
            if (heroIndex < 0)
            {
                heroIndex = StaticData.m_curList_HeroIds_show.Count - 1;
            }
            mHeroId = StaticData.m_curList_HeroIds_show[heroIndex];
            RefreshCurrentPage(mHeroId);
        }

        /// <summary>
        /// Mirror of ShowPrevHero that steps forward. From 9 in [5, 8, 9], index 3 equals Count and
        /// wraps to 0, giving 5. An id missing from the list starts from index 0, so the second
        /// entry is shown.
        /// </summary>
        private void ShowNextHero(GameObject o)
        {
            int heroIndex = 0;
            for (int i = 0; i < StaticData.m_curList_HeroIds_show.Count; i++)
            {
                if (StaticData.m_curList_HeroIds_show[i] == mHeroId)
                {
                    heroIndex = i;
                    break;
                }
            }
            heroIndex++;
            if (heroIndex == StaticData.m_curList_HeroIds_show.Count)
            {
                heroIndex = 0;
            }
            mHeroId = StaticData.m_curList_HeroIds_show[heroIndex];
            RefreshCurrentPage(mHeroId);
        }

        /// <summary>
        /// Re-initialises all five panels with the new hero but keeps mEmployId, then refreshes the
        /// visible ones. Layout and status are untouched, so the same side panel stays open.
        /// </summary>
        public void RefreshCurrentPage(int heroId)
        {
            main_window.GetComponent<MainHeroWindow>().Init(mEmployId, heroId);
            detail_window.GetComponent<HeroDetailWindow>().Init(mEmployId, heroId);
            pic_window.GetComponent<HeroPicWindow>().Init(mEmployId, heroId, true);
            skill_window.GetComponent<HeroSkillWindow>().Init(mEmployId, heroId);
            yuan_window.GetComponent<YuanWindow>().Init(heroId);
            RefreshCurrentPage();
        }

        /// <summary>
        /// Refreshes only the panels that the status shows. ENUM_PIC_BIG and any unlisted value
        /// fall to the default branch, which refreshes main, detail, skill and pic but not the yuan
        /// panel.
        /// </summary>
        public void RefreshCurrentPage()
        {
            switch (status)
            {
                case HeroInfoWindowStatus.ENUM_HOME:
                    main_window.GetComponent<MainHeroWindow>().Refresh();
                    break;
                case HeroInfoWindowStatus.ENUM_DETAIL:
                    main_window.GetComponent<MainHeroWindow>().Refresh();
                    detail_window.GetComponent<HeroDetailWindow>().Refresh();
                    break;
                case HeroInfoWindowStatus.ENUM_PIC:
                    main_window.GetComponent<MainHeroWindow>().Refresh();
                    pic_window.GetComponent<HeroPicWindow>().Refresh();
                    break;
                case HeroInfoWindowStatus.ENUM_SKILL:
                    main_window.GetComponent<MainHeroWindow>().Refresh();
                    skill_window.GetComponent<HeroSkillWindow>().Refresh();
                    break;
                case HeroInfoWindowStatus.ENUM_YUAN:
                    main_window.GetComponent<MainHeroWindow>().Refresh();
                    yuan_window.GetComponent<YuanWindow>().Refresh();
                    break;
                default:
                    main_window.GetComponent<MainHeroWindow>().Refresh();
                    detail_window.GetComponent<HeroDetailWindow>().Refresh();
                    skill_window.GetComponent<HeroSkillWindow>().Refresh();
                    pic_window.GetComponent<HeroPicWindow>().Refresh();

                    break;
            }
        }

        /// <summary>
        /// Swaps side panels while main stays in place. aim is the panel being left and slides from
        /// its spot to main.x + MAIN_INTEVAL; hide is the arriving panel and slides from there to
        /// SLAVE_MOVE_POS. With main at 200, aim goes from -290 to 140 and hide goes from 140 to
        /// -290.
        /// </summary>
        private void SubwindowExchange(GameObject aim, GameObject hide)
        {
            Vector3 oldAimPos = aim.transform.localPosition;
            Vector3 midAimPos = new Vector3(main_window.transform.localPosition.x + MAIN_INTEVAL, aim.transform.localPosition.y, aim.transform.localPosition.z);
            Vector3 freshAimPos = new Vector3(main_window.transform.localPosition.x + MAIN_INTEVAL, hide.transform.localPosition.y, hide.transform.localPosition.z);

            Vector3 freshHidePos = new Vector3(SLAVE_MOVE_POS, hide.transform.localPosition.y, hide.transform.localPosition.z);

            Tween2Window(aim, hide, oldAimPos, midAimPos, freshAimPos, freshHidePos);

        }

        /// <summary>
        /// Returns to the main-only layout. Main slides from its current x to 0, and the side panel
        /// slides from its current x to 0 + MAIN_INTEVAL = -60, behind main. The side panel's
        /// tween-done handler then deactivates it.
        /// </summary>
        private void SubWindowHide(GameObject mainW, GameObject subW)
        {
            Vector3 sl_aim_pos_old = mainW.transform.localPosition;
            Vector3 sl_aim_pos_new = new Vector3(DEFAULT_POS, mainW.transform.localPosition.y, mainW.transform.localPosition.z);

            Vector3 sl_hide_pos_old = subW.transform.localPosition;
            Vector3 sl_hide_pos_new = new Vector3(sl_aim_pos_new.x + MAIN_INTEVAL, subW.transform.localPosition.y, subW.transform.localPosition.z);

            Tween2Window(mainW, subW, sl_aim_pos_old, sl_aim_pos_new, sl_hide_pos_old, sl_hide_pos_new);
        }

        /// <summary>
        /// Opposite of SubWindowHide: main slides to 200, while the side panel starts at main's
        /// current x plus MAIN_INTEVAL (for example 0 - 60 = -60) and ends at -290. The start is
        /// computed rather than read, so the panel jumps there before sliding.
        /// </summary>
        private void SubWindowShow(GameObject mainW, GameObject subW)
        {


            Vector3 sl_aim_pos_old = mainW.transform.localPosition;
            Vector3 sl_aim_pos_new = new Vector3(MOVE_INS, mainW.transform.localPosition.y, mainW.transform.localPosition.z);

            Vector3 sl_hide_pos_old = new Vector3(sl_aim_pos_old.x + MAIN_INTEVAL, subW.transform.localPosition.y, subW.transform.localPosition.z);
            Vector3 sl_hide_pos_new = new Vector3(SLAVE_MOVE_POS, subW.transform.localPosition.y, subW.transform.localPosition.z);

            Tween2Window(mainW, subW, sl_aim_pos_old, sl_aim_pos_new, sl_hide_pos_old, sl_hide_pos_new);
        }

        /// <summary>
        /// Starts the animation for a move from status to aim and records aim in aimStatus; status
        /// itself changes only in the tween-done handlers. From home it shows a panel, to home it
        /// hides one, and between side panels it exchanges them. ENUM_PIC_BIG can be entered only
        /// from ENUM_PIC and left only to ENUM_PIC; any other request involving it changes nothing.
        /// </summary>
        public void ConvertToStatus(HeroInfoWindowStatus aim)
        {
            // A request for the current status returns at once, and no tween starts.
            if (status == aim)
            {
                return;
            }
            switch (aim)
            {
                case HeroInfoWindowStatus.ENUM_HOME:
                    if (status == HeroInfoWindowStatus.ENUM_DETAIL)
                    {
                        SubWindowHide(main_window, detail_window);
                        this.aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_SKILL)
                    {
                        SubWindowHide(main_window, skill_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC)
                    {
                        SubWindowHide(main_window, pic_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_YUAN)
                    {
                        SubWindowHide(main_window, yuan_window);
                        aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC_BIG)
                    {
                        return;
                    }
                    break;
                case HeroInfoWindowStatus.ENUM_DETAIL:
                    if (status == HeroInfoWindowStatus.ENUM_HOME)
                    {
                        SubWindowShow(main_window, detail_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_SKILL)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(skill_window, detail_window);
                        this.aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(pic_window, detail_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_YUAN)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(yuan_window, detail_window);
                        this.aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC_BIG)
                    {
                        return;
                    }
                    break;
                case HeroInfoWindowStatus.ENUM_SKILL:
                    if (status == HeroInfoWindowStatus.ENUM_HOME)
                    {
                        SubWindowShow(main_window, skill_window);
                        this.aimStatus = aim;


                    }
                    else if (status == HeroInfoWindowStatus.ENUM_DETAIL)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(detail_window, skill_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(pic_window, skill_window);
                        this.aimStatus = aim;


                    }
                    else if (status == HeroInfoWindowStatus.ENUM_YUAN)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(yuan_window, skill_window);
                        aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC_BIG)
                    {
                    }
                    break;
                case HeroInfoWindowStatus.ENUM_PIC:
                    if (status == HeroInfoWindowStatus.ENUM_HOME)
                    {
                        SubWindowShow(main_window, pic_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_SKILL)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(skill_window, pic_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_DETAIL)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(detail_window, pic_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_YUAN)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(yuan_window, pic_window);
                        aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC_BIG)
                    {
                        // Coming back from the enlarged picture: OnImageWindowTweenDone
                        // deactivated main when ENUM_PIC_BIG settled, so main is re-activated
                        // here. The pic panel then tweens back to x -290, scales to
                        // GetBigToSmallScale and rotates from z 90 down to 0.
                        main_window.SetActive(true);

                        // 移动显示单幅图
                        Vector3 halv_aim_pos_old = pic_window.transform.localPosition;
                        Vector3 halv_aim_pos_new = new Vector3(SLAVE_MOVE_POS, DEFAULT_POS, pic_window.transform.localPosition.z);

                        Vector3 halv_aim_scale_old = pic_window.transform.localScale;
                        Vector3 halv_aim_scale_new = pic_window.GetComponent<HeroPicWindow>().GetBigToSmallScale();
                        Vector3 halv_aim_rotation_old = new Vector3(0, 0, 90);

                        Vector3 halv_aim_rotation_new = new Vector3(0, 0, 0);


                        TweenScaleAndRotationWindow(pic_window, halv_aim_pos_old, halv_aim_pos_new, halv_aim_scale_old, halv_aim_scale_new, halv_aim_rotation_old, halv_aim_rotation_new);

                        this.aimStatus = aim;

                        // Entering ENUM_PIC_BIG hid the arrows, so they come back here, although
                        // ShowArrow still hides them when isMeToOther is false.
                        ShowArrow();
                    }
                    break;
                case HeroInfoWindowStatus.ENUM_YUAN:
                    if (status == HeroInfoWindowStatus.ENUM_HOME)
                    {
                        SubWindowShow(main_window, yuan_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_SKILL)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(skill_window, yuan_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_DETAIL)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(detail_window, yuan_window);
                        this.aimStatus = aim;

                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC)
                    {
                        main_window.SetActive(true);
                        SubwindowExchange(pic_window, yuan_window);
                        this.aimStatus = aim;
                    }
                    else if (status == HeroInfoWindowStatus.ENUM_PIC_BIG)
                    {
                        return;
                    }
                    break;
                // Only reachable from ENUM_PIC. The pic panel moves to the origin, scales to
                // GetSmallToBigScale and rotates to z 90, and the arrows stay hidden for as long
                // as ENUM_PIC_BIG lasts.
                case HeroInfoWindowStatus.ENUM_PIC_BIG:
                    if (status == HeroInfoWindowStatus.ENUM_PIC)
                    {
                        // 图片层级变高
                        pic_window.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
                        // Automatic sorts the panel among the others by depth, so the 800 only
                        // counts under StartAt. OnImageWindowTweenDone resets both when the
                        // picture returns to ENUM_PIC.
                        pic_window.GetComponent<UIPanel>().startingRenderQueue = 800;
                        // 单幅图放大为双幅图
                        Vector3 halv_aim_pos_old = pic_window.transform.localPosition;
                        Vector3 halv_aim_pos_new = new Vector3(DEFAULT_POS, DEFAULT_POS, pic_window.transform.localPosition.z);

                        Vector3 halv_aim_scale_old = pic_window.transform.localScale;
                        Vector3 halv_aim_scale_new = pic_window.GetComponent<HeroPicWindow>().GetSmallToBigScale();

                        Vector3 halv_aim_rotation_old = new Vector3(pic_window.transform.localRotation.x, pic_window.transform.localRotation.y, pic_window.transform.localRotation.z);
                        Vector3 halv_aim_rotation_new = new Vector3(0, 0, 90);


                        TweenScaleAndRotationWindow(pic_window, halv_aim_pos_old, halv_aim_pos_new, halv_aim_scale_old, halv_aim_scale_new, halv_aim_rotation_old, halv_aim_rotation_new);

                        this.aimStatus = aim;
                        HideArrow();
                    }
                    else
                    {
                        return;
                    }
                    break;
            }
            return;
        }

        /// <summary>
        /// 武将常规界面动画播放完成后才设置为正确状态
        /// </summary>
        public void OnMainWindowTweenDone()
        {
            // Only copies aimStatus; unlike the other handlers, it deactivates nothing.
            this.status = this.aimStatus;
        }

        /// <summary>
        /// 武将详细界面动画播放完成后才设置为正确状态
        /// </summary>
        public void OnDetailWindowTweenDone()
        {
            // ConvertToStatus writes only aimStatus, so a second request made before this runs is
            // judged against the old status. Detail is deactivated unless it is the new status, so
            // after an exchange the outgoing panel is the one switched off.
            this.status = this.aimStatus;

            if (status == HeroInfoWindowStatus.ENUM_DETAIL)
            {
            }
            else
            {
                detail_window.SetActive(false);
            }
        }

        /// <summary>
        /// 技能界面详细界面动画播放完成后才设置为正确状态
        /// </summary>
        public void OnSkillWindowTweenDone()
        {
            // Same pattern as OnDetailWindowTweenDone, applied to the skill panel.
            this.status = this.aimStatus;

            if (status == HeroInfoWindowStatus.ENUM_SKILL)
            {
            }
            else
            {
                skill_window.SetActive(false);
            }
        }


        /// <summary>
        /// 图片界面动画播放完成后才设置为正确状态
        /// </summary>
        public void OnImageWindowTweenDone()
        {
            // On settling into ENUM_PIC, the panel returns to StartAt with starting queue 0 and
            // sortingOrder PIC_BIG_DEPTH, replacing the Automatic queue set when entering
            // ENUM_PIC_BIG. On settling into ENUM_PIC_BIG, main is deactivated so the enlarged
            // picture is shown alone. In any other state, the pic panel itself is deactivated.
            this.status = this.aimStatus;

            if (status == HeroInfoWindowStatus.ENUM_PIC)
            {
                pic_window.GetComponent<UIPanel>().startingRenderQueue = 0;
                pic_window.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
                pic_window.GetComponent<UIPanel>().sortingOrder = PIC_BIG_DEPTH;
            }
            else if (status == HeroInfoWindowStatus.ENUM_PIC_BIG)
            {
                main_window.SetActive(false);
            }
            else
            {
                pic_window.SetActive(false);
            }
        }
        /// <summary>
        /// 缘界面动画播放完成后才设置为正确状态
        /// </summary>
        public void OnYuanWindowTweenDone()
        {
            // Same pattern as OnDetailWindowTweenDone, applied to the yuan panel.
            this.status = this.aimStatus;

            if (status == HeroInfoWindowStatus.ENUM_YUAN)
            {
            }
            else
            {
                yuan_window.SetActive(false);
            }
        }


        /// <summary>
        /// Rewinds before enabling, so a tween that has already played runs again from its new from
        /// value. Each call overwrites the settings of the first TweenRotation on the window.
        /// </summary>
        public void OnWindowTweenRotation(GameObject window, Vector3 from, Vector3 to)
        {
            window.GetComponent<TweenRotation>().from = from;
            window.GetComponent<TweenRotation>().to = to;
            window.GetComponent<TweenRotation>().ResetToBeginning();
            window.GetComponent<TweenRotation>().enabled = true;
        }

        /// <summary>
        /// Same rewind-then-enable pattern as OnWindowTweenRotation, for the first TweenScale on
        /// the window.
        /// </summary>
        public void OnWindowTweenScale(GameObject window, Vector3 from, Vector3 to)
        {
            window.GetComponent<TweenScale>().from = from;
            window.GetComponent<TweenScale>().to = to;
            window.GetComponent<TweenScale>().ResetToBeginning();
            window.GetComponent<TweenScale>().enabled = true;
        }

        /// <summary>
        /// Activates the window first, since components on an inactive object do not update, then
        /// starts the position, scale and rotation tweens together. Only the pic panel's ENUM_PIC
        /// and ENUM_PIC_BIG changes use it.
        /// </summary>
        public void TweenScaleAndRotationWindow(GameObject window, Vector3 oldpos, Vector3 newpos, Vector3 oldscale, Vector3 newscale, Vector3 oldrotation, Vector3 newrotation)
        {
            window.SetActive(true);

            OnWindowTweenPosition(window, oldpos, newpos);
            OnWindowTweenScale(window, oldscale, newscale);
            OnWindowTweenRotation(window, oldrotation, newrotation);

        }

        /// <summary>
        /// Same rewind-then-enable pattern, for the first TweenPosition on the window; every slide
        /// in this page goes through here.
        /// </summary>
        public void OnWindowTweenPosition(GameObject window, Vector3 from, Vector3 to)
        {
            window.GetComponent<TweenPosition>().from = from;
            window.GetComponent<TweenPosition>().to = to;
            window.GetComponent<TweenPosition>().ResetToBeginning();
            window.GetComponent<TweenPosition>().enabled = true;
        }

        /// <summary>
        /// Activates both panels before tweening, so a panel that a tween-done handler switched off
        /// earlier slides back into view. The first position pair goes to mainW and the second to
        /// subW; SubwindowExchange passes the outgoing side panel as mainW.
        /// </summary>
        public void Tween2Window(GameObject mainW, GameObject subW, Vector3 ma_pos_old, Vector3 ma_pos_new, Vector3 sl_hide_pos_old, Vector3 sl_hide_pos_new)
        {
            mainW.SetActive(true);
            subW.SetActive(true);

            OnWindowTweenPosition(mainW, ma_pos_old, ma_pos_new);
            OnWindowTweenPosition(subW, sl_hide_pos_old, sl_hide_pos_new);
        }

        /// <summary>
        /// Delegates to RefreshCurrentPage without re-initialising any panel.
        /// </summary>
        public void Refresh()
        {
            RefreshCurrentPage();
        }

        public void ForceRefresh()
        {
        }

        private void Destroy()
        {
        }

        public void HideArrow()
        {
            arrow_window.SetActive(false);
            isShowArrow = false;
        }

        /// <summary>
        /// Shows the arrows only when isMeToOther is true; otherwise it behaves like HideArrow, so
        /// isShowArrow stays false.
        /// </summary>
        public void ShowArrow()
        {
            if (!isMeToOther)
            {
                HideArrow();
                return;
            }
            arrow_window.SetActive(true);
            isShowArrow = true;
        }

        public void ShowMaskPanel()
        {
            mask_window.SetActive(true);
        }

        /// <summary>
        /// DoOpen calls this as its last step, so the mask starts hidden on every open.
        /// </summary>
        public void HideMaskPanel()
        {
            mask_window.SetActive(false);
        }
    }
}
