/*
 * Presents a newly obtained hero as a click-through sequence of step windows on a randomly chosen
 * background. Opening reads the hero id and a type from the page data and fades in the hero
 * picture. With type 0, a click swaps to the new-hero info window and the next click closes. With
 * any other type, a click shrinks the picture and shows the wake-stone text with a mask, and the
 * next click closes. mStatue records which step is showing.
 */
using System;
using UnityEngine;

namespace UI
{
    public class GetNewHeroPage : Page
    {
        public GameObject mHeroPicWindow;
        public GameObject mHeroStoneWindow;
        public GameObject mBackground;
        public GameObject mPage;
        public GameObject mMask;
        public GameObject mNewHeroInfoWindow;
        private PageStatue mStatue;
        private int mHeroId;
        private int mType;
        /// <summary>
        /// Background sprite names; one is chosen at random on each open.
        /// </summary>
        private string[] atrStrs;

        public GetNewHeroPage()
        {
            string[] textArray1 = new string[] { "UI_huode_hero_orange", "UI_huode_hero_blue", "UI_huode_hero_green" };
            this.atrStrs = textArray1;
        }

        private void Start()
        {
            UIEventListener.Get(this.mPage).onClick = new UIEventListener.VoidDelegate(this.OnPageClick);
        }

        /// <summary>
        /// In state NONE, or in a state that does not belong to the current type, a click does
        /// nothing.
        /// </summary>
        private void OnPageClick(GameObject go)
        {
            if (this.mType == 0)
            {
                if (this.mStatue == PageStatue.SHOW_PIC_WINDOW)
                {
                    this.ConvertToHeroPage();
                }
                else
                if (this.mStatue == PageStatue.SHOW_NEWHERO_WINDOW)
                {
                    this.Close();
                }
            }
            else
            if (this.mStatue == PageStatue.SHOW_PIC_WINDOW)
            {
                this.ConvertToStonePage();
            }
            else
            if (this.mStatue == PageStatue.SHOW_STONE_WINDOW)
            {
                this.Close();
            }
        }

        protected override void DoOpen()
        {
            this.mHeroId = Convert.ToInt32(this.pageStackData["heroid"]);
            this.mType = Convert.ToInt32(this.pageStackData["type"]);
            // Next() never returns a negative number, so the modulo always picks index 0, 1 or 2
            // of the three names.
            this.mBackground.GetComponent<UISprite>().spriteName = this.atrStrs[new System.Random().Next() % 3];
            GuideManager.Instance.HideGuide();
            this.Init();
        }

        /// <summary>
        /// Hides every step window and re-centres and re-sizes the picture so the next open starts from the
        /// first step.
        /// </summary>
        protected override void DoClose()
        {
            this.mHeroPicWindow.SetActive(false);
            this.mHeroStoneWindow.SetActive(false);
            this.mMask.SetActive(false);
            this.mNewHeroInfoWindow.SetActive(false);
            this.mHeroPicWindow.transform.localPosition = Vector3.zero;
            this.mHeroPicWindow.transform.localScale = Vector3.one;
        }

        public void Init()
        {
            // The click target is hidden while the picture step is set up and shown again at the
            // end of StartLoadingPic, so the page becomes clickable only after the first step has
            // started.
            this.mPage.SetActive(false);
            this.mStatue = PageStatue.SHOW_PIC_WINDOW;
            this.StartLoadingPic();
        }

        public void StartLoadingPic()
        {
            this.mHeroPicWindow.GetComponent<HeroPicWindow>().Init(-1L, this.mHeroId, false);
            this.mHeroPicWindow.SetActive(true);
            // Rewinding the alpha tween before playing makes the fade run from its start on every
            // open.
            this.mHeroPicWindow.GetComponent<TweenAlpha>().ResetToBeginning();
            this.mHeroPicWindow.GetComponent<TweenAlpha>().PlayForward();
            this.mPage.SetActive(true);
        }

        private void ConvertToStonePage()
        {
            // The picture is halved and raised by 50 units to make room for the stone text;
            // DoClose restores position zero and scale one.
            this.mHeroPicWindow.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            this.mHeroPicWindow.transform.localPosition = new Vector3(0f, 50f, 0f);
            this.mHeroStoneWindow.SetActive(true);
            UIHero heroById = UIHero.GetHeroById(this.mHeroId);
            // The literal backslash-n and backslash-r sequences in the language text become real
            // line breaks before the stone cost and income are formatted into it.
            this.mHeroStoneWindow.GetComponent<UILabel>().text = string.Format(LanguageTools.GetText(0xfea).Replace(@"\n", "\n").Replace(@"\r", "\r"), heroById.WakeStoneCost, heroById.WakeStoneIncome);
            this.mMask.SetActive(true);
            this.mStatue = PageStatue.SHOW_STONE_WINDOW;
        }

        private void ConvertToHeroPage()
        {
            this.mStatue = PageStatue.SHOW_STONE_WINDOW;
            // The picture's position tween is rewound and replayed while the stone window and mask
            // are hidden and the info window scales in.
            this.mHeroPicWindow.GetComponent<TweenPosition>().ResetToBeginning();
            this.mHeroPicWindow.GetComponent<TweenPosition>().PlayForward();
            this.mHeroStoneWindow.SetActive(false);
            this.mMask.SetActive(false);
            this.mNewHeroInfoWindow.SetActive(true);
            this.mNewHeroInfoWindow.GetComponent<TweenScale>().ResetToBeginning();
            this.mNewHeroInfoWindow.GetComponent<TweenScale>().PlayForward();
            this.mStatue = PageStatue.SHOW_NEWHERO_WINDOW;
        }

        /// <summary>
        /// NONE is the field's default value until Init sets the first step.
        /// </summary>
        private enum PageStatue
        {
            NONE,
            SHOW_PIC_WINDOW,
            SHOW_STONE_WINDOW,
            SHOW_NEWHERO_WINDOW
        }
    }
}
