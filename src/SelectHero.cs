/*
 * Runs the expedition hero selection screen through a state machine. A create state clears and
 * rebuilds the top roster and the bottom team items, then hands over to an idle state. The idle
 * state waits for flags that Select, UnSelect or a type change set, and the select and unselect
 * states tween bottom items over 0.3 seconds before returning to idle. The controller drops team
 * heroes whose expedition hard value is not positive, sorts the roster and, on the confirm button,
 * checks team size and the employ hero before requesting a battle start. State is shared through
 * the controller's lists and fields and through StaticData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;

/// <summary>
/// 选择英雄页面遭遇战
/// </summary>
public partial class SelectHeroExpeditionCtrl : UI.SelectHeroCtrlBase
{
    public int oldYinCeng = 0; //旧的银层
    public int oldHeXin = 0; //旧的核心
    public int selectYin;
    /// <summary>
    /// Compared against hero level in _RightBottomBtn: roster items whose hero is below level 20
    /// are not counted as usable.
    /// </summary>
    public readonly int minJingYan = 20;//最低经验下限

    public CopyData ExpeditionHardData; //遭遇战难度数据

    //==== 选英雄页选择标记
    public bool isEmploySelected = false; //选择英雄是否带缘分
    /// <summary>
    /// These flags, together with selectedItem and pressedObject, are overwritten on every Select
    /// or UnSelect call from the pressed item's type and employ flag.
    /// </summary>
    public bool isBottom = false; //是否底部英雄
    public bool isEmployCanSelect = false; //缘分英雄是否可选
    //==== 存储按下的英雄信息
    public object selectedItem;
    public GameObject pressedObject;


    /// <summary>
    /// 构造函数
    /// </summary>
    public SelectHeroExpeditionCtrl(SelectHeroExpditionPage _page):base(_page)
    {
        // The base constructor has already run, so page is set here. The override below ignores
        // its count argument, and teamList becomes the same list object as StaticData.teamIdList,
        // so a change made through either one is seen by both.
        page.ShowTypeBtn(selectType);
        teamList = GetHeroIDList(21);
        InitCopyDataAndView();
    }

    /// <summary>
    /// 初始化状态机
    /// </summary>
    protected override void InitFSM()
    {
        // The create state is the default, so the page begins by building its items. The other
        // states are reached through the IDs that their base classes return from CheckTransitions.
        SHECreate _create = new SHECreate( StateID.UI_SELECT_HERO_CREATE , this );
        fsm.AddState( _create );
        fsm.SetDefaultState( _create );

        fsm.AddState( new SHEIdle( StateID.UI_SELECT_HERO_IDLE , this ) );
        fsm.AddState( new SHEChangeType( StateID.UI_SELECT_HERO_CHANGETYPE , this ) );
        fsm.AddState(new SHESelect(StateID.UI_SELECT_HERO_SELECT, this));
        fsm.AddState(new SHEUnselect(StateID.UI_SELECT_HERO_UNSELECT, this));
    }

    /// <summary>
    /// 初始化数据和页面
    /// </summary>
    private void InitCopyDataAndView()
    {
        // The employ button is hidden whenever AppStoreCtrl reports its check flag.
        if (AppStoreCtrl.IsAppStoreCheck)
        {
            (page as SelectHeroExpditionPage).HideEmployBtn();
        }
    }

    public override List<int> GetHeroIDList(int _count)
    {
        // Walks backwards so that removing an entry does not shift the next index still to be
        // checked. For example, [3,7,9] with chs[7].hard == 0 becomes [3,9]. Ids missing from chs
        // are kept, and the static list is changed in place.
        for (int i = StaticData.teamIdList.Count - 1; i >= 0; i--)
        {
            int _heroId = StaticData.teamIdList[i];
            if (StaticData.expeditionData.chs.ContainsKey(_heroId) && 
                StaticData.expeditionData.chs[_heroId].hard <= 0)
            {
                StaticData.teamIdList.Remove(_heroId);
            }
        }
        return StaticData.teamIdList;
    }

    #region==== 清除工作
    public override void CleanAllItems()
    {
        SimpleGrid _grid = (page as SelectHeroExpditionPage).itemGrid;
        canBattleHeroIdList.Clear();

        //清除所有下部英雄
        for (int i = _grid.items.Count - 1; i >= 0; i --)
        {
            GameObject itemObj = _grid.items[i];
            _grid.items.Remove(itemObj);
            // Unity defers Destroy to the end of the frame, so the object still exists until then;
            // it is already out of the grid's list by this point.
            Object.Destroy(itemObj);
        }
        _grid.items.Clear();
        base.CleanAllItems();
    }
    #endregion
    #region==== 选择英雄生成工作
    public override void CreateAllTopHeroItems()
    {
        // Employ mode builds no roster items here; every other type lists all open expedition
        // heroes in CompExpedition order.
        if (selectType == SelectHeroType.SHT_Employ) {
        }
        else
        {
            List<UI.ExpeditionHeroInfo> expeditionHeros = new List<UI.ExpeditionHeroInfo>();
            foreach (UI.ExpeditionHeroInfo _expeditionHeroInfo in StaticData.expeditionData.chs.Values) {
                expeditionHeros.Add(_expeditionHeroInfo);
            }
            expeditionHeros.Sort(CompExpedition);
            foreach (UI.ExpeditionHeroInfo _expeditionHeroInfo in expeditionHeros) {
                UI.UIHero _hero = _expeditionHeroInfo.hero;
                if (_hero.isOpen)
                {
                    GameObject _new = Object.Instantiate(page.selectHeroTopitemPrefab1) as GameObject;

                    SHEItem _item = _new.GetComponent<SHEItem>();
                    if (_item != null)
                    {
                        // Heroes already on the team get true as the first Init flag; the item
                        // decides what that flag means.
                        if (teamList.Contains(_hero.hid))
                        {
                            _item.Init(this, _expeditionHeroInfo, true, false, false);
                        }
                        else
                        {
                            _item.Init(this, _expeditionHeroInfo, false, false, false);
                        }
                    }
                    page.selectHeroGrid.AddChild(_new);
                    itemList.Add(_new);
                    // The name carries the hero id. CompItem, CompList, GetMoveObjs and
                    // BattleBeginCallBack all parse it back with int.Parse.
                    _new.name = _hero.hid.ToString();
                    ShowGameObject(selectType, _hero.position, _new);
                }
            }
        }
    }

    /// <summary>
    /// Packs level, country and star into one key, puts the higher key first, and breaks ties by
    /// ascending expIndex. For example, level 30, country 2, star 5 gives 30205, which comes before
    /// level 29, country 9, star 9 at 29909. Level decides the order only while country*100 + star
    /// stays below 1000.
    /// </summary>
    private int CompExpedition(UI.ExpeditionHeroInfo p, UI.ExpeditionHeroInfo n) {
        int pCal = p.hero.level * 1000 + p.hero.country * 100 + p.hero.star;
        int nCal = n.hero.level * 1000 + n.hero.country * 100 + n.hero.star;
        if (pCal != nCal) {
            return nCal.CompareTo(pCal);
        }
        return p.expIndex.CompareTo(n.expIndex);
    }

    /// <summary>
    /// Linear search over chs.Values by hero id; returns null when no entry matches, which
    /// CreateBottomTeamItems checks.
    /// </summary>
    private UI.ExpeditionHeroInfo GetExpditionInfobyId(int _heroId)
    {
        foreach(UI.ExpeditionHeroInfo _expeditionHeroInfo in StaticData.expeditionData.chs.Values)
        {
            UI.UIHero _hero = _expeditionHeroInfo.hero;
            if(_hero.hid == _heroId)
            {
                return _expeditionHeroInfo;
            }
        }
        return null;
    }

    #endregion
    #region==== 底部英雄生成工作
    public override void CreateBottomTeamItems()
    {
        foreach (int _id in teamList)
        {
            UI.ExpeditionHeroInfo _expeditionHeroInfo = GetExpditionInfobyId(_id);
            UI.UIHero _hero = _expeditionHeroInfo != null ? _expeditionHeroInfo.hero : null;
            UI.UIHero _employHero = UI.UIEmploy.GetExpeditionEmployHero();
            // Skips team ids that have no expedition entry, whose hero is closed, or whose hard
            // value is not positive.
            if (_hero != null && _hero.isOpen && _expeditionHeroInfo.hard > 0)
            {
                GameObject _new = Object.Instantiate(page.selectHeroTopitemPrefab1) as GameObject;
                SHEItem _item = _new.GetComponent<SHEItem>();
                if (_item != null)
                {
                    // Assigning transform.parent keeps the world transform, so the local scale is
                    // reset to one after reparenting under the bottom grid.
                    _new.transform.parent = page.selectHeroBottomGrid;
                    _new.transform.localScale = Vector3.one;
                    _item.Init(this, _expeditionHeroInfo, false, true, false);
                    bottomItemList.Add( _new );
                    _new.name = _hero.hid.ToString();
                    _new.SetActive( true );
                }
            }
        }

        // Sorting by positionIndex makes slot i from GetTeamPosition match the hero's place in the
        // formation.
        bottomItemList.Sort(CompItem);

        int _bottomCount = bottomItemList.Count;
        //设置位置
        for(int i = 0; i < _bottomCount; ++i)
        {
            bottomItemList[i].transform.localPosition = GetTeamPosition(i);
        }
    }

    /// <summary>
    /// Orders by the positionIndex of the heroes whose ids are the object names. A non-numeric
    /// name, or an id with no hero, raises an exception that is logged and treated as equal.
    /// </summary>
    private int CompItem(GameObject _obj, GameObject _obj2)
    {
        try
        {
            int _positionId = UI.UIHero.GetHeroById(int.Parse(_obj.name)).positionIndex;
            int _positionNext = UI.UIHero.GetHeroById(int.Parse(_obj2.name)).positionIndex;
            return _positionId.CompareTo(_positionNext);
        }
        catch(System.Exception e)
        {
            Debug.Log("[ERROR] "+e);
            return 0;
        }
    }
    #endregion
    #region==== 检查工作

    /// <summary>
    /// 检查是否满足出征条件
    /// </summary>
    public override void _RightBottomBtn()
    {
        List<int> _teams = teamList;
        // The employ hero counts as one extra member when one is set.
        int _teamsCount = _teams.Count + (UI.SelectHeroPageBase.employHero == null ? 0 : 1);

        // Starts from every roster item and subtracts those below level 20 or marked not
        // selectable; items with no curHero stay counted.
        int _cocatenateCount = itemList.Count;

        foreach (GameObject _itemObj in itemList)
        {
            if (_itemObj.GetComponent<SelectheroItemBase>().curHero == null) continue;
            if (_itemObj.GetComponent<SelectheroItemBase>().curHero.level < minJingYan ||
                !_itemObj.GetComponent<SHEItem>().sImpleExpditionInfo.isCanSelect)
            {
                _cocatenateCount--;
            }
        }

        //英雄数为零
        if (_teamsCount == 0)
        {
            // An empty team only shows a popup and stops here.
            BoxManager.CreatePopupTextBox(LanguageTools.GetText(2021));
            return;
        }


        //远征 英雄数少于5需提醒
        if (_teamsCount > 0 && _teamsCount < 5
            && _cocatenateCount > _teams.Count)
        {
            // Asks for confirmation when the team has 1 to 4 members and there are more usable
            // roster items than team members. For example, 3 members with 6 usable items prompts,
            // while 3 with 3 goes straight on. The box passes its bool result to
            // FindOutEmployAndTipToPlayer.
            BoxManager.CreateMessageBoxWithCofirmAndCancelButton(
                LanguageTools.GetText(4284), LanguageTools.GetText(2010), LanguageTools.GetText(4001),
                true, FindOutEmployAndTipToPlayer);
        }
        else
        {
            FindOutEmployAndTipToPlayer(true);
        }
    }

    /// <summary>
    /// Puts the given hero into the first bottom item flagged as employ, then starts the battle
    /// without further checks.
    /// </summary>
    public void EmployBattleBegin(UI.UIHero hero)
    {
        for (int i = 0; i < bottomItemList.Count; ++i)
        {
            SelectheroItemBase _item = bottomItemList[i].GetComponent<SelectheroItemBase>();

            if (_item != null && _item.isEmploy)
            {
                _item.curHero = hero;
                break;
            }
        }

        ComfirmToBattle(true);
    }

    /// <summary>
    /// 始于缘分检查，提示玩家二次确认
    /// </summary>
    private void FindOutEmployAndTipToPlayer(bool _select)
    {
        //判断缘分要求
        BoxManager.CleanAllBox();
        // Cancelling only closes the boxes.
        if (!_select)
        {
            return;
        }

        // An employ hero marked isExpedition opens the ask box instead of starting the battle;
        // this method returns with the box open, and the battle is not requested here.
        if(UI.SelectHeroPageBase.employHero != null && UI.SelectHeroPageBase.employHero.isExpedition)
        {
            (page as SelectHeroExpditionPage).empolyAskBox.SetActive(true);
            (page as SelectHeroExpditionPage).empolyAskBox.GetComponent<UI.EmployAskBox>().Init(UI.SelectHeroPageBase.employHero);
            GameObject obj = (page as SelectHeroExpditionPage).empolyAskBox;
            UI.EmployAskBox box = obj.GetComponent<UI.EmployAskBox>();
            box.ctrl = page;
            return;
        }
        ComfirmToBattle(true);
    }

    /// <summary>
    /// Saves the employ hero's id, or -1 when there is none, then requests the battle for the
    /// current cell. The reply arrives in BattleBeginCallBack.
    /// </summary>
    private void ComfirmToBattle(bool _select) {
        BoxManager.CleanAllBox();
        if (_select)
        {
            if (UI.SelectHeroPageBase.employHero != null) {
                StaticData.SaveCamp(UI.SelectHeroPageBase.employHero.hid);
            }
            else {
                StaticData.SaveCamp(-1);
            }
            UI.ExpeditionInfo.BeginBattle((page as SelectHeroExpditionPage).curCellIndexOfSections, BattleBeginCallBack);
        }
    }

    /// <summary>
    /// 开始遭遇战
    /// </summary>
    private void BattleBeginCallBack(NetWork.Layer.Packet _packet, bool _success)
    {
        // On failure nothing changes, and the page stays in its current state.
        if (_success)
        {
            SCStartExpedition startguidance = (SCStartExpedition)_packet.csb;

            StaticData.expeditionData.randomSeed = startguidance.randomSeed;
            StaticData.expeditionData.seed = startguidance.seed;
            // Enemy heroes are looked up for the same cell that was sent in the start request.
            List<UI.ExpeditionEnemyHeroInfo> _heros = StaticData.expeditionData.GetEnemyHeros((page as SelectHeroExpditionPage).curCellIndexOfSections);
            StaticData.juqingData.SetYuanZhengData(_heros);

            List<int> ids = new List<int>();
            List<UI.ExpeditionHeroInfo> zhengHeros = new List<UI.ExpeditionHeroInfo>();
            //重新排序，按照左侧—>右侧的顺序排布
            bottomItemList.Sort(CompItem);

            List<int> heroIds = new List<int>();
            bool find = false;
            // find becomes true if any bottom item is an employ item. Only then is the employ hero
            // info passed on to PrepairPlayerHeros.
            foreach (GameObject obj in bottomItemList) {
                if (obj.GetComponent<SelectheroItemBase>().isEmploy) {
                    find = true;
                }
                heroIds.Add(int.Parse(obj.name));
            }
            foreach(int hId in heroIds) {
                // Duplicate ids are skipped, so each hero is added once, in left-to-right order.
                // Every bottom item name must be a key of chs, or the indexer below throws.
                if (ids.Contains(hId)) continue;
                ids.Add(hId);
                zhengHeros.Add(StaticData.expeditionData.chs[hId]);
            }

            UI.ExpeditionHeroInfo eHero = UI.UIEmploy.GetEmployExpeditionHeroInfo();
            if (!find) {
                eHero = null;
            }
            StaticData.PrepairPlayerHeros(zhengHeros, eHero);
            StaticData.expeditionData.curWicket = (page as SelectHeroExpditionPage).curCellIndexOfSections;
            // The selection items are destroyed before control moves to the battle scene.
            CleanAllItems();
            ManagerController.Instance.UIToBattle();
        }
    }
    #endregion

    public override void Select(object type, object item, object obj, object isEmployObj) {
        // The casts require type to be a boxed int, isEmployObj a boxed bool and obj a GameObject;
        // any other boxed type throws InvalidCastException. Top_Unselect is handled like
        // Top_Select_No_Employ, and an unlisted type leaves both flags unchanged.
        switch ((SelectHeroItemBaseType)(int)type) {
            case SelectHeroItemBaseType.Bottom_Select_Employ:
                isBottom = true;
                isEmploySelected = true;
                break;
            case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                isBottom = true;
                isEmploySelected = false;
                break;
            case SelectHeroItemBaseType.Top_Select_Employ:
                isBottom = false;
                isEmploySelected = true;
                break;
            case SelectHeroItemBaseType.Top_Select_No_Employ:
            case SelectHeroItemBaseType.Top_Unselect:
                isBottom = false;
                isEmploySelected = false;
                break;
        }
        if ((bool)isEmployObj) {
            isEmployCanSelect = true;
        }
        else {
            isEmployCanSelect = false;
        }
        selectedItem = item;
        pressedObject = (GameObject)obj;
        // The select transition is requested only from idle; a press in any other state still
        // overwrites the fields above but triggers no transition.
        if (fsm.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE) {
            (fsm.GetCurrentState() as SHEIdle).isSelect = true;
        }
        Debug.Log("State: " + type + "; " + isEmployObj);
    }

    public override void UnSelect(object type, object item, object obj, object isEmployObj) {
        // Mirrors Select, except that it raises the idle state's isUnSelect flag.
        switch ((SelectHeroItemBaseType)(int)type) {
            case SelectHeroItemBaseType.Bottom_Select_Employ:
                isBottom = true;
                isEmploySelected = true;
                break;
            case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                isBottom = true;
                isEmploySelected = false;
                break;
            case SelectHeroItemBaseType.Top_Select_Employ:
                isBottom = false;
                isEmploySelected = true;
                break;
            case SelectHeroItemBaseType.Top_Select_No_Employ:
            case SelectHeroItemBaseType.Top_Unselect:
                isBottom = false;
                isEmploySelected = false;
                break;
        }
        if ((bool)isEmployObj) {
            isEmployCanSelect = true;
        }
        else {
            isEmployCanSelect = false;
        }
        selectedItem = item;
        pressedObject = (GameObject)obj;
        if (fsm.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE) {
            (fsm.GetCurrentState() as SHEIdle).isUnSelect = true;
        }
        Debug.Log("State: " + type + "; " + isEmployObj);
    }

}

/// <summary>
/// 选择英雄页切换英雄类型状态基类
/// </summary>
public partial class SelectHeroChangeTypeBase : FSMState
{

    protected UI.SelectHeroCtrlBase _ctrl;					//控制层
    protected SelectHeroType _type;				//类型
    protected bool isOver = false;							//是否完成
    /// <summary>
    /// The controller is kept typed as SelectHeroCtrlBase so states can reach its page, lists and
    /// selectType.
    /// </summary>
    public SelectHeroChangeTypeBase(StateID _sId, FSMControl _fc) : base(_sId, _fc) {
        _ctrl = _fc as UI.SelectHeroCtrlBase;
    }

    /// <summary>
    /// Enter runs Change synchronously, so isOver is already true at the first check and this state
    /// lasts a single transition.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if (isOver)
        {
            return StateID.UI_SELECT_HERO_IDLE;
        }
        return superState;
    }

    public override void Enter()
    {
        isOver = false;
        _type = _ctrl.selectType;
        Change();
    }

    /// <summary>
    /// Refreshes the type buttons for the type that was applied and scrolls the roster back to the
    /// top.
    /// </summary>
    public override void Exit()
    {
        _ctrl.page.ShowTypeBtn( _type );
        _ctrl.page.ResetGridViewToTop();
    }

    /// <summary>
    /// 切换英雄类型
    /// </summary>
    protected void Change()
    {
        _Change(_type);
        //刷新列表
        _ctrl.page.selectHeroGrid.RepositionActive();
        isOver = true;
    }

    /// <summary>
    /// Employ items are shown only in employ mode. Other items are shown for SHT_All, or when the
    /// type matches the hero's position; &amp;&amp; binds tighter than ||, so each type is paired
    /// with its own position. Items without the component are always hidden.
    /// </summary>
    private void _Change(SelectHeroType _changeType)
    {
        List<GameObject> topPanel = _ctrl.itemList;

        SelectheroItemBase _heroComponent = null;
        //是否有缘分卡
        foreach(GameObject obj in topPanel)
        {
            _heroComponent = obj.GetComponent<SelectheroItemBase>();
            if(_heroComponent != null)
            {
                if (_heroComponent.isEmploy)
                {
                    if (_changeType == SelectHeroType.SHT_Employ)
                    {
                        obj.SetActive(true);
                    }     
                    else
                    {
                        obj.SetActive(false);
                    }
                }
                else
                {
                    if (_changeType == SelectHeroType.SHT_All ||
                    _changeType == SelectHeroType.SHT_Qian && _heroComponent.curHero.position == PositionType.FRONT ||
                   _changeType == SelectHeroType.SHT_Zhong && _heroComponent.curHero.position == PositionType.MIDDLE ||
                   _changeType == SelectHeroType.SHT_Hou && _heroComponent.curHero.position == PositionType.REAR)
                    {
                        obj.SetActive(true);
                    }
                    else
                    {
                        obj.SetActive(false);
                    }
                }
            } else
            {
                obj.SetActive(false);
            }
            _heroComponent = null;
        }
    }

    /// <summary>
    /// Only clears isCanUse when the team rank is below needYinCeng; it never sets the flag to
    /// true, so the other entries keep their earlier value.
    /// </summary>
    protected virtual void EmployConditionLimit(List<UI.UIEmploy> _need)
    {
        int _currYinCengCount = StaticData.baseTeamInfo.Rank;
        foreach(UI.UIEmploy _employ in _need)
        {
            if(_currYinCengCount < _employ.needYinCeng)
            {
                _employ.isCanUse = false;
            }
        }
    }

    /// <summary>
    /// Usable entries come first, ordered by higher needYinCeng; two unusable entries compare
    /// equal. For example, usable 3, unusable 8 and usable 5 sort to 5, 3, 8.
    /// </summary>
    protected virtual int CompEmploy(UI.UIEmploy x, UI.UIEmploy y)
    {
        if (x.isCanUse && y.isCanUse)
        {
            if (x.needYinCeng > y.needYinCeng)
            {
                return -1;
            }
            else if (x.needYinCeng < y.needYinCeng)
            {
                return 1;
            } else
            {
                return 0;
            }
        } else if (!x.isCanUse && y.isCanUse)
        {
            return 1;
        } else if (x.isCanUse && !y.isCanUse)
        {
            return -1;
        }
        return 0;
    }
}

/// <summary>
/// 选择英雄页创建状态基类
/// </summary>
public partial class SelectHeroCreateBase : FSMState
{
    protected bool isOver = false;
    protected UI.SelectHeroCtrlBase ctrl;

    public SelectHeroCreateBase(StateID _sId, FSMControl _fc) : base(_sId, _fc) {
        ctrl = (_fc as UI.SelectHeroCtrlBase);
    }

    public override StateID CheckTransitions()
    {
        if(isOver)
        {
            return StateID.UI_SELECT_HERO_IDLE;
        }
        return superState;
    }

    public override void Enter()
    {
        isOver = false;
        // The rebuild runs as a coroutine on the page, so it spreads over several frames while
        // CheckTransitions keeps returning superState.
        ctrl.page.StartCoroutine(EnterArena());
    }

    public override void Exit()
    {
        ctrl.page.ResetGridViewToTop();
    }

    /// <summary>
    /// The first yield waits a frame, which lets the deferred Destroy calls from CleanAllItems
    /// finish before new items with the same names are created. The second yield waits one more
    /// frame before idle is allowed.
    /// </summary>
    IEnumerator EnterArena()
    {
        CleanAllObj();
        yield return 1;
        CreateAllTopHeroItems();
        CreateBottomTeamItems();
        yield return 1;
        isOver = true;
    }

    /// <summary>
    /// 清除所有物体
    /// </summary>
    protected virtual void CleanAllObj()
    {
        ctrl.CleanAllItems();
    }

    /// <summary>
    /// 创建上面的英雄头像列表
    /// </summary>
    protected virtual void CreateAllTopHeroItems()
    {
        ctrl.CreateAllTopHeroItems();
    }

    /// <summary>
    /// 创建底部的英雄头像列表
    /// </summary>
    protected virtual void CreateBottomTeamItems()
    {
        ctrl.CreateBottomTeamItems();
    }
}

/// <summary>
/// 选择英雄页闲置状态基类
/// </summary>
public partial class SelectHeroIdleBase : FSMState
{
    /// <summary>
    /// Set from outside, such as by the controller's Select and UnSelect, and cleared on Enter.
    /// When several are set, type change wins over select, and select wins over unselect.
    /// </summary>
    public bool isChangeType;
    public bool isSelect;
    public bool isUnSelect;
    public SelectHeroIdleBase(StateID _sId, FSMControl _fc) : base(_sId, _fc) {
    }
    public override void Enter()
    {
        isChangeType = false;
        isSelect = false;
        isUnSelect = false;
        (_fc as UI.SelectHeroCtrlBase).page.RefreashTeamScore();
        (_fc as UI.SelectHeroCtrlBase).RefreshYuanInfo();

    }

    public override StateID CheckTransitions()
    {
        if (isChangeType)
        {
            return StateID.UI_SELECT_HERO_CHANGETYPE;
        }
        if(isSelect)
        {
            return StateID.UI_SELECT_HERO_SELECT;
        }
        if(isUnSelect)
        {
            return StateID.UI_SELECT_HERO_UNSELECT;
        }
        return superState;
    }
}

public partial class SelectHeroSelectBase:FSMState
{
    /// <summary>
    /// Tween length in seconds. The curve overshoots to 1.2 at 70% of the way, so items pass their
    /// target and then settle back.
    /// </summary>
    protected const float speedTime = 0.3f;
    protected UI.SelectHeroCtrlBase ctrl;
    protected float deltaTime;
    protected AnimationCurve curve = new AnimationCurve( new Keyframe( 0 , 0 ), new Keyframe( 0.7f , 1.2f ), new Keyframe( 1 , 1 ) );
    protected List<GameObject> leftMoveObjs = new List<GameObject>();
    protected List<Vector3> leftMoveStart = new List<Vector3>();
    protected List<Vector3> leftMoveTarget = new List<Vector3>();
    protected int leftMoveCount = 0;
    protected List<GameObject> itemList;
    protected List<int> until;
    public SelectHeroSelectBase (StateID _sId, FSMControl _fc) : base (_sId, _fc) {
		ctrl = _fc as UI.SelectHeroCtrlBase;
	}
    /// <summary>
    /// Returns to idle on the first check after 0.3 seconds have passed, whatever the animation has
    /// reached.
    /// </summary>
    public override StateID CheckTransitions()
    {
        if(deltaTime > speedTime)
        {
            return StateID.UI_SELECT_HERO_IDLE;
        }
        return superState;
    }
    public override void Update(float _dTime)
    {
        deltaTime += _dTime;
        float perc = curve.Evaluate(deltaTime/speedTime);
        for (int i = 0; i < leftMoveCount; i ++ )
        {
            // Blends from start to target by the curve value. For example, start x 0 and target x
            // 100 at perc 1.2 give x 120.
            leftMoveObjs[i].transform.localPosition = ( 1 - perc )*leftMoveStart[i]+perc * leftMoveTarget[i];
        }		
    }
    /// <summary>
    /// The lists are reset, then the subclass hooks fill them. Both hooks are empty here, so the
    /// base class moves nothing.
    /// </summary>
    public override void Enter()
    {
        deltaTime = 0f;
        leftMoveObjs.Clear();
        leftMoveStart.Clear();
        leftMoveTarget.Clear();
        leftMoveCount = 0;

        CreateObject();
        GetMoveObjsAfterCreated();
    }

    // 退出时复位
    public override void Exit () {
        // Snaps every moved item onto its exact target, whatever point the tween reached.
        for ( int i = 0; i < leftMoveCount; i ++ )
        {
            leftMoveObjs[i].transform.localPosition = leftMoveTarget[i];
        }
    }

    /// <summary>
    /// Orders by hero positionIndex, and a missing hero compares as equal. Unlike CompItem, a
    /// non-numeric name throws here.
    /// </summary>
    protected virtual int CompList(GameObject _obj, GameObject _obj2)
    {
        UI.UIHero _hero = UI.UIHero.GetHeroById(int.Parse(_obj.name));
        UI.UIHero _hero2 = UI.UIHero.GetHeroById(int.Parse(_obj2.name));
        if(_hero != null && _hero2 != null)
        {
            return _hero.positionIndex.CompareTo(_hero2.positionIndex);
        }
        return 0;
    }
    /// <summary>
    /// 创建物体
    /// </summary>
    public virtual void CreateObject()
    { }

    public virtual void GetMoveObjsAfterCreated()
    { }
}

public partial class SelectHeroUnselectBase:FSMState
{
    protected const float speedTime = 0.3f;
    protected UI.SelectHeroCtrlBase ctrl;
    protected float deltaTime;
    protected AnimationCurve curve = new AnimationCurve( new Keyframe( 0 , 0 ), new Keyframe( 0.7f , 1.2f ), new Keyframe( 1 , 1 ) );
    protected List<GameObject> leftMoveObjs = new List<GameObject>();
    protected List<Vector3> leftMoveStart = new List<Vector3>();
    protected List<Vector3> leftMoveTarget = new List<Vector3>();
    protected GameObject targetObj;
    protected int leftMoveCount = 0;
    protected List<GameObject> teamList;
    protected List<int> until;
    protected int targetPosition;

    public SelectHeroUnselectBase (StateID _sId, FSMControl _fc) : base (_sId, _fc) {
        ctrl = _fc as UI.SelectHeroCtrlBase;
    }
    public override StateID CheckTransitions()
    {
        if(deltaTime > speedTime)
        {
            return StateID.UI_SELECT_HERO_IDLE;
        }
        return superState;
    }
    /// <summary>
    /// The subclass hooks must set targetObj and teamList before GetMoveObjs reads them. Positions
    /// are gathered before DestroyBottomItem runs.
    /// </summary>
    public override void Enter()
    {
        SetTargetObj();
        SetTeamList();
        deltaTime = 0f;
        leftMoveObjs.Clear();
        leftMoveStart.Clear();
        leftMoveTarget.Clear();
        leftMoveCount = 0;
        GetMoveObjs();
        DestroyBottomItem();
    }
    public override void Exit()
    {
        for ( int i = 0; i < leftMoveCount; i ++ )
        {
            leftMoveObjs[i].transform.localPosition = leftMoveTarget[i];
        }
    }
    public override void Update(float _dTime)
    {
        deltaTime += _dTime;
        float perc = curve.Evaluate(deltaTime/speedTime);
        for (int i = 0; i < leftMoveCount; i ++ )
        {
            leftMoveObjs[i].transform.localPosition = ( 1 - perc )*leftMoveStart[i]+perc * leftMoveTarget[i];
        }	
    }

    /// <summary>
    /// Must be called before Enter. GetMoveObjs compares this value with item names, so it holds a
    /// hero id.
    /// </summary>
    public void SetUnselectHeroID(int _heroID)
    {
        targetPosition = _heroID;
    }

    protected virtual void SetTargetObj()
    { }
    protected virtual void SetTeamList()
    { }

    /// <summary>
    /// Finds the item named after the target id and moves every item after it one slot left. For
    /// example, with [A,B,C,D] and target B, C goes to slot 1 and D to slot 2. A null list or a
    /// target that is not found moves nothing.
    /// </summary>
    protected virtual void GetMoveObjs()
    {
        if(teamList != null)
        {
            int _index = -1;
            for(int i = 0; i < teamList.Count; i ++)
            {
                if(int.Parse(teamList[i].name) == targetPosition)
                {
                    _index = i;
                    break;
                }
            }
            if(_index == -1)
            {
                return;
            }
            for(int i = _index + 1; i < teamList.Count; i ++)
            {
                leftMoveObjs.Add( teamList[i]);
                Vector3 _pos = teamList[i].transform.localPosition;
                leftMoveStart.Add(_pos);
                leftMoveTarget.Add(ctrl.GetTeamPosition(i - 1));
                leftMoveCount ++;
            }
        }
    }

    protected virtual void DestroyBottomItem()
    {}
}
