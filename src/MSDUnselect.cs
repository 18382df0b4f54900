/*
 * Unselect state of the mineral defend picker. On Enter it takes the hero id from the controller's
 * curHeroData, then removes that hero's item and rebuilds the id list from the names of the items
 * that remain. Which removal path runs depends on isTopDelete, which
 * MineralSelectDefendCtrl.UnSelect sets.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using UI;

public partial class MSDUnselect : SelectHeroUnselectBase {

    MineralSelectDefendCtrl msdc;

    //ID
    int heroid = 0; 

    public MSDUnselect(StateID stateid, FSMControl control):base(stateid,control)
    {
        msdc = (MineralSelectDefendCtrl)ctrl;
    }

    public override void Enter()
    {
        // Read before base.Enter, so any step that base.Enter starts already sees this hero's id.
        heroid = ((MinermiraViosHero)msdc.curHeroData).heroId;
        base.Enter();
    }

    protected override void SetTargetObj()
    {
        targetObj = msdc.curGo;
    }

    protected override void SetTeamList()
    {
        // These are the controller's own list objects, not copies, so every removal below changes
        // msdc.bottomHeroGoList and msdc.bottomIDList directly.
        readyMoveObjs = msdc.bottomHeroGoList;
        teamList = msdc.bottomIDList;
    }

    protected override void GetMoveObjs()
    {
        SetUnselectHeroID(heroid);
        base.GetMoveObjs();
    }

    protected override void DestroyBottomItem()
    {       
        if (msdc.isTopDelete)
        {
            foreach (GameObject item in msdc.topHeroGoList)
            {
                // Every item name must parse as an int, and names are set from hero ids when items
                // are made; any other name makes int.Parse throw.
                if (int.Parse(item.name) == heroid)
                {
                    MSDItem itemScript = item.GetComponent<MSDItem>();
                    if (itemScript != null)
                    {
                        itemScript.ForTopUnselect();
                    }
                }
            }

            readyMoveObjs.Remove(targetObj);
            GameObject.Destroy(targetObj);

            // The id list is rebuilt from the surviving item names rather than edited, so it keeps
            // the same order as the objects.
            teamList.Clear();
            foreach (GameObject item in readyMoveObjs)
            {
                teamList.Add(int.Parse(item.name));
            }
        }
        else
        {
            List<int> teamData = msdc.bottomIDList;
            List<GameObject> teamGo = msdc.bottomHeroGoList;

            GameObject removeitem = null;
            foreach (GameObject item in teamGo)
            {
                if (int.Parse(item.name) == heroid)
                {
                    removeitem = item;
                    break;
                }
            }

            teamGo.Remove(removeitem);
            GameObject.Destroy(removeitem);

            // Ids are rebuilt from the remaining items, and the hero held in
            // SelectHeroPageBase.heroUIObj is left out of the list even though its item stays.
            teamData.Clear();

            foreach (GameObject item in teamGo)
            {
                int itemcurHeroid = int.Parse(item.name);
                if (UI.SelectHeroPageBase.heroUIObj != null
                    && UI.SelectHeroPageBase.heroUIObj.heroId == itemcurHeroid)
                {
                    //join in yuanzheng ignore
                }
                else
                {
                    teamData.Add(int.Parse(item.name));
                }
            }
        }
    }

}
