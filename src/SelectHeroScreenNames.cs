/*
 * Adds alias properties and extra inspector fields to the partial hero-picker classes, so screens
 * and states written against different member names reach the same underlying fields. Several
 * names share one field, so a write through any of them is seen under all the others. Properties
 * marked new hide an inherited member of the same name, so which one runs depends on the static
 * type of the reference. Casts written with as yield null for other controller types, while direct
 * casts throw.
 */
using System.Collections.Generic;
using UnityEngine;

// The names the expedition screen's states and items use for its controller's click data.
public partial class SelectHeroExpeditionCtrl
{
    public List<int> canBattleHeroIdList = new List<int>();
    /// <summary>
    /// Reads limitNum from the page, the same value curCellIndexOfSections returns; the direct cast
    /// throws when Hero_Page is not a SelectHeroExpditionPage.
    /// </summary>
    public int SelectExpeditionId { get { return ((SelectHeroExpditionPage)Hero_Page).limitNum; } }

    /// <summary>
    /// Hides the inherited teamList, so only code holding a SelectHeroExpeditionCtrl reference
    /// reaches mSelectedHeroIDs through it; setting it swaps in the given list rather than copying
    /// it.
    /// </summary>
    public new List<int> teamList { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
    /// <summary>
    /// Typed as object, so callers cast it back to whatever selectedItem holds.
    /// </summary>
    public object m_NewHero { get { return selectedItem; } }
    public bool isEmoloy { get { return isEmployCanSelect; } }
    public bool isDraged { get { return isBottom; } }
    public GameObject m_InitPos { get { return pressedObject; } }
}

// The mine-attack states' names for the controller's click data; cur_is_select holds the hire
// flag and cur_is_employ the team-bar flag.
public partial class MineralSelectAttackCtrl
{
    /// <summary>
    /// All four are get-only, so states can read the click data through these names but not change
    /// it.
    /// </summary>
    public object newHeroData { get { return cur_item_info; } }
    public bool isEmployHero { get { return cur_is_select; } }
    public bool isTopUnselect { get { return cur_is_employ; } }
    public GameObject TeamBarActive { get { return cur_item_obj; } }
}

public partial class MineralSelectDefendCtrl
{
    public object curvalue { get { return curHeroData; } }
    public GameObject m_FirstHeroPos { get { return curGo; } }
}

public partial class SelectHeroNormalCtrl
{
    /// <summary>
    /// Hides the base member with the concrete page type; the direct cast throws when the page is
    /// of another type.
    /// </summary>
    public new SelectHeroNormalPage mSelectHeroPage { get { return (SelectHeroNormalPage)mSelectHeroPageBase; } }
    public int m_PanelIndex { get { return copyGameType; } }
    public int m_FrameType { get { return copyBaseType; } }
}

public partial class SelectHeroNormalPage
{
    public SimpleGrid m_SelectHero_Employ_Grid;
    public GameObject m_SelectHero_Employ;
    public GameObject m_SurePanel;
}

// The names the screens' items use for the base item's controller, hero, hire and state: an
// item that sets m_parent, ctrlBase or f_SelectCtl sets the controller the base click reads.
public partial class SelectheroItemBase
{
    public UILabel m_Num;
    public UILabel m_NameLabel;
    public UILabel m_Level;
    public UILabel labHeroLevel2;
    public GameObject m_ItemMask;
    public GameObject pHeroSelectted;

