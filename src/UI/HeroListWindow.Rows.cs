/*
 * Rebuilds the hero list. Old rows are destroyed, then one row per hero from UIHero.GetAllHeroData
 * is cloned from the hidden template, and each hero id is recorded in
 * StaticData.m_curList_HeroIds_show in list order. The exp-pill button only activates the pill
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public partial class HeroListWindow
    {
        public UIGrid grid;
        public GameObject itemTemplate;
        public ExpPillPanel expPillPanel;
        private List<GameObject> rows = new List<GameObject>();

        void BuildRows()
        {
            foreach (GameObject row in rows)
            {
                Destroy(row);
            }
            rows.Clear();
            // Cleared together with the rows so that the shared id list holds only this build's
            // heroes.
            StaticData.m_curList_HeroIds_show.Clear();
            itemTemplate.SetActive(false);
            foreach (UIHero hero in UIHero.GetAllHeroData())
            {
                // No isGetTo filter applies here, unlike in the exp-pill panel: every hero from
                // GetAllHeroData gets a row.
                GameObject row = NGUITools.AddChild(grid.gameObject, itemTemplate);
                row.name = hero.HeroId.ToString();
                row.GetComponent<HeroListItem>().Init(hero.HeroId, hero);
                row.SetActive(true);
                rows.Add(row);
                StaticData.m_curList_HeroIds_show.Add(hero.HeroId);
            }
            // Asks the grid to lay out the new rows on its next update.
            grid.repositionNow = true;
        }

        // The exp-pill window of the list, whose rows are the list's hero rows (ExpHeroListItem).
        void OnExpPillClick()
        {
            expPillPanel.gameObject.SetActive(true);
        }
    }
}
