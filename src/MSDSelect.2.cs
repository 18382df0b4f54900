/*
 * Select state of the mineral defend picker. It works on the hero data and object that
 * MineralSelectDefendCtrl.Select stored, marks that hero id for the base move step, and adds a
 * matching item and id to the controller's bottom lists.
 */
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using UI;

public class MSDSelect : SelectHeroSelectBase
{
    MineralSelectDefendCtrl msdc;

    public MSDSelect(StateID stateid, FSMControl control)
        : base(stateid, control)
    {
        msdc = (MineralSelectDefendCtrl)ctrl;
    }

    protected override void SetTargetObj()
    {
        targetObj = msdc.curGo;
    }

    protected override void SetTeamList()
    {
    }

    protected override void GetMoveObjs()
    {
        // curHeroData must hold a MinermiraViosHero here, or the cast throws InvalidCastException.
        int copyHeroId = ((MinermiraViosHero)msdc.curHeroData).heroId;
        SetUnselectHeroID(copyHeroId);
        base.GetMoveObjs();
    }

    protected override void AddBottomItem()
    {
        bottomFieldObj = MonoBehaviour.Instantiate(uiRoot.selectHeroItem) as GameObject;
        bottomFieldObj.SetActive(false);
        bottomFieldObj.transform.parent = uiRoot.topHeroGrid.transform;
        bottomFieldObj.transform.localScale = Vector3.one;

        MSDItem itemScript = bottomFieldObj.GetComponent<MSDItem>();
        if (itemScript != null)
        {
            MinermiraViosHero heroData = (MinermiraViosHero)msdc.curHeroData;
            itemScript.Init(ctrl, heroData, true, true);
        }

        msdc.bottomHeroGoList.Add(bottomFieldObj);
        msdc.bottomIDList.Add(heroID);

        // Naming the item by its hero id lets MSDUnselect find it again with int.Parse(item.name).
        bottomFieldObj.name = heroID.ToString();
    }

}
