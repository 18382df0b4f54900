/*
 * A click moves a card between item states. A roster card switches between Top_Unselect and
 * Top_Select_No_Employ, and a team-bar card only asks the controller to unselect its hero. Before
 * selecting, the click is refused with a popup when the team bar already holds MAX_TEAM cards or
 * the hero id is already selected. Cards of the Employ types ignore clicks.
 */
using UIHero = global::UI.UIHero;

namespace Script.Controller.UI.SelectHeroController
{
    // A hero card of the PVP defence picker: in the roster it picks or unpicks the hero, in the
    // team bar it unpicks.
    public class PVPSDItem : SelectheroItemBase
    {
        public const int MAX_TEAM = 5;

        public void Init(global::UI.SelectHeroCtrlBase ctrl, UIHero hero, bool isSelect, bool isBottom)
        {
            Init(ctrl, hero, isSelect, isBottom, false);
        }

        protected override void OnClickMain()
        {
            switch (mItemType)
            {
                case SelectHeroItemBaseType.Top_Select_No_Employ:
                    mSelectHeroCtrl.UnSelect(mItemType, mHero, gameObject);
                    mItemType = SelectHeroItemBaseType.Top_Unselect;
                    break;
                case SelectHeroItemBaseType.Top_Unselect:
                    // The size check runs first, so a full team shows text 2031 even for a hero
                    // already in it; either refusal leaves mItemType unchanged.
                    if (mSelectHeroCtrl.mBottomTeamHeroItemList.Count >= MAX_TEAM)
                    {
                        BoxManager.CreatePopupTextBox(LanguageTools.GetText(2031));
                        break;
                    }
                    if (mSelectHeroCtrl.mSelectedHeroIDs.Contains(mHero.HeroId))
                    {
                        BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
                        break;
                    }
                    mSelectHeroCtrl.Select(mItemType, mHero, gameObject);
                    mItemType = SelectHeroItemBaseType.Top_Select_No_Employ;
                    break;
                case SelectHeroItemBaseType.Bottom_Select_No_Employ:
                    mSelectHeroCtrl.UnSelect(mItemType, mHero, gameObject);
                    // A team-bar card keeps its type here.
                    break;
            }
        }
    }
}
