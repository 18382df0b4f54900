/*
 * Result page shown after a hero advances. On open it plays a sound if sound is enabled, reads the
 * hero id and the previous HP and score from mParam, and fills AdvanceSuccessWindow. A click on
 * the background lists the hero's equipment counts in a popup and then closes the page.
 */
using System;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 己方突破成功界面(与星级评分界面兼容合并)
    /// </summary>
    public class AdvanceSuccessPage : Page
    {
        #region variables
        public AdvanceSuccessWindow AdvanceSuccessWindow;

        public GameObject bgPanel;

        public AudioClip mAudioWinBack;
        private int mHeroId;
        #endregion

        #region override

        void Start()
        {
            UIEventListener.Get(bgPanel).onClick = OnPageClick;
        }

        void Update()
        {

        }

        protected override void DoOpen()
        {
            if (Battle.AudioManager.defaultData.sound)
            {
                AudioSource.PlayClipAtPoint(mAudioWinBack, Vector3.zero);
            }

            // heroid, prevhp and prevfightscore must be present. newskillindex is optional and
            // stays -1 when absent, which the window reads as no new equipment.
            mHeroId = Convert.ToInt32(mParam["heroid"]);
            int index = -1;
            if (mParam.ContainsKey("newskillindex"))
            {
                index = Convert.ToInt32(mParam["newskillindex"]);
            }
            float _prevHp = Convert.ToSingle(mParam["prevhp"]);
            int _prevScore = Convert.ToInt32(mParam["prevfightscore"]);

            AdvanceSuccessWindow.GetComponent<AdvanceSuccessWindow>().Init(UIHero.GetHeroById(mHeroId), index, _prevHp, _prevScore);
        }

        protected override void DoClose()
        {

        }

        private void OnPageClick(GameObject btnObj)
        {
            // Builds a "{name}x{count} " entry for each equipment with a count above zero; two of
            // one item gives "namex2 ". With no such entry no popup is shown.
            string temp = string.Empty;
            foreach (var equip in UIHero.GetHeroById(mHeroId).equips)
            {
                if (equip.Value > 0)
                {
                    temp += string.Format("{0}x{1} ", UIEquipment.GetEquipById(equip.Key).cfgNanme, equip.Value);
                }
            }
            if (temp != string.Empty)
            {
                BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(4102), temp));
            }
            this.Close();
        }
        #endregion
    }
}
