/*
 * Shows one hero of the arena team: the frame and icon through the two-argument Init, extra star
 * copies, and the hero's index. It also shows a flag that is on while ArenaData.usedHeroIds
 * contains the stored id.
 */
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DataSQLite;
using UI;
using UnityEngine;


namespace Arena
{
    public class ArenaTeamHeroItem : TemplateIcon
    {
        public UILabel Label_Pos;
        public GameObject go_DisableFlag;
        public UIGrid grid_Star;
        public GameObject ObjectStar;
        int n_currHeroId;

        public void Init(int currHeroId)
        {
            n_currHeroId = currHeroId;
            var hero = UIHero.GetHeroById(currHeroId);
            if (hero != null)
            {
                Init(hero.itemFrameId, hero.HeroIcon);
                // Copies ObjectStar once for each star beyond the first, at most four times.
                // Example: n_EffectStarsNum = 3 adds two copies (i = 1, 2).
                for (int i = 1; i < hero.n_EffectStarsNum && i < 5; i++)
                {
                    GameObject go = Instantiate(ObjectStar) as GameObject;
                    go.transform.parent = grid_Star.transform;
                    go.transform.localScale = ObjectStar.transform.localScale;
                }
                grid_Star.repositionNow = true;
                Label_Pos.text = hero.index.ToString();
            }
            // Runs even when no hero is found, so the used flag still follows the stored id.
            UpdateView();
        }

        /// <summary>
        /// 更新显示
        /// </summary>
        public void UpdateView()
        {
            if (ArenaData.usedHeroIds.Contains(n_currHeroId))
            {
                go_DisableFlag.SetActive(true);
                return;
            }
            else
            {
                go_DisableFlag.SetActive(false);
                return;
            }
        }


    }
}