    /// <summary>
    /// All three write the one controller field, so whichever was set last is the controller every
    /// name returns.
    /// </summary>
    protected UI.SelectHeroCtrlBase m_parent { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
    protected UI.SelectHeroCtrlBase ctrlBase { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
    protected UI.SelectHeroCtrlBase f_SelectCtl { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
    /// <summary>
    /// Five names for mHero; setting any of them changes the hero that all the others report.
    /// </summary>
    public UI.UIHero uihero { get { return mHero; } set { mHero = value; } }
    public UI.UIHero curHero { get { return mHero; } set { mHero = value; } }
    public UI.UIHero m_HeroInfo { get { return mHero; } set { mHero = value; } }
    public UI.UIHero heroBase { get { return mHero; } set { mHero = value; } }
    public UI.UIHero m_HeroData { get { return mHero; } set { mHero = value; } }
    /// <summary>
    /// isEmpty is another name for m_bIsEmploy, like the three after it, so it is true exactly when
    /// that flag is set.
    /// </summary>
    public bool isEmpty { get { return m_bIsEmploy; } set { m_bIsEmploy = value; } }
    public bool isEmploy { get { return m_bIsEmploy; } set { m_bIsEmploy = value; } }
    public bool bEmployHero { get { return m_bIsEmploy; } set { m_bIsEmploy = value; } }
    public bool m_bIs_employ { get { return m_bIsEmploy; } set { m_bIsEmploy = value; } }
    /// <summary>
    /// Both map to mItemType, the value PVPSDItem.OnClickMain switches on.
    /// </summary>
    public SelectHeroItemBaseType m_TopType { get { return mItemType; } set { mItemType = value; } }
    public SelectHeroItemBaseType currentState { get { return mItemType; } set { mItemType = value; } }
    public UI.UIEmploy m_EmployedInfo { get { return mEmployData; } set { mEmployData = value; } }
    public UI.UIEmploy heroEmploy { get { return mEmployData; } set { mEmployData = value; } }
    public UI.UIEmploy uiemploy { get { return mEmployData; } set { mEmployData = value; } }
}

// The names the screens' states use for the controller and for the base's team and tween lists.
public partial class SelectHeroSelectBase
{
    /// <summary>
    /// Get-only views of ctrl, so the states cannot swap the controller through them.
    /// </summary>
    protected UI.SelectHeroCtrlBase m_parent { get { return ctrl; } }
    protected UI.SelectHeroCtrlBase ctl { get { return ctrl; } }
    protected UI.SelectHeroCtrlBase mControl { get { return ctrl; } }
    /// <summary>
    /// as gives null when the controller is not a MineralSelectAttackCtrl, as on the other screens.
    /// </summary>
    protected MineralSelectAttackCtrl ownerState { get { return ctrl as MineralSelectAttackCtrl; } }
    /// <summary>
    /// Four names for itemList and four for until; their setters replace the base list itself.
    /// </summary>
    protected List<GameObject> mTeamHeroItemObjs { get { return itemList; } set { itemList = value; } }
    protected List<GameObject> m_TopObjList { get { return itemList; } set { itemList = value; } }
    protected List<GameObject> teamList { get { return itemList; } set { itemList = value; } }
    protected List<GameObject> Temp_obj { get { return itemList; } set { itemList = value; } }
    protected List<int> mTeamHeroIDList { get { return until; } set { until = value; } }
    protected List<int> m_InitHeroIDInTeam { get { return until; } set { until = value; } }
    protected List<int> teamIdList { get { return until; } set { until = value; } }
    protected List<int> iList { get { return until; } set { until = value; } }
    /// <summary>
    /// Get-only, so callers add to leftMoveObjs, leftMoveStart and leftMoveTarget in step, one
    /// entry per moving object, as PVPSDSelect does. moveTargets returns the object list too, not
    /// positions.
    /// </summary>
    protected List<GameObject> listObjects { get { return leftMoveObjs; } }
    protected List<GameObject> m_goGoingToMove { get { return leftMoveObjs; } }
    protected List<GameObject> moveObjs { get { return leftMoveObjs; } }
    protected List<GameObject> moveTargets { get { return leftMoveObjs; } }
    protected List<Vector3> listOldPos { get { return leftMoveStart; } }
    protected List<Vector3> m_orgPosition { get { return leftMoveStart; } }
    protected List<Vector3> sourcePosition { get { return leftMoveStart; } }
    protected List<Vector3> moveStarts { get { return leftMoveStart; } }
    protected List<Vector3> listNewPos { get { return leftMoveTarget; } }
    protected List<Vector3> m_destPosition { get { return leftMoveTarget; } }
    protected List<Vector3> targetPosition { get { return leftMoveTarget; } }
    protected List<Vector3> moveEnds { get { return leftMoveTarget; } }
    /// <summary>
    /// Four names for leftMoveCount, which counts the entries added to the three move lists.
    /// </summary>
    protected int count { get { return leftMoveCount; } set { leftMoveCount = value; } }
    protected int m_GoingToMoveNum { get { return leftMoveCount; } set { leftMoveCount = value; } }
    protected int moveObjCount { get { return leftMoveCount; } set { leftMoveCount = value; } }
    protected int allShipCount { get { return leftMoveCount; } set { leftMoveCount = value; } }
}

public partial class SelectHeroUnselectBase
{
    protected UI.SelectHeroCtrlBase ctrlBase { get { return ctrl; } }
    protected UI.SelectHeroCtrlBase m_parent { get { return ctrl; } }
    protected UI.SelectHeroCtrlBase mControl { get { return ctrl; } }
    /// <summary>
    /// Null unless ctrl is a MineralSelectAttackCtrl.
    /// </summary>
    protected MineralSelectAttackCtrl ownerState { get { return ctrl as MineralSelectAttackCtrl; } }
    /// <summary>
    /// Both write targetObj, the card the unselect removes, which PVPSDUnselect sets in
    /// SetTargetObj.
    /// </summary>
    protected GameObject mTargetObj { get { return targetObj; } set { targetObj = value; } }
    protected GameObject m_MoveObj { get { return targetObj; } set { targetObj = value; } }
    /// <summary>
    /// mTeamHeroItemObjs, m_TopObjList and heroObjList all reach teamList, which PVPSDUnselect
    /// points at the controller's bar list.
    /// </summary>
    protected List<GameObject> mTeamHeroItemObjs { get { return teamList; } set { teamList = value; } }
    protected List<GameObject> m_TopObjList { get { return teamList; } set { teamList = value; } }
    protected List<int> mTeamHeroIDList { get { return until; } set { until = value; } }
    protected List<int> m_TopTeam { get { return until; } set { until = value; } }
    protected List<GameObject> heroObjList { get { return teamList; } set { teamList = value; } }
    protected List<int> datalist { get { return until; } set { until = value; } }
    protected List<int> teamIdList { get { return until; } set { until = value; } }
    /// <summary>
    /// Only the count alias is settable; the three move lists cannot be replaced, so callers add to
    /// them.
    /// </summary>
    protected List<GameObject> moveObjs { get { return leftMoveObjs; } }
    protected List<Vector3> sourcePosition { get { return leftMoveStart; } }
    protected List<Vector3> targetPositions { get { return leftMoveTarget; } }
    protected int moveObjCount { get { return leftMoveCount; } set { leftMoveCount = value; } }
}

// The idle flags under each screen's names: change type, select, unselect.
public partial class SelectHeroIdleBase
{
    /// <summary>
    /// Both cast Control with as and give null when it is not a hero-picker controller.
    /// </summary>
    protected UI.SelectHeroCtrlBase mBase { get { return Control as UI.SelectHeroCtrlBase; } }
    protected UI.SelectHeroCtrlBase m_parent { get { return Control as UI.SelectHeroCtrlBase; } }
    /// <summary>
    /// Each group shares one flag, so setting BeginSelect also sets select, m_select and m_AddFlag.
    /// </summary>
    public bool mShouldReset { get { return isChangeType; } set { isChangeType = value; } }
    public bool _Change_Type_ { get { return isChangeType; } set { isChangeType = value; } }
    public bool select { get { return isSelect; } set { isSelect = value; } }
    public bool m_select { get { return isSelect; } set { isSelect = value; } }
    public bool BeginSelect { get { return isSelect; } set { isSelect = value; } }
    public bool m_AddFlag { get { return isSelect; } set { isSelect = value; } }
    public bool unselect { get { return isUnSelect; } set { isUnSelect = value; } }
    public bool m_unSelect { get { return isUnSelect; } set { isUnSelect = value; } }
    public bool BeginUnSelect { get { return isUnSelect; } set { isUnSelect = value; } }
    public bool m_RemoveFlag { get { return isUnSelect; } set { isUnSelect = value; } }
}

public partial class SelectHeroChangeTypeBase
{
    protected UI.SelectHeroCtrlBase mSelectHeroCtrl { get { return _ctrl; } }
    protected UI.SelectHeroCtrlBase ControlScript { get { return _ctrl; } }
    protected UI.SelectHeroCtrlBase ctrlBase { get { return _ctrl; } }
    protected MineralSelectAttackCtrl ownerState { get { return _ctrl as MineralSelectAttackCtrl; } }
    /// <summary>
    /// Three names for isOver and three for _type; setting any one changes the others.
    /// </summary>
    protected bool mCouldUpdate { get { return isOver; } set { isOver = value; } }
    protected bool isShow { get { return isOver; } set { isOver = value; } }
    protected bool mbTopPageCanTouch { get { return isOver; } set { isOver = value; } }
    protected SelectHeroType mCurrentType { get { return _type; } set { _type = value; } }
    protected SelectHeroType tempType { get { return _type; } set { _type = value; } }
    protected SelectHeroType mPreSelectHeroType { get { return _type; } set { _type = value; } }
}

// The mine-defence unselect keeps the team ids as teamList and the team objects as
// readyMoveObjs, which are the base's id and object lists.
public partial class MSDUnselect
{
    /// <summary>
    /// Hides the base teamList, so inside MSDUnselect teamList means the id list until, while code
    /// in the base class keeps using its object list.
    /// </summary>
    protected new List<int> teamList { get { return until; } set { until = value; } }
    /// <summary>
    /// base.teamList skips the hiding member and reaches the object list.
    /// </summary>
    protected List<GameObject> readyMoveObjs { get { return base.teamList; } set { base.teamList = value; } }
}

public partial class SelectHeroExpditionPage
{
    public SimpleGrid mEmployGrid;
    public GameObject mSelHeroItemWithOutSkill;
    public GameObject helpTxt;
    public GameObject empolyAskBox;
    public GameObject m_givDetailsView;

    /// <summary>
    /// Read-only views: itemGrid is mHeroGrid and curCellIndexOfSections is limitNum.
    /// </summary>
    public SimpleGrid itemGrid { get { return mHeroGrid; } }
    public int curCellIndexOfSections { get { return limitNum; } }
}

public partial class MineralSelectAttackPage
{
    public SimpleGrid pTeamTable;
    public GameObject employItem;
    public TipButton HeroOrderBtn;
}

// A button that shows a hint text when pressed.
public class TipButton : MonoBehaviour
{
    public string tip;
}

public partial class SHNSelect
{
    /// <summary>
    /// Hides the base mControl with the normal-screen controller type; as yields null when ctrl is
    /// another controller.
    /// </summary>
    protected new SelectHeroNormalCtrl mControl { get { return ctrl as SelectHeroNormalCtrl; } }
}
