/*
 * Runs the normal hero-selection screen. A page reads its launch data and builds a controller. The
 * controller fills a list of selectable heroes and a bottom team row, and chooses which hero-ID
 * list to use from the copy class. Two state-machine states move a hero into or out of that team.
 * Item scripts call Select or UnSelect, which store the clicked unit, its object and some flags in
 * controller fields and raise a flag on the idle state. The select and unselect states read those
 * shared fields when they enter. Team objects are named after a hero ID or an employ instance ID,
 * and several methods parse those names back into integers. So the team object list, the object
 * names and heroIDList must stay in step. The bottom-right button can show a confirm box and then
 * an employ prompt before ComfirmToBattle starts a PVP, world boss or copy battle.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class SHNSelect : SelectHeroSelectBase
{
    /// <summary>
    /// Typed view of mControl. It is set again on each Enter, so this state always reads the
    /// controller's latest selection fields.
    /// </summary>
    private SelectHeroNormalCtrl mCtrl;
    /// <summary>
    /// Reset to -1 on Enter. It is set to the employ instance ID only when CreateObject builds an
    /// employ item.
    /// </summary>
    private int mSelectHeroID;
    /// <summary>
    /// Key used to find the new item's slot after sorting. It holds the employ instance ID for
    /// employ units and the hero ID otherwise, which matches the name CreateObject gives the
    /// object.
    /// </summary>
    private int mNewHeroID;

    public SHNSelect(StateID stateID, FSMControl Control) : base(stateID, Control)
    {
    }

    /// <summary>
    /// The team lists are taken from the controller by reference, so adding, sorting and clearing
    /// them here changes the controller's own lists. All fields are set before base.Enter() is
    /// called.
    /// </summary>
    public override void Enter()
    {
        mSelectHeroID = -1;
        mCtrl = (SelectHeroNormalCtrl)mControl;
        mTeamHeroItemObjs = mCtrl.mTeamHeroItemObjs;
        mTeamHeroIDList = mCtrl.heroIDList;
        SetNewHeroID();
        base.Enter();
    }

    /// <summary>
    /// _curEmploy is static and shared by every page. DestroyBottomItem, the heroIDList rebuilds,
    /// _RightBottomBtn and ComfirmToBattle all read it, so it is set here as the state is left.
    /// </summary>
    public override void Exit()
    {
        base.Exit();

        if (mCtrl.mIsSelectOfEmploy)
        {
            // set _curEmploy
            UI.SelectHeroPageBase._curEmploy = (UI.UIEmploy)mCtrl.mUnit;
        }
    }

    /// <summary>
    /// mUnit is a plain object, so it must be cast to the type that mIsSelectOfEmploy names; the
    /// wrong cast throws InvalidCastException.
    /// </summary>
    private void SetNewHeroID()
    {
        if (mCtrl.mIsSelectOfEmploy)
        {
            mNewHeroID = ((UI.UIEmploy)mCtrl.mUnit).instPlayerHeroId;
        }
        else
        {
            mNewHeroID = ((UI.UIHero)mCtrl.mUnit).heroId;
        }
    }

    /// <summary>
    /// Builds one bottom item for the clicked unit, adds it to the team, re-sorts the team and
    /// rebuilds heroIDList. It then queues a single move for the new item, from where the clicked
    /// top item sits to its sorted slot.
    /// </summary>
    public override void CreateObject()
    {
        GameObject newHeroObj = null;

        //Generate gaobj instance from Unit type
        newHeroObj =
            (UnityEngine.Object.Instantiate(mControl.mSelectHeroPage.mItemPrefab) as GameObject);
        SHNItem item = newHeroObj.GetComponent<SHNItem>();

        if (item != null)
        {
            // init Bottom Item
            if (mCtrl.mIsSelectOfEmploy)
            {
                // Both Init calls pass the same first four arguments apart from the unit type;
                // only the last flag differs between employ and hero units.
                item.Init(mCtrl, (UI.UIEmploy)mCtrl.mUnit, true, true, true);
            }
            else
            {
                item.Init(mCtrl, (UI.UIHero)mCtrl.mUnit, true, true, false);
            }
            //Set parents
            newHeroObj.transform.position = mCtrl.targetHeroTopObj.transform.position;
            newHeroObj.transform.parent = mControl.mSelectHeroPage.mSelectedTransform;
            // Reparenting can change the local scale, so it is reset to one.
            newHeroObj.transform.localScale = Vector3.one;

            //Set name
            if (mCtrl.mIsSelectOfEmploy)
            {
                newHeroObj.name = ((UI.UIEmploy)mCtrl.mUnit).instPlayerHeroId.ToString();
                mSelectHeroID = ((UI.UIEmploy)mCtrl.mUnit).instPlayerHeroId;
            }
            else
            {
                newHeroObj.name = ((UI.UIHero)mCtrl.mUnit).heroId.ToString();
            }
        }

        //Add to list.
        mTeamHeroItemObjs.Add(newHeroObj);
        // Sorting comes before the index search below, so teamIndex is a slot in the sorted order.
        mTeamHeroItemObjs.Sort(CompList);

        //Create Targets
        mTeamHeroIDList.Clear();
        // heroIDList is rebuilt from the sorted items. Items with isEmpty set are skipped, and
        // objects with no SelectheroItemBase component add nothing.
        foreach (GameObject heroItemObj in mTeamHeroItemObjs)
        {
            SelectheroItemBase item1 = heroItemObj.GetComponent<SelectheroItemBase>();
            if (item1 != null)
            {
                if (item1.isEmpty)
                {
                    continue;
                }
                mTeamHeroIDList.Add(item1.uihero.heroId);
            }
        }

        // This local position, taken after reparenting, is the start point of the move.
        Vector3 oldPos = newHeroObj.transform.localPosition;
        UnityEngine.Debug.Log("[DEBUG] kCurPosition:" + oldPos);

        // Stays 0 if no object name matches mNewHeroID, so the item would then move to the first
        // slot.
        int teamIndex = 0;

        if (mTeamHeroItemObjs != null)
        {
            for (int i = 0; i < mTeamHeroItemObjs.Count; i++)
            {
                // Object names are parsed as integers; a name that is not a number throws
                // FormatException.
                if (mNewHeroID == int.Parse(mTeamHeroItemObjs[i].name))
                {
                    teamIndex = i;
                    break;
                }
            }
        }

        Vector3 newPos = mCtrl.GetTeamPosition(teamIndex);

        //Add to list.
        listObjects.Add(newHeroObj);
        listOldPos.Add(oldPos);
        listNewPos.Add(newPos);
        count++;
    }

    /// <summary>
    /// Every team item after the new one's slot is pushed one slot along. For example, if the new
    /// item sits at index 1 of 4, items 2 and 3 are queued to move from their current local
    /// positions to GetTeamPosition(2) and GetTeamPosition(3).
    /// </summary>
    public override void GetMoveObjsAfterCreated()
    {
        if (mTeamHeroItemObjs != null)
        {
            int teamIndex = -1;
            for (int i = 0; i < mTeamHeroItemObjs.Count; i++)
            {
                if (int.Parse(mTeamHeroItemObjs[i].name) == mNewHeroID)
                {
                    teamIndex = i;

                    break;
                }
            }

            // If no object is named mNewHeroID, no other item is moved.
            if (teamIndex == -1)
                return;

            for (int i = teamIndex + 1; i < mTeamHeroItemObjs.Count; i++)
            {
                listObjects.Add(mTeamHeroItemObjs[i]);
                Vector3 moveObjInitialPos = mTeamHeroItemObjs[i].transform.localPosition;
                listOldPos.Add(moveObjInitialPos);

                //get pos here.
                listNewPos.Add(mCtrl.GetTeamPosition(i));

                count++;
            }
        }
    }
}

/// <summary>
/// State that takes a hero out of the team. The base class drives it through the SetTargetObj,
/// SetTeamList, GetMoveObjs and DestroyBottomItem overrides.
/// </summary>
public class SHNUnselect : SelectHeroUnselectBase
{
    private SelectHeroNormalCtrl mCtrl;
    private int mUnSelectHeroID;


    /// <summary>
    /// The controller is cast once here rather than on every Enter, because mControl does not
    /// change after construction.
    /// </summary>
    public SHNUnselect(StateID stateID, FSMControl Control) : base(stateID, Control)
    {
        mCtrl = (SelectHeroNormalCtrl)mControl;
    }

    /// <summary>
    /// The ID is read from mUnit before base.Enter(). _curEmploy is cleared only after base.Enter()
    /// returns, so anything base.Enter runs still sees the current employ.
    /// </summary>
    public override void Enter()
    {
        if (mCtrl.mIsSelectOfEmploy)
        {
            mUnSelectHeroID = ((UI.UIEmploy)mCtrl.mUnit).instPlayerHeroId;
        }
        else
        {
            mUnSelectHeroID = ((UI.UIHero)mCtrl.mUnit).heroId;
        }

        base.Enter();

        //unselect
        //delete the select employ
        if (mCtrl.mIsSelectOfEmploy)
        {
            UI.SelectHeroPageBase._curEmploy = null;
        }
    }

    /// <summary>
    /// The target is the clicked object itself, which may be a team item or a top item.
    /// </summary>
    protected override void SetTargetObj()
    {
        mTargetObj = mCtrl.targetHeroTopObj;
    }

    protected override void SetTeamList()
    {
        mTeamHeroItemObjs = mCtrl.mTeamHeroItemObjs;
        mTeamHeroIDList = mCtrl.heroIDList;
    }

    /// <summary>
    /// The unselected ID is handed to the base before it works out which objects move.
    /// </summary>
    protected override void GetMoveObjs()
    {
        SetUnselectHeroID(mUnSelectHeroID);

        base.GetMoveObjs();
    }

    /// <summary>
    /// When mIsBottom is true, the clicked bottom item is the target. The matching top item is told
    /// to unselect, then the target is removed, destroyed and heroIDList is rebuilt. When mIsBottom
    /// is false, a top item was clicked: the team object named after its ID is found and removed
    /// instead.
    /// </summary>
    protected override void DestroyBottomItem()
    {
        if (mCtrl.mIsBottom)
        {
            if (mCtrl.mIsSelectOfEmploy)
            {
                foreach (GameObject item in mCtrl.mTopEmployItemObjs)
                {
                    if (int.Parse(item.name) == mUnSelectHeroID)
                    {
                        SHNEmployItem item1 = item.GetComponent<SHNEmployItem>();
                        if (item1 != null)
                        {
                            // An employ top item is reset only if both its hero ID and its
                            // instance ID match the current employ.
                            if ((null
                                 != UI.SelectHeroPageBase._curEmploy)
                                && (item1.uiemploy.heroId
                                    == UI.SelectHeroPageBase._curEmploy.heroId)
                                && (item1.uiemploy.instPlayerHeroId
                                    == UI.SelectHeroPageBase._curEmploy
                                       .instPlayerHeroId))
                            {
                                item1.ForTopUnselect();
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (GameObject item in mCtrl.mTopHeroItemObjs)
                {
                    if (int.Parse(item.name) == mUnSelectHeroID)
                    {
                        SHNItem item1 = item.GetComponent<SHNItem>();
                        if (item1 != null)
                        {
                            item1.ForTopUnselect();
                        }
                    }
                }
            }

            // The object leaves the list before Destroy. Unity delays Destroy until the end of the
            // frame, and this way the list stops referring to it at once.
            mTeamHeroItemObjs.Remove(mTargetObj);
            UnityEngine.Object.Destroy(mTargetObj);

            //recreate the heroIDList
            mTeamHeroIDList.Clear();

            foreach (GameObject heroItemObj in mTeamHeroItemObjs)
            {
                int heroId = int.Parse(heroItemObj.name);
                // The current employ's object is named by its instance ID, so it is skipped and
                // that ID never enters heroIDList.
                if ((null != UI.SelectHeroPageBase._curEmploy)
                    && (heroId == UI.SelectHeroPageBase._curEmploy.instPlayerHeroId))
                {
                    continue;
                }
                mTeamHeroIDList.Add(heroId);
            }
        }
        else
        {
            // ids and uiobjs are the controller's own lists, so the clear and refill below change
            // its state directly.
            List<int> ids = mCtrl.heroIDList;
            List<GameObject> uiobjs = mCtrl.mTeamHeroItemObjs;

            // Stays null if no team object carries the unselected ID as its name.
            GameObject targetObj = null;
            foreach (GameObject item in uiobjs)
            {
                if (int.Parse(item.name) == mUnSelectHeroID)
                {
                    targetObj = item;
                    break;
                }
            }

            uiobjs.Remove(targetObj);
            UnityEngine.Object.Destroy(targetObj);

            //recreate the heroIDList
            ids.Clear();
            foreach (GameObject item in uiobjs)
            {
                int heroId = int.Parse(item.name);
                if ((null != UI.SelectHeroPageBase._curEmploy)
                    && (heroId == UI.SelectHeroPageBase._curEmploy.instPlayerHeroId))
                {
                    continue;
                }

                // Parses the same name again, giving the same value as heroId.
                ids.Add(int.Parse(item.name));
            }
        }
    }
}

public partial class SelectHeroNormalCtrl : UI.SelectHeroCtrlBase
{
    /// <summary> Copybase.DictClassEnum </summary>
    public int copyBaseType;
    /// <summary>
    /// Set from the gamemode argument, then replaced by the copy's event type when copy data is
    /// found. GetHeroIDList compares it with 47, 48 and 49, and CreateAllTopHeroItems compares it
    /// with 49.
    /// </summary>
    public int copyGameType;
    public int copyId;
    /// <summary>
    /// Stays null for PVP and world boss. Only the copy branch of ComfirmToBattle and
    /// BattleBeginDone read it.
    /// </summary>
    public CopyData curCopyData;

    //state
    public bool mIsBottom;
    /// <summary>
    /// Set together with mIsBottom by Select and UnSelect from the item type.
    /// </summary>
    public bool mIsSelected;
    /// <summary>
    /// Copied from the ismain argument. It decides whether mUnit is cast to UIEmploy or to UIHero.
    /// </summary>
    public bool mIsSelectOfEmploy;
    /// <summary>
    /// The clicked unit, stored untyped, either a UI.UIEmploy or a UI.UIHero.
    /// </summary>
    public object mUnit;
    /// <summary>
    /// Object of the clicked item. SHNSelect starts its new item here, and SHNUnselect uses it as
    /// the target.
    /// </summary>
    public GameObject targetHeroTopObj;

    /// <summary>
    /// heroIDList is filled before InitCopyDataAndView runs. So GetHeroIDList sees the gamemode
    /// passed in (for example -1 when the page has no CopyType), not the copy's event type.
    /// </summary>
    public SelectHeroNormalCtrl(
        SelectHeroNormalPage mSelectHeroPage, int intype, int indungeonId, int gamemode) : base(mSelectHeroPage)
    {
        mSelectHeroPage.ShowTypeBtn(_curType);

        copyBaseType = intype;
        copyId = indungeonId;
        copyGameType = gamemode;
        //according for type to generate list.
        heroIDList = GetHeroIDList(0);

        InitCopyDataAndView(intype, indungeonId);
    }

    /// <summary>
    /// The create state is both added and made the default, so the machine starts there. Idle, type
    /// change, select and unselect are added after it.
    /// </summary>
    protected override void InitFSM()
    {
        SHNCreate createState = new SHNCreate(StateID.UI_SELECT_HERO_CREATE, this);
        fsmControl.AddState(createState);
        fsmControl.SetDefaultState(createState);
        fsmControl.AddState(new SHNIdle(StateID.UI_SELECT_HERO_IDLE, this));
        fsmControl.AddState(new SHNChangeType(StateID.UI_SELECT_HERO_CHANGETYPE, this));

        fsmControl.AddState(new SHNSelect(StateID.UI_SELECT_HERO_SELECT, this));
        fsmControl.AddState(new SHNUnselect(StateID.UI_SELECT_HERO_UNSELECT, this));
    }

    /// <summary>
    /// Copy classes other than PVP and world boss need an entry in StaticData.copyDatas. Otherwise
    /// an error box is shown, the page closes, and the return skips the final check.
    /// </summary>
    private void InitCopyDataAndView(int intype, int indungeonId)
    {
        if (intype != (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.WorldBoss
            && intype != (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.PVP
            && StaticData.copyDatas.ContainsKey(indungeonId))
        {
            curCopyData = StaticData.copyDatas[indungeonId];
            copyGameType = StaticData.copyDatas[indungeonId].mMain.DictEventTypeId;
            ((SelectHeroNormalPage)mSelectHeroPage).ShowEmployBtn();
        }
        else if (intype == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.PVP)
        {
            ((SelectHeroNormalPage)mSelectHeroPage).HideEmployBtn();
        }
        else if (intype == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.WorldBoss)
        {
            ((SelectHeroNormalPage)mSelectHeroPage).HideEmployBtn();
        }
        else
        {
            BoxManager.CreateMsgBox("error!");
            mSelectHeroPage.Close();
            return;
        }

        // This check runs after any branch that does not return, so it hides the employ buttons
        // even for a copy that just showed them.
        if (AppStoreCtrl.mCanConvert)
        {
            ((SelectHeroNormalPage)mSelectHeroPage).HideEmployBtn();
        }
    }

    /// <summary>
    /// Returns the StaticData list itself, not a copy, so later edits to heroIDList change that
    /// static list. For example, a HeroCopy with copyGameType 48 returns ringbattleReport.
    /// Unmatched game types and classes get a new empty list.
    /// </summary>
    public override List<int> GetHeroIDList(int type)
    {
        switch ((Com.Cyvenex.H1.DictEnum.DictClassEnum)copyBaseType)
        {
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.EliteCopy:
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.NormalCopy:
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.TimeCopy:
                return StaticData.ownHeroIDList;
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.HeroCopy:
                if (copyGameType == 47)
                {
                    return StaticData.eliteGoblinReport;
                }
                if (copyGameType == 48)
                {
                    return StaticData.ringbattleReport;
                }
                if (copyGameType == 49)
                {
                    return StaticData.secretLabLeftHeroIDs;
                }
                return new List<int>();
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.PVP:
                return StaticData.rivalDefHeroIds;
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.LongCopy:
                return StaticData.LongDefenseFormation;
            case Com.Cyvenex.H1.DictEnum.DictClassEnum.WorldBoss:
                return StaticData.arenaReport;
            default:
                return new List<int>();
        }
    }

    /// <summary>
    /// The loop counts down, so removing items from grid.itemList does not shift the entries still
    /// to be visited.
    /// </summary>
    public override void CleanAllItems()
    {
        SimpleGrid grid = ((SelectHeroNormalPage)mSelectHeroPage).mGrid;
        mTopEmployItemObjs.Clear();

        for (int i = grid.itemList.Count - 1; i >= 0; i--)
        {
            GameObject obj = grid.itemList[i];
            grid.itemList.Remove(obj);
            UnityEngine.Object.Destroy(obj);
        }

        grid.itemList.Clear();
        base.CleanAllItems();
    }

    /// <summary>
    /// create the top hero items, and sort them
    /// </summary>
    public override void CreateAllTopHeroItems()
    {
        // The employ type creates no top hero items here.
        if (_curType == SelectHeroType.SHT_Employ)
        {
        }
        else
        {
            bool isJingYingCopy = false;
            // When copyBaseType is 12 and copyGameType is 49, discount heroes are left out of the
            // list.
            if (copyBaseType == 12 && copyGameType == 49)
            {
                isJingYingCopy = true;
            }

            List<UI.UIHero> list = new List<UI.UIHero>();

            foreach (UI.UIHero item in StaticData.ownHeroes)
            {
                if (item.isExist)
                {
                    if (isJingYingCopy && item.isDiscountHero)
                    {
                        //single man copy can not create discount hero
                        continue;
                    }
                    list.Add(item);
                }
            }

            // Sorting with CompHeros before instantiating makes creation order follow the sort
            // order.
            list.Sort(CompHeros);

            foreach (UI.UIHero item in list)
            {
                GameObject heroItemObj =
                        (UnityEngine.Object.Instantiate(mSelectHeroPage.mItemPrefab) as GameObject);
                SHNItem item1 = heroItemObj.GetComponent<SHNItem>();

                if (item1 != null)
                {
                    // Heroes already in heroIDList get true as the first Init flag; all others get
                    // false.
                    if (heroIDList.Contains(item.heroId))
                    {
                        item1.Init(this, item, true, false, false);
                    }
                    else
                    {
                        item1.Init(this, item, false, false, false);
                    }
                }

                mSelectHeroPage._belowUI.AddChild(heroItemObj);
                mTopHeroItemObjs.Add(heroItemObj);

                // The name is the hero ID, which is the key the unselect code parses back with
                // int.Parse.
                heroItemObj.name = item.heroId.ToString();

                ShowGameObject(_curType, item.pos, heroItemObj);
            }
        }
    }

    /// <summary>
    /// create the bottom team hero items.
    /// </summary>
    public override void CreateBottomTeamItems()
    {
        // One team item is made for each ID that resolves to an existing hero. IDs with no hero,
        // or whose hero has isExist false, are skipped. The items are then sorted by CompItem, and
        // item k is placed at GetTeamPosition(k).
        foreach (int item in heroIDList)
        {
            UI.UIHero heroInstance = UI.UIHero.GetHeroById(item);

            if (heroInstance != null)
            {
                if (true == heroInstance.isExist)
                {
                    GameObject heroItemObj =
                            (UnityEngine.Object.Instantiate(mSelectHeroPage.mItemPrefab) as GameObject);
                    SHNItem item1 = heroItemObj.GetComponent<SHNItem>();

                    if (item1 != null)
                    {
                        // Parent and scale are set before Init, and the object is renamed and
                        // activated only when it has an SHNItem.
                        heroItemObj.transform.parent = mSelectHeroPage.mSelectedTransform;
                        heroItemObj.transform.localScale = Vector3.one;
                        item1.Init(this, heroInstance, false, true, false);
                        mTeamHeroItemObjs.Add(heroItemObj);

                        heroItemObj.name = heroInstance.heroId.ToString();
                        heroItemObj.SetActive(true);
                    }
                }
            }
        }
        mTeamHeroItemObjs.Sort(CompItem);

        // The count is read once, as i, before placing begins.
        for (int i = mTeamHeroItemObjs.Count, index = 0; index < i; index++)
        {
            mTeamHeroItemObjs[index].transform.localPosition = GetTeamPosition(index);
        }
    }

    /// <summary>
    /// Counts the chosen heroes plus one if an employ is set. For example, 2 heroes with an employ
    /// give 3. With 1 to 4 in all, and more top items than chosen IDs, a confirm box is shown
    /// first. A total of 0 only shows a popup. Otherwise it goes straight on.
    /// </summary>
    public override void _RightBottomBtn()
    {
        List<int> curHeroIDList = this.heroIDList;

        int num = curHeroIDList.Count;
        int assitcount;

        if (UI.SelectHeroPageBase._curEmploy == null)
        {
            assitcount = 0;
        }
        else
        {
            assitcount = 1;
        }

        int allcount = num + assitcount;

        if (allcount == 0)
        {
            BoxManager.CreatePopupTextBox
                    (LanguageTools.GetText(2021)); //You must select at least one hero!
        }
        else
        {
            if (allcount > 0 && allcount < 5 && mTopHeroItemObjs.Count > curHeroIDList.Count)
            {
                // The confirm box calls FindOutEmployAndTipToPlayer with the player's choice, so
                // cancelling stops there.
                BoxManager.CreateMessageBoxWithCofirmAndCancelButton(LanguageTools.GetText(4284)
                        , LanguageTools.GetText(2010)
                        , LanguageTools.GetText(4001)
                        , true
                        , FindOutEmployAndTipToPlayer);
            }
            else
            {
                FindOutEmployAndTipToPlayer(true);
            }
        }
    }

    /// <summary>
    /// The hero goes into the first empty team slot only; if no slot is empty, nothing is assigned.
    /// The battle starts either way.
    /// </summary>
    public void EmployBattleBegin(UI.UIHero hero)
    {
        foreach (GameObject gobj in mTeamHeroItemObjs)
        {
            SelectheroItemBase item = gobj.GetComponent<SelectheroItemBase>();
            if (item != null)
            {
                if (item.isEmpty)
                {
                    item.uihero = hero;
                    break;
                }
            }
        }

        ComfirmToBattle(true);
    }

    //Check if employ is used.
    private void FindOutEmployAndTipToPlayer(bool comfirm)
    {
        // Boxes are cleared whether the player confirmed or cancelled. With an employ set, the
        // employ panel is shown and set up with it instead of starting the battle.
        BoxManager.CleanAllBox();
        if (!comfirm)
        {
            return;
        }

        if (UI.SelectHeroPageBase._curEmploy != null)
        {
            ((SelectHeroNormalPage)mSelectHeroPage)._employpanel.SetActive(true);
            ((SelectHeroNormalPage)mSelectHeroPage)._employpanel
                    .GetComponent<UI.EmployAskBox>()
                    .Init(UI.SelectHeroPageBase._curEmploy);
        }
        else
        {
            ComfirmToBattle(true);
        }
    }

    /// <summary>
    /// Saves the current camp, then sends one of three requests chosen by copyBaseType. Nothing
    /// happens when comfirm is false.
    /// </summary>
    private void ComfirmToBattle(bool comfirm)
    {
        BoxManager.CleanAllBox();
        if (comfirm)
        {
            //保存上次使用的阵容
            if (UI.SelectHeroPageBase._curEmploy != null)
            {
                // The employ instance ID is saved, or -1 when there is no employ.
                StaticData.SaveCamp(
                        UI.SelectHeroPageBase._curEmploy.instPlayerHeroId);
            }
            else
            {
                StaticData.SaveCamp(-1);
            }

            if (copyBaseType == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.PVP)
            {
                //如果是战神殿，直接开始战斗不经过副本开始战斗
                AttackRival();
            }
            else if (copyBaseType == (int)Com.Cyvenex.H1.DictEnum.DictClassEnum.WorldBoss)
            {
                AttackWorldBoss();
            }
            else
            {
                // The copy path sends request 10028 with the copy's ID, and BattleBeginDone
                // handles the reply. curCopyData must not be null here.
                Com.Cyvenex.H1.Communication.CSBeginBattle csData =
                        new Com.Cyvenex.H1.Communication.CSBeginBattle();
                csData.copyId = curCopyData.dictCopyId;
                NetManager.mNetwork
                        .SendHttp(10028
                                  , csData
                                  , BattleBeginDone
                                  , true);
            }
        }
    }

    /// <summary>
    /// Sends the current heroIDList; AttackWorldBossCallBack handles the reply.
    /// </summary>
    public void AttackWorldBoss()
    {
        UI.WorldBossData.GetWorldBossFightInfo(heroIDList, AttackWorldBossCallBack);
    }

    /// <summary>
    /// On failure nothing changes and the page stays open. On success the reply fills the world
    /// boss battle data, damage, drop money and drops, then the items are cleaned and the battle UI
    /// opens.
    /// </summary>
    private void AttackWorldBossCallBack(NetWork.Layer.Packet data, bool s)
    {
        if (s)
        {
            Com.Cyvenex.H1.Communication.SCBeginBattleWorldBoss scData =
                    (Com.Cyvenex.H1.Communication.SCBeginBattleWorldBoss)
                data.csb;

            StaticData.worldboss.GenerageWorldBossBattleData(scData);

            StaticData.PrepairPlayerHeros(heroIDList, null);

            StaticData.worldboss.empbtd = scData.damage;
            StaticData.worldboss.emmas = scData.dropMoney;
            StaticData.currentData.SetWorldBossData();
            Debug.Log("Damage:" + scData.damage);

            //显示collection
            StaticData.CopyCollection.SetData(scData.drops);

            // Items are cleaned before the switch to the battle UI, so no selection objects are
            // left behind.
            CleanAllItems();
            ManagerController.Instance.UIToBattle();
        }
    }

    /// <summary>
    /// Sends the chosen hero IDs, the rival's ID and rank, and the client version as "major.minor";
    /// AttackRivalCallback handles the reply.
    /// </summary>
    public void AttackRival()
    {
        Com.Cyvenex.H1.Communication.CSArenaAttack csData =
                new Com.Cyvenex.H1.Communication.CSArenaAttack();

        csData.heroIds.AddRange(heroIDList);
        csData.PId = StaticData.rivalData.PId;
        csData.rankNum = StaticData.rivalData.rankNum;
        csData.version =
                StaticData.clientMajorVersion + "." + StaticData.clientMinorVersion;

        NetManager.mNetwork
                .SendHttp(10112
                          , csData
                          , AttackRivalCallback
                          , true);
    }

    /// <summary>
    /// On success the seeds are stored, with randomSeed used for both the battle and the display.
    /// The rival's heroes are rebuilt as UIHero objects from the reply, and their list is passed to
    /// SetPvpData before the battle UI opens.
    /// </summary>
    public void AttackRivalCallback(NetWork.Layer.Packet data, bool s)
    {
        if (s)
        {
            Com.Cyvenex.H1.Communication.SCArenaAttack scData =
                    (Com.Cyvenex.H1.Communication.SCArenaAttack)
                data.csb;
            StaticData.currentArenaSeed = scData.seed;
            StaticData.currentBattleRandomSeed = scData.randomSeed;
            StaticData.currentDisplaySeed = scData.randomSeed;
            StaticData.currentBattleSeed = scData.seed;
            Com.Cyvenex.H1.Communication.PlayerFightingObj playerObj =
                    scData.playerArenReport;

            List<UI.UIHero> fifteenHeroes = new List<UI.UIHero>();

            List<Com.Cyvenex.H1.Communication.HeroInfo> heroInfos = playerObj.heroInfos;
            foreach (Com.Cyvenex.H1.Communication.HeroInfo heroInfo in heroInfos)
            {
                Com.Cyvenex.H1.DbModel.InstPlayerHero newinstPlayerHero =
                        Com.Cyvenex.H1.Communication.DbModel.ProtoToModel
                                .toInstPlayerHero(heroInfo.instPlayerHeros);
                List<Com.Cyvenex.H1.DbModel.InstHeroEquip> newinstHeroEquips =
                        Com.Cyvenex.H1.Communication.DbModel.ProtoToModel
                                .toInstHeroEquips(heroInfo.instHeroEquips);
                List<Com.Cyvenex.H1.DbModel.InstHeroSkill> newinstHeroSkills =
                        Com.Cyvenex.H1.Communication.DbModel.ProtoToModel
                                .toInstHeroSkills(heroInfo.instHeroSkills);

                UI.UIHero newUIHero =
                        new UI.UIHero(Com.Cyvenex.H1.Blo.DictHeroDataBlo.GetDictHeroByHeroId(newinstPlayerHero.dictHeroId));
                // Hero data is set before any equipment and skills are added. Attributes are
                // refreshed only after all of them are applied.
                newUIHero.SetHeroData(newinstPlayerHero);

                foreach (Com.Cyvenex.H1.DbModel.InstHeroEquip newinstHeroEquip in
                        newinstHeroEquips)
                {
                    newUIHero.SetEquip(newinstHeroEquip);
                }

                foreach (Com.Cyvenex.H1.DbModel.InstHeroSkill newinstHeroSkill in
                        newinstHeroSkills)
                {
                    newUIHero.SetSkill(newinstHeroSkill);
                }

                newUIHero.RefreshHeroAttribute();
                fifteenHeroes.Add(newUIHero);
            }

            StaticData.PrepairPlayerHeros(heroIDList, null);
            StaticData.currentData.SetPvpData(fifteenHeroes);

            CleanAllItems();
            ManagerController.Instance.UIToBattle();
        }
    }

    /// <summary>
    /// The employ panel is hidden whether or not the request succeeded. On failure only an error is
    /// logged.
    /// </summary>
    private void BattleBeginDone(NetWork.Layer.Packet data, bool s)
    {
        ((SelectHeroNormalPage)mSelectHeroPage)._employpanel.SetActive(false);

        if (s)
        {
            Com.Cyvenex.H1.Communication.SCBeginBattle scData =
                    (Com.Cyvenex.H1.Communication.SCBeginBattle)
                data.csb;
            List<Com.Cyvenex.H1.DbModel.DictCopyDrop> copydrop =
                    Com.Cyvenex.H1.Communication.DbModel.ProtoToModel
                            .toDictCopyDrops(scData.drops);

            // Subtracts dictEventTypeId / 6, rounded up. For example, 7 gives 2, 6 gives 1 and 12
            // gives 2.
            StaticData.currentPlayer.remainAction -=
                    Mathf.CeilToInt((float)curCopyData.dictEventTypeId / 6);
            StaticData.currentCopyId = curCopyData.dictCopyId;
            StaticData.currentData.inCopyId = curCopyData.dictCopyId;

            //battle random seed
            StaticData.currentBattleRandomSeed = scData.battleRandomSeed;
            StaticData.currentDisplaySeed = scData.displayRandomSeed;
            StaticData.currentBattleSeed = scData.seed;

            // Sorting first puts the parsed names in tids in team order. The employ hero instance
            // is passed separately to PrepairPlayerHeros.
            mTeamHeroItemObjs.Sort(CompItem);
            List<int> tids = new List<int>();
            bool hasEmploy = false;
            foreach (GameObject gobj in mTeamHeroItemObjs)
            {
                if (gobj.GetComponent<SelectheroItemBase>().isEmpty)
                {
                    hasEmploy = true;
                }
                tids.Add(int.Parse(gobj.name));
            }

            StaticData.PrepairPlayerHeros(tids, UI.UIEmploy.GetEmployHeroInst());
            StaticData.currentData.SetData(curCopyData);

            StaticData.CopyCollection.SetData(copydrop);

            CleanAllItems();
            ManagerController.Instance.UIToBattle();
        }
        else
        {
            Debug.LogError("Battle Begin Error! Can't Continue To Load Battle Scene!");
        }
    }

    /// <summary>
    /// Maps the item type to mIsBottom and mIsSelected. Top_Select_No_Employ and Top_Unselect both
    /// give false and false, and a type not listed leaves both as they were. ismain must be a boxed
    /// bool and obj a GameObject, or the casts throw.
    /// </summary>
    public override void Select(object type, object unit, object obj, object ismain)
    {
        switch ((SelectHeroItemBaseType)(int)type)
        {
            case SelectHeroItemBaseType.Bottom_Select_Employ:
                mIsBottom = true;
                mIsSelected = true;

                break;
            case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                mIsBottom = true;
                mIsSelected = false;

                break;
            case SelectHeroItemBaseType.Top_Select_Employ:
                mIsBottom = false;
                mIsSelected = true;

                break;
            case SelectHeroItemBaseType.Top_Select_No_Employ:
            case SelectHeroItemBaseType.Top_Unselect:
                mIsBottom = false;
                mIsSelected = false;

                break;
        }
        mIsSelectOfEmploy = (bool)ismain;
        mUnit = unit;
        targetHeroTopObj = (GameObject)obj;

        // The select flag is raised only while the idle state is current. In any other state the
        // fields still change, but no flag is raised.
        if (fsmControl.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
        {
            ((SHNIdle)fsmControl.GetCurrentState()).select = true;
        }
        Debug.Log("State: " + type + "; " + ismain);
    }

    /// <summary>
    /// Uses the same type mapping as Select, but raises the idle state's unselect flag instead.
    /// </summary>
    public override void UnSelect(object type, object unit, object obj, object ismain)
    {
        switch ((SelectHeroItemBaseType)(int)type)
        {
            case SelectHeroItemBaseType.Bottom_Select_Employ:
                mIsBottom = true;
                mIsSelected = true;

                break;
            case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                mIsBottom = true;
                mIsSelected = false;

                break;
            case SelectHeroItemBaseType.Top_Select_Employ:
                mIsBottom = false;
                mIsSelected = true;

                break;
            case SelectHeroItemBaseType.Top_Select_No_Employ:
            case SelectHeroItemBaseType.Top_Unselect:
                mIsBottom = false;
                mIsSelected = false;

                break;
        }
        mIsSelectOfEmploy = (bool)ismain;
        mUnit = unit;
        targetHeroTopObj = (GameObject)obj;

        if (fsmControl.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE)
        {
            ((SHNIdle)fsmControl.GetCurrentState()).unselect = true;
        }
        Debug.Log("State: " + type + "; " + ismain);
    }
}

public partial class SelectHeroNormalPage : UI.SelectHeroPageBase
{
    /// <summary>
    /// Prefab used for top items, bottom team items and the item SHNSelect creates.
    /// </summary>
    public GameObject mItemPrefab;
    /// <summary>
    /// Grid whose itemList CleanAllItems empties and destroys.
    /// </summary>
    public SimpleGrid mGrid;

    public GameObject _battlebtn_left;
    /// <summary>
    /// Shown with an EmployAskBox when an employ is set before battle, and hidden again in
    /// BattleBeginDone.
    /// </summary>
    public GameObject _employpanel;
    /// <summary>
    /// ShowEmployBtn shows only this button, while HideEmployBtn hides both this one and
    /// _employbtn2.
    /// </summary>
    public GameObject _employbtn;
    public GameObject _employbtn2;

    public SelectHeroNormalPage() : base()
    {
    }

    //打开页面的回调
    protected override void DoOpen()
    {
        // Class and CopyId are read with int.Parse, so each must hold an integer. CopyType is
        // optional and defaults to -1.
        int copyBaseType = int.Parse(_downloadData["Class"]);
        int copyId = int.Parse(_downloadData["CopyId"]);

        int copyGameType = -1;

        if (_downloadData.ContainsKey("CopyType"))
        {
            copyGameType = int.Parse(_downloadData["CopyType"]);
        }

        //初始化ctrl
        mSelectHeroCtrl = new SelectHeroNormalCtrl
                (this, copyBaseType, copyId, copyGameType);
        // _curEmploy is static and outlives page instances, so it is reset on every open, after
        // the controller is built and before base.DoOpen().
        UI.SelectHeroPageBase._curEmploy = null;

        base.DoOpen();
        UnityEngine.Debug.Log("Enter");
    }

    //关闭时清理
    protected override void DoClose()
    {
        // Items are cleaned only if a controller was created.
        if (mSelectHeroCtrl != null)
        {
            mSelectHeroCtrl.CleanAllItems();
        }

        base.DoClose();
    }

    /// <summary>
    /// This handler and the four below pass one fixed SelectHeroType to ChangeType.
    /// </summary>
    public void ShowAll()
    {
        mSelectHeroCtrl.ChangeType(SelectHeroType.SHT_All);
    }

    public void ShowQian()
    {
        mSelectHeroCtrl.ChangeType(SelectHeroType.SHT_Qian);
    }

    public void ShowZhong()
    {
        mSelectHeroCtrl.ChangeType(SelectHeroType.SHT_Zhong);
    }

    public void ShowHou()
    {
        mSelectHeroCtrl.ChangeType(SelectHeroType.SHT_Hou);
    }

    public void ShowEmploy()
    {
        mSelectHeroCtrl.ChangeType(SelectHeroType.SHT_Employ);
    }

    public void HideEmployBtn()
    {
        // Both employ buttons are hidden, while ShowEmployBtn shows only _employbtn.
        _employbtn2.SetActive(false);
        _employbtn.SetActive(false);
    }

    public void ShowEmployBtn()
    {
        _employbtn.SetActive(true);
    }

    /// <summary>
    /// Forwards to the controller, which must be a SelectHeroNormalCtrl for the cast to succeed.
    /// </summary>
    public void BattleSetEmployBegin(UI.UIHero hero)
    {
        ((SelectHeroNormalCtrl)mSelectHeroCtrl).EmployBattleBegin(hero);
    }

    /// <summary>
    /// Moves the panel above the lower list back to a fixed clip offset and local position, which
    /// brings its view back to the top.
    /// </summary>
    public override void ResetGridViewToTop()
    {
        UIPanel panel = _belowUI.GetComponentInParent<UIPanel>();
        panel.clipOffset = new Vector2(0, 96);
        panel.transform.localPosition = new Vector3(-300, 275, 0);
    }
}
