/*
 * Page shown after a hero evolves. On open it plays a sound if sound is on, fills the result
 * window for the hero id passed in the page data, and scales the window in from a tenth of its
 * size. It shows the share button only for some source ids, and a click anywhere on the page
 * closes it.
 */
using Battle;
using System;
using UnityEngine;

namespace UI
{
    public class EvolveSuccessPage : Page
    {
        public EvolveSuccessWindow mEvolveSuccessWindow;
        public GameObject mPage;
        public AudioClip evolveSucessSound;
        public GameObject mBtnShare;

        private void Start()
        {
            UIEventListener.Get(this.mPage).onClick = new UIEventListener.VoidDelegate(this.OnPageClick);
        }

        private void Update()
        {
        }

        protected override void DoOpen()
        {
            if (AudioManager.Instance.SoundOn)
            {
                AudioSource.PlayClipAtPoint(this.evolveSucessSound, Vector3.zero);
            }
            // The page data must hold a "heroid" entry that converts to an int.
            int id = Convert.ToInt32(this.pageStackData["heroid"]);
            this.mEvolveSuccessWindow.Init(UIHero.GetHeroById(id));
            this.mEvolveSuccessWindow.gameObject.GetComponent<TweenScale>().from = new Vector3(0.1f, 0.1f, 1f);
            this.mEvolveSuccessWindow.gameObject.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
            // Rewinding before enabling replays the scale-in on every open, not just the first.
            this.mEvolveSuccessWindow.gameObject.GetComponent<TweenScale>().ResetToBeginning();
            this.mEvolveSuccessWindow.gameObject.GetComponent<TweenScale>().enabled = true;
            this.CheckShareBtn();
        }

        private void OnPageClick(GameObject go)
        {
            this.Close();
        }

        private void CheckShareBtn()
        {
            // Source ids 0x2a, 2 and 1 show the share button; every other id hides it.
            if (SDKTools.SrcId == 0x2a || SDKTools.SrcId == 2 || SDKTools.SrcId == 1)
            {
                this.mBtnShare.SetActive(true);
            }
            else
            {
                this.mBtnShare.SetActive(false);
            }
        }

        public void ShareUpStar()
        {
            // Shares with the up-star share type and an empty extra string.
            BoxManager.MomoShare(ShareBoxCtrl.MomoShareType.upStar, string.Empty);
        }
    }
}
