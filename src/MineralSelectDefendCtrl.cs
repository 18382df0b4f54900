/*
 * Drives the picking of defenders for a mineral. The constructor seeds bottomIDList from
 * GumuPage.curData.heros, and InitFSM registers the create, idle, change-type, MSDSelect and
 * MSDUnselect states, with create as the default. CreateAllTopHeroItems shows every hero in
 * TenentHeros in sorted order, and CreateBottomTeamItems builds items for idle heroes on the
 * bottom list. Select and UnSelect store the clicked hero and object in shared fields and flag the
 * idle state, and the select states then read those fields. The right-bottom button either sends
 * the bottom ids as the new defenders or offers to leave the mineral; each reply cleans the items
 * and closes the page.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UI;

public partial class MineralSelectDefendCtrl : SelectHeroCtrlBase
{

    #region membor var

    /// <summary>
    /// Filled into hint text 2501 in the constructor.
    /// </summary>
    public const int Max_Count = 35;

    /// <summary>
    /// True when the current unselect came from the top grid. Select resets it, UnSelect sets it,
    /// and MSDUnselect branches on it.
    /// </summary>
    public bool isTopDelete = false;
    /// <summary>
    /// Last clicked hero and its object, shared with MSDSelect and MSDUnselect, which cast
    /// curHeroData to MinermiraViosHero.
    /// </summary>
    public object curHeroData;
    public GameObject curGo;

    #endregion


    #region Ctrl

    public MineralSelectDefendCtrl(MineralSelectDefendPage page)
        : base(page)
    {
        uiRoot.ShowTypeBtn(openSelectType);

        // Seeds the bottom ids from the mineral's current defenders; a null heros list leaves the
        // list empty.
        bottomIDList.Clear();
        if (GumuPage.curData.heros != null)
        {
            foreach (HeroInfo item in GumuPage.curData.heros)
            {
                bottomIDList.Add(item.instPlayerHeros.HeroId);
            }
        }

        page.hintLabel.text = string.Format(LanguageTools.GetText(2501), Max_Count);

    }

    protected override void InitFSM()
    {
        //fsm
        SelectHeroCreateBase fc = new SelectHeroCreateBase(StateID.UI_SELECT_HERO_CREATE, this);
        fsm.AddState(fc);
        fsm.SetDefaultState(fc);
        fsm.AddState(new SelectHeroIdleBase(StateID.UI_SELECT_HERO_IDLE, this));
        fsm.AddState(new SelectHeroChangeTypeBase(StateID.UI_SELECT_HERO_CHANGETYPE, this));
        fsm.AddState(new MSDSelect(StateID.UI_SELECT_HERO_SELECT, this));
        fsm.AddState(new MSDUnselect(StateID.UI_SELECT_HERO_UNSELECT, this));
    }

    public override List<int> GetHeroIDList(int PHeroType)
    {
        // Ignores the hero type and returns the live bottom list, so a caller that changes it
        // changes the selection.
        return bottomIDList;
    }

    #endregion

    #region Top

    public override void CreateAllTopHeroItems()
    {
        List<MinermiraViosHero> listdata = new List<MinermiraViosHero>();
        foreach (KeyValuePair<int, MinermiraViosHero> item in StaticData.MineralData.TenentHeros)
        {
            listdata.Add(item.Value);
        }

        listdata.Sort(CompMinermiraViod);

        foreach (MinermiraViosHero item in listdata)
        {
            GameObject itemObj = MonoBehaviour.Instantiate(uiRoot.selectHeroItem) as GameObject;
            MSDItem itemScript = itemObj.GetComponent<MSDItem>();
            if (itemScript != null)
            {
                // Four cases pick the Init flags: selected and already on the bottom list,
                // selected but not on it, listed in UIEmploy.lisEmployHeroID, or none of these.
                // The selected checks take priority over the employ check.
                if (item.selected && bottomIDList.Contains(item.heroId))
                {
                    itemScript.Init(this, item, true, false, true, false);
                }
                else if (item.selected && !bottomIDList.Contains(item.heroId))
                {
                    itemScript.Init(this, item, true, false, false, false);
                }
                else if (UIEmploy.lisEmployHeroID.Contains(item.heroId))
                {
                    itemScript.Init(this, item, true, false, false, true);
                }
                else
                {
                    itemScript.Init(this, item, false, false, false, false);
                }
            }
            uiRoot.topHeroGrid.AddChild(itemObj);
            this.topHeroGoList.Add(itemObj);

            // Named by hero id so unselect code can match it with int.Parse.
            itemObj.name = item.heroId.ToString();

            UIHero curHero = UIHero.GetHeroById(item.heroId);
            if (curHero != null)
            {
                // Heroes with no UIHero entry get no ShowGameObject call for the open type.
                ShowGameObject(openSelectType, curHero.Position, itemObj);
            }
        }
    }

    /// <summary>
    /// Orders by the key heroType*1000 + heroQuality*100 + heroLv, highest first, then by heroId
    /// ascending. For example, type 2, quality 3, level 15 gives 2315, and type 2, quality 4, level
    /// 1 gives 2401, so the second hero comes first. Quality only ranks ahead of level while heroLv
    /// stays below 100 and heroQuality below 10.
    /// </summary>
    private int CompMinermiraViod(MinermiraViosHero x, MinermiraViosHero y)
    {
        int xKey = x.heroType * 1000 + x.heroQuality * 100 + x.heroLv;
        int yKey = y.heroType * 1000 + y.heroQuality * 100 + y.heroLv;
        if (xKey != yKey)
        {
            return yKey.CompareTo(xKey);
        }
        return x.heroId.CompareTo(y.heroId);
    }



    #endregion

    #region Bottom

    public override void CreateBottomTeamItems()
    {
        foreach (int heroId in bottomIDList)
        {
            UIHero curHero = UIHero.GetHeroById(heroId);
            // Only ids with an idle UIHero get an item, so bottomHeroGoList can end up shorter
            // than bottomIDList.
            if (curHero == null || curHero.idle != true) continue;

            GameObject itemObj = MonoBehaviour.Instantiate(uiRoot.selectHeroItem) as GameObject;
            MSDItem itemScript = itemObj.GetComponent<MSDItem>();
            // Indexing throws KeyNotFoundException if the hero id is missing from TenentHeros.
            MinermiraViosHero heroData = StaticData.MineralData.TenentHeros[curHero.id];

            if (itemScript != null)
            {
                itemObj.transform.parent = uiRoot.bottomHeroGrid;
                itemObj.transform.localScale = Vector3.one;
                itemScript.Init(this, heroData, true, true, true, false);

                bottomHeroGoList.Add(itemObj);
                itemObj.name = curHero.id.ToString();
                itemObj.SetActive(true);
            }
        }

        //sort
        bottomHeroGoList.Sort(CompItem);

        //re locate
        int len = bottomHeroGoList.Count;
        for (int i = 0; i < len; i++)
        {
            bottomHeroGoList[i].transform.localPosition = GetTeamPosition(i);
        }
    }

    #endregion

    #region Service

    public override void _RightBottomBtn()
    {
        // With no defenders chosen, the button asks whether to leave the mineral instead of
        // sending an empty change.
        if (bottomIDList.Count <= 0)
        {
            BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(2509), LeaveMineral);
        }
        else
        {
            CSChangeDefendHero request = new CSChangeDefendHero();
            request.PMId = GumuPage.curMineralInfo.MineralId;
            UnityEngine.Debug.Log("PMId: " + GumuPage.curMineralInfo.MineralId);
			request.mnum = GumuPage.curData.MineralConsume;
            foreach (int heroId in bottomIDList)
            {
                request.heroIds.Add(heroId);
            }

            // Sends every bottom id together with the mineral id and MineralConsume; ChangeDefends
            // handles the reply.
            NetManager.Instance.SendHttp((int)CSID.CHANGEDEFENDHERO, request, ChangeDefends);

        }
    }

    void LeaveMineral(bool isOk)
    {
        if (isOk)
        {
            CSLeaveMineral request = new CSLeaveMineral();
            request.PMId = GumuPage.curMineralInfo.MineralId;
            NetManager.Instance.SendHttp((int)CSID.LEAVEMINERAL, request, LeaveMineralDone);
        }
        else
        {
            // Cancelling only clears the message boxes, and the page stays open.
            BoxManager.CleanAllBox();
        }
    }

    void LeaveMineralDone(Packet packet, bool isOk)
    {
        if (isOk)
        {
            StaticData.MineralData.RemoveMineral(GumuPage.curMineralInfo.MineralId);
        }
        // Runs on failure too, so the page closes after every leave reply.
        CleanAllItems();
        uiRoot.Close();
    }

    void ChangeDefends(Packet packet, bool isOk)
    {
        if (isOk)
        {
            // On success the local defender list is rebuilt from bottomIDList; a hero without a
            // UIHero keeps the default quality, level and grade.
            if (GumuPage.curData.heros == null)
            {
                GumuPage.curData.heros = new List<HeroInfo>();
            }
            GumuPage.curData.heros.Clear();
            foreach (int heroId in bottomIDList)
            {
                HeroInfo heroInfo = new HeroInfo();
                heroInfo.instPlayerHeros = new InstPlayerHero();
                UIHero uihero = UIHero.GetHeroById(heroId);
                heroInfo.instPlayerHeros.HeroId = heroId;
                if (uihero != null)
                {
                    heroInfo.instPlayerHeros.HQId = uihero.quality;
                    heroInfo.instPlayerHeros.LevelId = uihero.level;
                    heroInfo.instPlayerHeros.StartId = uihero.grade;
                }
                GumuPage.curData.heros.Add(heroInfo);
            }
            StaticData.MineralData.RefreshDefendHeros();
        }
        CleanAllItems();
        uiRoot.Close();
    }

    #endregion

    #region select

    public override void Select(object data, object go)
    {
        isTopDelete = false;
        curHeroData = data;
        curGo = (GameObject)go;

        // Only flags the start of a selection while the FSM is idle. In any other state the data
        // is stored, but no transition is requested.
        if (fsm.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
        {
            ((SelectHeroIdleBase)fsm.GetCurrentState()).BeginSelect = true;
        }
    }

    public override void UnSelect(object istop, object data, object go)
    {
        // istop must be a boxed bool, or the cast throws.
        isTopDelete = (bool)istop;
        curHeroData = data;
        curGo = (GameObject)go;

        if (fsm.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
        {
            ((SelectHeroIdleBase)fsm.GetCurrentState()).BeginUnSelect = true;
        }
    }

    #endregion

}
