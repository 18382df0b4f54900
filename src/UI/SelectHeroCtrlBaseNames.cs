/*
 * Gives the hero-selection controller and page base classes many extra property names, each
 * reading or writing one existing member, so code written against any name shares the same state.
 * The controller side covers its page, state machine, selection type, three item lists and the
 * selected id list; the page side covers the hire chosen across pages, its controller, the two
 * grids and the item prefab. The list names hand back the field's own list, so adding to or
 * removing from it through one name is seen through all of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    // The names the hero-selection screens use for the base controller's page, machine, type
    // filter and lists; each is the one base member.
    public partial class SelectHeroCtrlBase
    {
        /// <summary>
        /// All ten names are get-only, so the page can only be replaced through mSelectHeroPageBase
        /// itself; m_TopScrollView and mpBottomPage return this page too.
        /// </summary>
        public SelectHeroPageBase page { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase mSelectHeroPage { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase curPage { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase uiRoot { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase m_Page { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase mBeforeSelectHeroCtrlBase { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase mpBottomPage { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase m_TopScrollView { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase Hero_Page { get { return mSelectHeroPageBase; } }
        public SelectHeroPageBase parent { get { return mSelectHeroPageBase; } }

        /// <summary>
        /// These three are protected, so only the controller and its subclasses reach the state
        /// machine through them.
        /// </summary>
        protected FSMSystem FSMController { get { return mFSM; } }
        protected FSMSystem m_SelectHeroFsm { get { return mFSM; } }
        protected FSMSystem _FSM_ { get { return mFSM; } }

        /// <summary>
        /// Each of the eight names has a setter that writes mSelectHeroType, so setting kType
        /// changes what selectType and openSelectType read next.
        /// </summary>
        public SelectHeroType selectType { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType selectHeroType { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType _curType { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType kType { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType openSelectType { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType m_GoShowTypeBtn { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType mBeforeType { get { return mSelectHeroType; } set { mSelectHeroType = value; } }
        public SelectHeroType _hero_type_ { get { return mSelectHeroType; } set { mSelectHeroType = value; } }

        /// <summary>
        /// Nine get-only names for mAllSelectheroItemList; none can replace the list, but items
        /// added or removed through any of them change the list all nine return.
        /// </summary>
        public List<GameObject> itemList { get { return mAllSelectheroItemList; } }
        public List<GameObject> mTopHeroItemObjs { get { return mAllSelectheroItemList; } }
        public List<GameObject> m_dictedTopHeros { get { return mAllSelectheroItemList; } }
        public List<GameObject> topHeroGoList { get { return mAllSelectheroItemList; } }
        public List<GameObject> m_List { get { return mAllSelectheroItemList; } }
        public List<GameObject> teamItems { get { return mAllSelectheroItemList; } }
        public List<GameObject> bottomHeroItemList { get { return mAllSelectheroItemList; } }
        public List<GameObject> mList { get { return mAllSelectheroItemList; } }
        public List<GameObject> _list_obj_ { get { return mAllSelectheroItemList; } }

        /// <summary>
        /// Get-only names for mBottomTeamHeroItemList; m_TopTeamList returns this bottom list as
        /// well.
        /// </summary>
        public List<GameObject> bottomItemList { get { return mBottomTeamHeroItemList; } }
        public List<GameObject> mTeamHeroItemObjs { get { return mBottomTeamHeroItemList; } }
        public List<GameObject> m_dictedBottomTeamHeros { get { return mBottomTeamHeroItemList; } }
        public List<GameObject> bottomHeroGoList { get { return mBottomTeamHeroItemList; } }
        public List<GameObject> m_BottomTeamList { get { return mBottomTeamHeroItemList; } }
        public List<GameObject> m_TopTeamList { get { return mBottomTeamHeroItemList; } }
        public List<GameObject> teamList { get { return mBottomTeamHeroItemList; } }

        /// <summary>
        /// Unlike the item lists these names can be assigned: setting teamIdList to a new list
        /// replaces mSelectedHeroIDs, while a caller that kept the earlier list from heroIDList
        /// still holds that earlier list.
        /// </summary>
        public List<int> heroIDList { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
        public List<int> kGetList { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
        public List<int> bottomIDList { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
        public List<int> m_HeroIDList { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
        public List<int> initHeroIDInTeam { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
        public List<int> teamIdList { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }
        public List<int> _list_hero_ { get { return mSelectedHeroIDs; } set { mSelectedHeroIDs = value; } }

        /// <summary>
        /// Get-only names for mForShowUnSelectItemList, a list separate from both the all-items
        /// list and the bottom list.
        /// </summary>
        public List<GameObject> mTopEmployItemObjs { get { return mForShowUnSelectItemList; } }
        public List<GameObject> m_dictedAllHeros { get { return mForShowUnSelectItemList; } }
        public List<GameObject> employItems { get { return mForShowUnSelectItemList; } }
        public List<GameObject> m_BottomObjList { get { return mForShowUnSelectItemList; } }
        public List<GameObject> mEmpolySpawn { get { return mForShowUnSelectItemList; } }
    }

    // The names the screens use for the page's grids, item prefab, controller and chosen hire.
    public partial class SelectHeroPageBase
    {
        /// <summary>
        /// These are static, so the chosen hire in mEmployHero is one value shared by every page
        /// instance and kept until set again.
        /// </summary>
        public static UIEmploy _curEmploy { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy employHero { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy m_EmploySelectedHero { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy itemEmploy { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy currentHeroEmploy { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy m_SelectedEmploy { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy sHeroData { get { return mEmployHero; } set { mEmployHero = value; } }
        public static UIEmploy heroUIObj { get { return mEmployHero; } set { mEmployHero = value; } }
        /// <summary>
        /// A plain static field, not an alias, separate from the hire and from any page instance.
        /// </summary>
        public static UIHero currentHeroBase;

        /// <summary>
        /// Settable names for mSelectHeroCtrl; assigning through any one changes what all five
        /// return.
        /// </summary>
        public SelectHeroCtrlBase m_Ctrl { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
        public SelectHeroCtrlBase ctl { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
        public SelectHeroCtrlBase selectCtrl { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
        public SelectHeroCtrlBase m_SelectHeroCtrl { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }
        public SelectHeroCtrlBase controller { get { return mSelectHeroCtrl; } set { mSelectHeroCtrl = value; } }

        /// <summary>
        /// Seven get-only names for the one grid mHeroGrid; topHeroGrid and _belowUI both return
        /// it.
        /// </summary>
        public SimpleGrid selectHeroGrid { get { return mHeroGrid; } }
        public SimpleGrid topHeroGrid { get { return mHeroGrid; } }
        public SimpleGrid GridViewHero { get { return mHeroGrid; } }
        public SimpleGrid m_ScrlGrid { get { return mHeroGrid; } }
        public SimpleGrid _belowUI { get { return mHeroGrid; } }
        public SimpleGrid m_Grid { get { return mHeroGrid; } }
        public SimpleGrid grid { get { return mHeroGrid; } }
        /// <summary>
        /// The bottom grid is held as a plain Transform, not a SimpleGrid, so these names give no
        /// grid members.
        /// </summary>
        public Transform selectHeroBottomGrid { get { return mBottomTeamGrid; } }
        public Transform bottomHeroGrid { get { return mBottomTeamGrid; } }
        public Transform GridViewHero2 { get { return mBottomTeamGrid; } }
        public Transform grdMean { get { return mBottomTeamGrid; } }
        public Transform mSelectedTransform { get { return mBottomTeamGrid; } }
        /// <summary>
        /// Seven get-only names for the hero item prefab mHeroItem.
        /// </summary>
        public GameObject selectHeroTopitemPrefab1 { get { return mHeroItem; } }
        public GameObject m_HeroItemPerfab { get { return mHeroItem; } }
        public GameObject selectHeroItem { get { return mHeroItem; } }
        public GameObject PrefabHeroItem { get { return mHeroItem; } }
        public GameObject m_ItemPre { get { return mHeroItem; } }
        public GameObject prefab { get { return mHeroItem; } }
        public GameObject _topHeroItemEntity { get { return mHeroItem; } }
        /// <summary>
        /// pHeroNode, listed apart from the other bottom-grid names, also returns mBottomTeamGrid.
        /// </summary>
        public Transform pHeroNode { get { return mBottomTeamGrid; } }
    }
}
