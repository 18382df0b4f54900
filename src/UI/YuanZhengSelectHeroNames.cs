/*
 * Adds alias members to the hero picker classes so that both pickers' names reach the same
 * controls, lists and state. Nearly every member only returns or sets a member held elsewhere in
 * its class, so both names always see the same object. heroFram is the exception: setting it turns
 * a quality string into a frame sprite name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    // The names the expedition picker (YuanZhengSelectHero and its cards) reads the Page-based
    // picker by.
    public partial class SelectHeroCtrl
    {
        protected SelectHeroUI toggleBtnGrid { get { return UI; } }
        protected HeroUIType heroType { get { return showType; } set { showType = value; } }
        protected SelectHeroComefrom comeFromFlag { get { return SelectType; } set { SelectType = value; } }
        protected Dictionary<string, string> mArgs { get { return opt; } }
    }

    public partial class SelectHeroUI
    {
        public EmployPerfab selectOp { get { return isPatricle; } set { isPatricle = value; } }
        public GameObject mItemGrid;

        public SimpleGrid mCurPage { get { return mGrid; } }
        public SimpleGrid mEmloyPage { get { return mEmployGrid; } }
        /// <summary>
        /// allHeroItems and heroNodeList return the same list, as do selectItems and teamClick.
        /// </summary>
        public List<GameObject> allHeroItems { get { return SpawnGameObject; } }
        public List<GameObject> heroNodeList { get { return SpawnGameObject; } }
        public List<GameObject> selectItems { get { return mSelectList; } }
        public List<GameObject> teamClick { get { return mSelectList; } }
        public List<GameObject> employItems { get { return mEmployList; } }
    }

    public partial class YuanZhengSelectHero
    {
        public static int PTLevel { get { return openLevel; } }
    }

    public partial class YuanZhengSelectHeroUI
    {
        public GameObject loyalBox;
    }

    public partial class SelectHeroItem
    {
        public GameObject heroCirce;

        // The card's frame, set from the hero's quality.
        public string heroFram { set { border.spriteName = UIHero.HeroFrameName(int.Parse(value)); } }
        /// <summary>
        /// Returns the item itself.
        /// </summary>
        protected SelectHeroItem heroIconSprite { get { return this; } }

        public UIHero data { get { return mHero; } set { mHero = value; } }
        protected bool isTeamNode { get { return mSelectOrNo; } set { mSelectOrNo = value; } }
        protected bool isSelected { get { return mIsSelect; } }
    }
}
