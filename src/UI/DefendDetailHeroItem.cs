/*
 * Fills one hero icon in a battle-record row from a HeroInfo. It picks one of two atlases from the
 * hero type found via the hero's resource name, then passes the frame name and resource name to
 * the TemplateIcon base Init. It then fills the level, the star row, and either the HP/power bars
 * or the dead mask. The two stages sit in separate try blocks, so a failed lookup in the first is
 * only logged and the second still runs.
 */
namespace UI
{
    using Com.Cyvenex.H1.Blo;
    using Com.Cyvenex.H1.Communication;
    using Com.Cyvenex.H1.DbModel;
    using System;
    using UnityEngine;

    public class DefendDetailHeroItem : TemplateIcon
    {
        public UILabel levelLabel;
        //星星区域
        public UIGrid starGrid;
        public GameObject starPrefab;

        public GameObject deadMask;
        public UILabel infoLabel;
        public GameObject statusBars;
        public UISlider hpSlider;
        public UISlider powerSlider;

        //---------------------------------------------------------------//
        public UIAtlas normalAtlas;
        public UIAtlas specialAtlas;

        //---------------------------------------------------------------//
        public void Init(HeroInfo heroInfo)
        {
            try
            {
                string resourcesName = DictHeroDataBlo.GetDictHeroByHeroId(heroInfo.instPlayerHeros.HeroId).ࡪ;
                int num = DictHeroDataBlo.GetHeroTypeByResourcesName(resourcesName);
                // A type of zero or below takes normalAtlas and any positive type takes
                // specialAtlas; the atlas is assigned to fje before base.Init runs.
                if (num <= 0)
                {
                    this.fje.ࡩ = this.normalAtlas;
                }
                else
                {
                    this.fje.ࡩ = this.specialAtlas;
                }
                base.Init(UIHero.HeroFrameName(heroInfo.instPlayerHeros.HQId), resourcesName);
            }
            catch (Exception exception1)
            {
                Debug.Log("Error 1: " + exception1);
            }
            try
            {
                this.levelLabel.ipn = DictHeroLevelDataBlo.GetDictHeroLevelById(heroInfo.instPlayerHeros.LevelId).ToString();
                int starNum = DictStarDataBlo.GetDictHeroStarById(heroInfo.instPlayerHeros.StartId);
                this.SetStar(starNum);
                // A spareHP of zero or less counts as dead: bars hidden, mask shown. Otherwise
                // both values are multiplied by 0.01, so a spareHP of 75 gives a slider value of
                // 0.75.
                if (heroInfo.spareHP <= 0f)
                {
                    this.statusBars.SetActive(false);
                    this.deadMask.SetActive(true);
                }
                else
                {
                    this.deadMask.SetActive(false);
                    this.statusBars.SetActive(true);
                    this.hpSlider.ill = ((float) heroInfo.spareHP) * 0.01f;
                    this.powerSlider.ill = ((float) heroInfo.sparePower) * 0.01f;
                }
            }
            catch (Exception exception2)
            {
                Debug.Log("Error 2: " + exception2);
            }
        }

        //--------------------------------------------------------------//
        void SetStar(int starCount)
        {
            // The loop starts at 1, so it adds starCount - 1 copies under starGrid: 3 stars adds 2
            // copies, and 0 or 1 adds none. Each copy takes the prefab's own local scale.
            for (int i = 1; i < starCount; i++)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.starPrefab) as GameObject;
                obj2.transform.parent = this.starGrid.transform;
                obj2.transform.localScale = this.starPrefab.transform.localScale;
            }
            this.starGrid.ilb = true;
        }
    }
}
