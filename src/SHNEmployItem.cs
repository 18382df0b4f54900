/*
 * Shows one employable hero in the employ grid and handles clicks on it. Init casts the data to
 * UIEmploy, always marks the item as an employ item, and fills the portrait, the remaining-uses
 * label, the employer name and the level. UpdateSelectMask decides which masks and reason text
 * show. OnClickMain checks team size, duplicates, an existing employ hero and availability before
 * asking the controller to select the hero.
 */
using System;
using UnityEngine;
using UI;

public class SHNEmployItem : SelectheroItemBase
{

	public PortraitIcon IconRender;
	public UILabel m_Name;
	public UILabel m_EmployerName;
	public GameObject m_EmployLockMask;
	public UILabel m_NotEmployReason;
	public GameObject m_SellectMask;
	
	/// <summary>
	/// isSelectOrNo is ignored here, so employ items always start in a top type, selected or not.
	/// </summary>
	public override void Init (SelectHeroCtrlBase ctrl, object item, bool isSelect, bool isSelectOrNo, bool isEmploy)
	{
		mSelectHeroCtrl = ctrl;
		mEmployData = (UIEmploy)item;
		SetItemType (false, isSelect, true);
		InitBaseView ();
	}
	protected override void InitBaseView ()
	{
		SimpleHeroInfo simpleHeroInfo = new SimpleHeroInfo ();
		try {
			simpleHeroInfo.mLive = true;
			simpleHeroInfo.mHeroId = mEmployData.mHeroId;
			simpleHeroInfo.mAchievementLevel = mEmployData.mLevel;
			simpleHeroInfo.mOem_camp = mEmployData.mCamp;
			simpleHeroInfo.mQuality = mEmployData.mQuality;
			// mHeroName is filled from the icon field. A missing hero gives a
			// NullReferenceException, which the catch below handles.
			simpleHeroInfo.mHeroName = UIHero.GetHeroById (mEmployData.mHeroId).m_icon;
		} catch (Exception e) {
			simpleHeroInfo.mHeroName = string.Empty;
			Debug.LogError("e:" + e);
		}
		IconRender.Init (simpleHeroInfo);
		// m_Name shows the remaining uses rather than a name. UpdateSelectMask replaces it with a
		// text entry when none remain.
		m_Name.text = mEmployData.mRemainTimes.ToString ();
		m_EmployerName.text = mEmployData.mName;
		m_Power.text = mEmployData.mLevel.ToString ();
		UpdateSelectMask ();
	}

	
	protected override void UpdateSelectMask ()
	{
		// In Top_Unselect the checks run in order and later ones override earlier ones. For
		// example, with mCouldBeEmploy false and mRemainTimes 0, the item ends with both masks
		// hidden, the reason cleared, and the no-uses text in m_Name.
		switch (mItemType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			m_SellectMask.SetActive (true);
			m_EmployLockMask.SetActive(true);
			m_NotEmployReason.gameObject.SetActive(false);
			break;
		case SelectHeroItemBaseType.Top_Unselect:
			if(!mEmployData.mCouldBeEmploy){
				m_NotEmployReason.text = LanguageTools.GetText(4626);
				m_SellectMask.SetActive (false);
				m_EmployLockMask.SetActive(true);
			} else {
				m_NotEmployReason.text = string.Empty;
				m_SellectMask.SetActive (false);
				m_EmployLockMask.SetActive(false);
			}
			// When no uses remain, this overrides the lock result set above.
			if(mEmployData.mRemainTimes <= 0){
				m_NotEmployReason.text = string.Empty;
				m_SellectMask.SetActive (false);
				m_EmployLockMask.SetActive(false);
			}
			if(mEmployData.mRemainTimes <= 0){
				m_Name.text = LanguageTools.GetText(4634);
				m_Name.fontStyle = FontStyle.Normal;
			} else {
				m_Name.fontStyle = FontStyle.Bold;
			}
			// When mLockTime is 0 or less, the reason label is activated with a different text,
			// which replaces whatever was set above.
			if(mEmployData.mLockTime <= 0.0f){
				m_NotEmployReason.gameObject.SetActive(true);
				m_NotEmployReason.text = LanguageTools.GetText(2532);
			}
			break;
		default:
			break;
		}
	}
	

	protected override void OnClickMain ()
	{
		switch (mItemType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			// Unselecting returns the item to Top_Unselect.
			mSelectHeroCtrl.UnSelect (mItemType, mEmployData, this.gameObject, true);
			mItemType = SelectHeroItemBaseType.Top_Unselect;
			break;
			
		case SelectHeroItemBaseType.Top_Unselect:
			// A full team of 5 ignores the click without showing a message.
			if(mSelectHeroCtrl.mBottomTeamHeroItemList.Count >= 5){
				
				break;
			}
			if(mSelectHeroCtrl.mSelectedHeroIDs.Contains(mEmployData.mHeroId)){
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
				
				break;
			}
			// Only one employ hero may be in the team, so any existing one blocks this click.
			if(SelectHeroPageBase.mEmployHero != null){
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(4627));
				break;
			}
			// Selecting needs both availability and at least one remaining use; otherwise the lock
			// message shows.
			if(mEmployData.mCouldBeEmploy && mEmployData.mRemainTimes > 0){
				mSelectHeroCtrl.Select (mItemType, mEmployData, this.gameObject, true);
				mItemType = SelectHeroItemBaseType.Top_Select_Employ;
			} else {
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(4626));
			}
			break;
			
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			mSelectHeroCtrl.UnSelect (mItemType, mEmployData, this.gameObject, true);
			break;
			
		}
	}
}
