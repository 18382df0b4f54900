/*
 * Adds plain names to the hero picker classes and defines a few small card and tween types. Most
 * members alias one member of their class, so reads and writes through any name reach the same
 * state; the real fields here are the picker view's hire grid and widgets, the attack view's hire
 * lists and the defence card's data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// SelectHeroUI.fromStart holds one of these two values.
    /// </summary>
    public enum GuideState { None, SelectHeroPage }

    // The names the Page-based pickers (SetAttacksCtrl, SetDefendsCtrl, PvpSelectHero) use for the
    // picker's view and current tab.
    public partial class SelectHeroCtrl
    {
        public List<UIHero> startHeroGrid { get { return myHeroList; } }

        protected HeroUIType employState { get { return showType; } set { showType = value; } }
        protected HeroUIType heroShowType { get { return showType; } set { showType = value; } }
        protected HeroUIType curType { get { return showType; } set { showType = value; } }
        /// <summary>
        /// The as cast yields null when the view is not a SetAttacksUI, so pickers with other views
        /// get null here.
        /// </summary>
        protected SetAttacksUI curPage { get { return UI as SetAttacksUI; } }
        protected SelectHeroUI mScoreBox { get { return UI; } }
        /// <summary>
        /// Reaches through UI on every read, so UI must be set before this is used.
        /// </summary>
        protected SimpleGrid mGrid { get { return UI.mGrid; } }
        protected List<UIHero> m_dictedHero { get { return myHeroList; } }
    }

    // The picker view's plain-named grids, lists and hire widgets, as its controllers read them.
    public partial class SelectHeroUI
    {
        public SimpleGrid mGrid { get { return ࡔ; } }
        public SimpleGrid mEmployGrid;
        public GameObject employBox;
        /// <summary>
        /// NonSerialized, so Unity does not save the chosen hire with the scene or prefab; it is
        /// only set at run time.
        /// </summary>
        [System.NonSerialized] public EmployPerfab isPatricle;
        public GuideState fromStart;
        public List<GameObject> SpawnGameObject { get { return ࠈ; } }
        public List<GameObject> mSelectList { get { return ࠋ; } }
        public List<GameObject> mEmployList { get { return ࣁ; } }

        /// <summary>
        /// itemList goes through SpawnGameObject and so returns the same list.
        /// </summary>
        public List<GameObject> itemList { get { return SpawnGameObject; } }
    }

    // The mine-attack picker's view: the hire cards and the current hire.
    public partial class SetAttacksUI
    {
        public List<GameObject> m_EmployeItemPerfab = new List<GameObject>();
        public List<GameObject> m_CurEmployeItemPerfab = new List<GameObject>();
        public SimpleGrid m_CurrentItemEmployGrid;
        public SimpleGrid m_ListEmployPosGrid;
        public List<GameObject> m_EmployHeros = new List<GameObject>();
        public GameObject m_EmployeeSure;
        public GameObject m_ScrollView;
        /// <summary>
        /// Reads and writes the base view's isPatricle, so the attack view keeps no separate
        /// current hire.
        /// </summary>
        public EmployPerfab curEmployItem { get { return isPatricle; } set { isPatricle = value; } }
    }

    public partial class SetAttacksCtrl
    {
        public static int PTLevel { get { return m_leveLimit; } }
    }

    public partial class SelectHeroItem
    {
        public UIEmploy employeData;
        public bool ExsitInSelectList { get { return mIsSelect; } }
        public UIHero grd { get { return mHero; } }
        /// <summary>
        /// Returns mIsSelect, as ExsitInSelectList does.
        /// </summary>
        public bool ࠅ { get { return mIsSelect; } }

        public UIHero MyHero { get { return mHero; } set { mHero = value; } }
    }

    // A card of the mine-attack picker: an own hero or the hired ally.
    public class MineralAttackHeroItem : SelectHeroItem
    {
        public MineralAttackHero m_mahero;
        public bool m_bIs_employ;

        /// <summary>
        /// Aliases the base employeData, so the base card and this name share one hire.
        /// </summary>
        public UIEmploy m_employ { get { return employeData; } set { employeData = value; } }
    }

    // A card of the mine-defence picker; shadeGo covers a hero that defends elsewhere.
    public class MinermiraViodHeroItem : SelectHeroItem
    {
        public MinermiraViosHero defensHero;
        public GameObject shadeGo;
        public GameObject defendGo;
        public SetDefendsCtrl ctrl;
        public bool isTeam;

        public void Init(MinermiraViosHero hero, bool isSelect, SetDefendsCtrl defendsCtrl, bool inTeam)
        {
            defensHero = hero;
            ctrl = defendsCtrl;
            isTeam = inTeam;
            // Passes the UIHero found by hero.heroId to another Init overload; the three fields
            // above are set first, so they are already in place while that call runs.
            Init(UIHero.GetHeroById(hero.heroId), isSelect, defendsCtrl, inTeam);
        }
    }

    public class H1HeroTweener : TweenPosition
    {
        /// <summary>
        /// fhx and ࠚ read and write the tween's from and to positions.
        /// </summary>
        public Vector3 fhx { get { return from; } set { from = value; } }
        public Vector3 ࠚ { get { return to; } set { to = value; } }
    }
}
