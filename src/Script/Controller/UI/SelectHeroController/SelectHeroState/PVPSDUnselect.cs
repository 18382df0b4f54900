/*
 * Acts as the unselect state of the PVP defence controller. SetTargetObj finds the team-bar card
 * for the controller's current hero by parsing card names as ids, and SetTeamList hands the bar
 * list to the base. DestroyBottomItem then resets the roster card, destroys the bar card and drops
 * the id.
 */
using UnityEngine;
using UIHero = global::UI.UIHero;

namespace Script.Controller.UI.SelectHeroController.SelectHeroState
{
    // Takes the hero out of the PVP defence team bar, frees its roster card and closes the gap.
    public class PVPSDUnselect : SelectHeroUnselectBase
    {
        private PVPSetDefendCtrl pvpCtrl;
        private int heroId;

        public PVPSDUnselect(StateID stateID, FSMControl control) : base(stateID, control)
        {
            pvpCtrl = (PVPSetDefendCtrl)control;
        }

        protected override void SetTargetObj()
        {
            heroId = pvpCtrl.m_UIHero.HeroId;
            targetObj = null;
            foreach (GameObject obj in pvpCtrl.m_BottomTeamList)
            {
                // A later card with the same id wins; targetObj stays null when no card matches.
                if (int.Parse(obj.name) == heroId)
                    targetObj = obj;
            }
        }

        protected override void SetTeamList()
        {
            // The base gets the controller's own list, not a copy.
            teamList = pvpCtrl.m_BottomTeamList;
            SetUnselectHeroID(heroId);
        }

        protected override void DestroyBottomItem()
        {
            foreach (GameObject obj in pvpCtrl.m_List)
            {
                if (int.Parse(obj.name) == heroId)
                    obj.GetComponent<SelectheroItemBase>().ForTopUnselect();
            }
            if (targetObj != null)
            {
                pvpCtrl.m_BottomTeamList.Remove(targetObj);
                Object.Destroy(targetObj);
            }
            // List.Remove drops the first matching id and does nothing when the id is absent.
            pvpCtrl.m_HeroIDList.Remove(heroId);
        }
    }
}
