/*
 * Runs as a state of the PVP defence controller. CreateObject builds the team-bar card for the
 * controller's current hero, and GetMoveObjsAfterCreated fills the base's move lists with the
 * cards that must slide to new slots. The card's name is the hero id, which this state and
 * PVPSDUnselect parse to find cards and rebuild the id list.
 */
using UnityEngine;
using UIHero = global::UI.UIHero;

namespace Script.Controller.UI.SelectHeroController.SelectHeroState
{
    // Puts the picked hero into the PVP defence team bar at its place and slides the later ones.
    public class PVPSDSelect : SelectHeroSelectBase
    {
        private PVPSetDefendCtrl pvpCtrl;
        private GameObject newObj;

        public PVPSDSelect(StateID stateID, FSMControl control) : base(stateID, control)
        {
            pvpCtrl = (PVPSetDefendCtrl)control;
        }

        public override void CreateObject()
        {
            UIHero hero = pvpCtrl.m_UIHero;
            newObj = Object.Instantiate(pvpCtrl.m_Page.PrefabHeroItem) as GameObject;
            newObj.GetComponent<PVPSDItem>().Init(pvpCtrl, hero, false, true);
            newObj.transform.parent = pvpCtrl.m_Page.GridViewHero2;
            // The card is placed at the clicked roster card's world position so the slide starts
            // there; scale is reset after reparenting.
            newObj.transform.position = pvpCtrl.m_SelectItem.transform.position;
            newObj.transform.localScale = Vector3.one;
            newObj.name = hero.HeroId.ToString();
            newObj.SetActive(true);
            pvpCtrl.m_BottomTeamList.Add(newObj);
            pvpCtrl.m_BottomTeamList.Sort(CompList);
            // Rebuilt from the sorted objects, so m_HeroIDList follows the order of the bar.
            pvpCtrl.m_HeroIDList.Clear();
            foreach (GameObject obj in pvpCtrl.m_BottomTeamList)
                pvpCtrl.m_HeroIDList.Add(int.Parse(obj.name));
        }

        public override void GetMoveObjsAfterCreated()
        {
            int index = pvpCtrl.m_BottomTeamList.IndexOf(newObj);
            // Example: with three cards in the bar and the new card sorted to index 1, entries are
            // added for indexes 1, 2 and 3, each aimed at GetTeamPosition of that index, and
            // leftMoveCount grows by 3.
            for (int i = index; i < pvpCtrl.m_BottomTeamList.Count; i++)
            {
                leftMoveObjs.Add(pvpCtrl.m_BottomTeamList[i]);
                leftMoveStart.Add(pvpCtrl.m_BottomTeamList[i].transform.localPosition);
                leftMoveTarget.Add(pvpCtrl.GetTeamPosition(i));
                leftMoveCount++;
            }
        }
    }
}
