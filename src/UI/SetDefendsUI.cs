/*
 * View for the defender setup. AddHero with a flag adds a list item and, when the flag is true, a
 * team item too. AddHero with an id list adds a team item limited by StaticData.TeamData.MaxTeam,
 * calls HeroReposAndAnim and refreshes the team list. GetSelectHeroList reads ids back from the
 * items.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI
{
    public class SetDefendsUI : SelectHeroUI
    {

        #region member var

        //控制器
        public SetDefendsCtrl curCtrl;

        public GameObject selectItemGo;

        #endregion

        #region Function

        public SetDefendsUI()
        {
        }

        public void AddHero(MinermiraViosHero heroData, bool isLeft)
        {
            GameObject itemGo = InstItem(selectItemGo);
            itemGo.GetComponent<MinermiraViodHeroItem>().Init(heroData, isLeft, curCtrl, false);

            //select
            if (isLeft)
            {
                // A hero that is already a defender gets a second item in the team area,
                // initialised with the last flag true.
                GameObject teamItemGo = InstTeamItem(selectItemGo);
                teamItemGo.GetComponent<MinermiraViodHeroItem>().Init(heroData, false, curCtrl, true);
            }
        }

        public void AddHero(MinermiraViosHero heroData, List<int> defendHeroIdList)
        {
            GameObject itemGo = TeamAddHeroItem(selectItemGo, heroData.heroId, StaticData.TeamData.MaxTeam);
            itemGo.GetComponent<MinermiraViodHeroItem>().Init(heroData, false, curCtrl, true);

            HeroReposAndAnim();

            UpdateTeamList(defendHeroIdList);
        }

        /// <summary>
        /// Ids come from itemList in list order; every item must carry MinermiraViodHeroItem and a
        /// non-null defensHero.
        /// </summary>
        public List<int> GetSelectHeroList()
        {
            List<int> ret = new List<int>();
            foreach (GameObject item in itemList)
            {
                ret.Add(item.GetComponent<MinermiraViodHeroItem>().defensHero.id);
            }

            return ret;
        }

        #endregion
    }
}
