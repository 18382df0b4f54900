/*
 * Enemy side of a battle screen. InitHeroUI creates one MDHeroUIItem per HeroInfo in fsf.cdy,
 * spaced 110 apart, and shows the battle button only if some hero has HP left. RefreshUI later
 * updates those items by index from GumuPage.ftn.cdy and sets the button from BattleOver.
 * GoSelectHero hands control to ࠍ.EnterToBattle.
 */
namespace UI
{
    using Com.Cyvenex.H1.Communication;
    using Com.Cyvenex.H1.Communication.DbModel;
    using Com.Cyvenex.H1.DbModel;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;

    public class MinermiraViodEnemy : MinermiraViodUIBase
    {
        public GameObject battleButton;

        private List<GameObject> heroItems = new List<GameObject>();

        protected override void InitHeroUI()
        {
            this.heroItems.Clear();
            int num = 0;
            // flag stays true only if every hero has spareHP of zero or less. An empty list also
            // leaves it true, which hides the button.
            bool flag = true;
            foreach (HeroInfo info in this.fsf.cdy)
            {
                InstPlayerHero hero = ProtoToModel.toInstPlayerHero(info.instPlayerHeros);
                GameObject obj2 = UnityEngine.Object.Instantiate(this.fsc) as GameObject;
                obj2.transform.parent = this.ࢽ.transform;
                obj2.transform.localScale = Vector3.one;
                // x is the index times 110, so the fourth hero sits at 330.
                obj2.transform.localPosition = new Vector3((float) (num * 110), 0f, 0f);
                num++;
                // Each object is named after its hero's ࢬ value.
                obj2.name = hero.ࢬ.ToString();
                obj2.GetComponent<MDHeroUIItem>().InitUI(false, hero, info.spareHP);
                if (info.spareHP > 0f)
                {
                    flag = false;
                }
                this.heroItems.Add(obj2);
            }
            if (flag)
            {
                this.battleButton.SetActive(false);
            }
            else
            {
                this.battleButton.SetActive(true);
            }
        }

        public void GoSelectHero()
        {
            this.ࠍ.EnterToBattle();
        }

        public override void RefreshUI()
        {
            // Items are matched by index to GumuPage.ftn.cdy and the loop stops at the shorter of
            // the two lists.
            for (int i = 0; (i < GumuPage.ftn.cdy.Count) && (i < this.heroItems.Count); i++)
            {
                this.heroItems[i].GetComponent<MDHeroUIItem>().Refresh(GumuPage.ftn.cdy[i].spareHP);
            }
            // Here the button follows BattleOver, not the per-hero HP check used in InitHeroUI.
            if (GumuPage.ftn.BattleOver())
            {
                this.battleButton.SetActive(false);
            }
            else
            {
                this.battleButton.SetActive(true);
            }
        }
    }
}
