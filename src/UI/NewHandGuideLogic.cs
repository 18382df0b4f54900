/*
 * Applies a guide update from the server to local state. Initialize copies the action and level
 * ids and their completion flags into StaticData.m_user.usrGuide. When the reply also carries both
 * a hero and that hero's skills, it converts them and passes them to DetailGainHero, which
 * registers the hero and opens the new-hero page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.Legacy;
using Com.Cyvenex.H1.Communication.DbModel;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;

namespace UI
{
    public class NewHandGuideLogic : MonoBehaviour
    {
        /// <summary>
        /// Unlike GuideManager's callback, this also stores both completion flags, and it neither
        /// hides the guide nor resets the local step; the caller resets the step.
        /// </summary>
        public void Initialize(SCChangeUserGuide message)
        {
            int actionId = message.guide.ActionId;
            bool actionFlag = message.guide.ActionFlag;

            int levelId = message.guide.LevelId;
            bool levelFlag = message.guide.LevelFlag;

            Debug.Log("New Guide Action ID=" + actionId);
            Debug.Log("New Guide Action Flag=" + actionFlag);
            Debug.Log("New Guide Level ID=" + levelId);
            Debug.Log("New Guide Level Flag=" + levelFlag);

            StaticData.m_user.usrGuide.actionId = actionId;
            StaticData.m_user.usrGuide.isCompleteAction = actionFlag;

            StaticData.m_user.usrGuide.levelId = levelId;
            StaticData.m_user.usrGuide.isCompleteLevel = levelFlag;

            // Detail Gain Hero
            if (message.hero != null)
            {
                InstPlayerHero hero = ProtoToModel.toInstPlayerHero(message.hero);
                 
                // A hero sent without skills is ignored; DetailGainHero runs only when both are
                // present.
                if (message.heroSkills != null)
                {
                    List<InstHeroSkill> skills = ProtoToModel.toInstHeroSkills(message.heroSkills);
                    DetailGainHero(hero, skills);
                }
            }
        }

        public void DetailCompleteGuide()
        {

        }

        public void DetailGainHero(InstPlayerHero hero, List<InstHeroSkill> skills)
        {
            UIHero.TotalGetHero(hero.HeroId, hero, skills);
            // The hero must already be registered by TotalGetHero before the page opens, because
            // the page receives only its hero id.
            PageManager.GetInstance().OpenPage("GetNewHeroPage", "heroid=" + hero.HeroId + "&type=0");
        }

        public void DetailGainGoodsOrEquipment()
        {
                         
        }

        public void DetailGainUserProperty()
        {
            
        }
    }
}
