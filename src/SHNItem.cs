/*
 * Grid item for either a regular hero or an employ hero in the normal screen. m_Form shows only
 * for employ items. OnClickMain passes the hero or the employ data as the payload for Select and
 * UnSelect.
 */
using UI;
using UnityEngine;

public class SHNItem : SelectheroItemBase
{

	public GameObject m_Form;
	protected override void InitBaseView ()
	{
		m_Form.SetActive (m_bIsEmploy);
		base.InitBaseView ();
	}

	protected override void OnClickMain ()
	{
		
		object param = null;
		if (m_bIsEmploy) {
			param = mEmployData;
		} else {
			param = mHero;
		}
		switch (mItemType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			mSelectHeroCtrl.UnSelect (mItemType, param, this.gameObject, m_bIsEmploy);
			mItemType = SelectHeroItemBaseType.Top_Unselect;
			break;

		case SelectHeroItemBaseType.Top_Unselect:
			// A full team of 5 shows a message and does nothing else.
			if(mSelectHeroCtrl.mBottomTeamHeroItemList.Count >= 5){
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(2031));
				break;
			}
			// Blocks a hero that is already in the team or whose id matches the current employ
			// hero's id.
			if (mSelectHeroCtrl.mSelectedHeroIDs.Contains(mHero.mID) ||
			    SelectHeroPageBase.mEmployHero != null && SelectHeroPageBase.mEmployHero.mHeroId == mHero.mID) {
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
				break;
			}
			// When m_PanelIndex is 49 and m_FrameType is 12, clicks on a new hero do nothing.
			if(((SelectHeroNormalCtrl)mSelectHeroCtrl).m_PanelIndex == 49 
				&& ((SelectHeroNormalCtrl)mSelectHeroCtrl).m_FrameType == 12
				&& mHero.IsNewHero){
				// 新手引导,让魏延在第一个位置
				break;
			}
			mSelectHeroCtrl.Select (mItemType, param, this.gameObject, m_bIsEmploy);
			// The item moves to Top_Select_No_Employ whether or not it is an employ item.
			mItemType = SelectHeroItemBaseType.Top_Select_No_Employ;
			break;

		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			mSelectHeroCtrl.UnSelect (mItemType, param, this.gameObject, m_bIsEmploy);
			break;

		}
	}
}
