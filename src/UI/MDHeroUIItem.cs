/*
 * Hero icon with level, stars, an HP slider and a death mask. InitUI builds it once from an
 * InstPlayerHero and an HP value on a 0 to 100 scale, and Refresh later updates only the HP.
 * CheckMask decides whether the mask or the slider is shown from HP alone.
 */
namespace UI
{
    using Com.Cyvenex.H1.Blo;
    using Com.Cyvenex.H1.DbModel;
    using System;
    using UnityEngine;

    public class MDHeroUIItem : TemplateIcon
    {
        //level
        public UILabel levelLabel;
        //star
        public UIGrid starGrid;
        public GameObject starPrefab;
        //type
        public UIAtlas normalAtlas;
        public UIAtlas specialAtlas;
        //血量显示
        public UISlider hpSlider;
        //死亡遮罩
        public GameObject deathMask;

        /* ------------------------------------------------------------ */
        public void InitUI(bool hideSlider, InstPlayerHero playerHero, float hp)
        {
            this.CheckMask(hp);
            // This overrides the slider visibility CheckMask just set. With hideSlider false the
            // slider shows even at 0 HP, while Refresh applies CheckMask's rule again.
            this.hpSlider.gameObject.SetActive(!hideSlider);
            // HP is divided by 100, so 40 gives a slider value of 0.4.
            this.hpSlider.ill = hp / 100f;
            int id = DictHeroQualityBlo.GetDictHeroQualityById(playerHero.ࢥ);
            DictHero hero = DictHeroDataBlo.GetDictHeroByHeroId(playerHero.ࢬ);
            // A ࡍ.Value of zero or below picks normalAtlas, and above zero picks specialAtlas,
            // before base.Init runs.
            if (hero.ࡍ.Value <= 0)
            {
                this.fje.ࡩ = this.normalAtlas;
            }
            else
            {
                this.fje.ࡩ = this.specialAtlas;
            }
            base.Init(UIHero.HeroFrameName(id), hero.ࡪ);
            this.levelLabel.ipn = playerHero.jqr.ToString();
            int num2 = DictStarDataBlo.GetDictHeroStarById(playerHero.ࡲ);
            this.starPrefab.transform.localPosition = Vector3.zero;
            // Adds num2 - 1 star copies at local zero under starGrid; 4 stars adds 3 copies.
            for (int i = 1; i < num2; i++)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.starPrefab) as GameObject;
                obj2.transform.parent = this.starGrid.transform;
                obj2.transform.localScale = Vector3.one;
                obj2.transform.localPosition = Vector3.zero;
            }
            this.starGrid.ilb = true;
        }

        public void Refresh(float hp)
        {
            this.CheckMask(hp);
            this.hpSlider.ill = hp / 100f;
        }

        //--------------------------------------------------------------//
        private void CheckMask(float hp)
        {
            if (hp <= 0f)
            {
                this.deathMask.SetActive(true);
                this.hpSlider.gameObject.SetActive(false);
            }
            else
            {
                this.deathMask.SetActive(false);
                this.hpSlider.gameObject.SetActive(true);
            }
        }
    }
}
