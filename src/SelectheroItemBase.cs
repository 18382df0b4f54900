/*
 * Base for items on the select-hero screen. Each item holds either a UIHero or a UIEmploy payload,
 * plus a SelectHeroItemBaseType that says whether it sits on the top list (selected or not) or in
 * the bottom team. Init stores the payload, SetItemType derives the type, and InitBaseView fills
 * the icon, stars, name and power before UpdateSelectMask runs. A click runs the subclass's
 * OnClickMain only when the controller allows selection, then refreshes the mask.
 */
using UnityEngine;

public partial class SelectheroItemBase : UI.TemplateIcon
{
	public UILabel m_Power;
	public GameObject m_TopSelectMask;
	public UILabel m_EmployLabel;

	public UIGrid m_Stars;
	public GameObject m_Star;
	public GameObject m_Mask;
	public UILabel m_Name;
	public bool m_bIsEmploy;
	public SelectHeroItemBaseType mItemType;
	public UI.UIHero mHero;
	public UI.UIEmploy mEmployData;
	protected UI.SelectHeroCtrlBase mSelectHeroCtrl;
	
	public virtual void Init (UI.SelectHeroCtrlBase ctrl,
	                          object item,
	                          bool isSelect,
	                          bool isSelectOrNo,
	                          bool isEmploy)
	{
		mSelectHeroCtrl = ctrl;
		// Exactly one of mHero and mEmployData is set; the other is set to null.
		if (isEmploy) {
			mEmployData = (UI.UIEmploy)item;
			mHero = null;
		} else {
			mHero = (UI.UIHero)item;
			mEmployData = null;
		}
		SetItemType (isSelectOrNo, isSelect, isEmploy);
		InitBaseView ();
	}
	
	/// <summary>
	/// isSelectOrNo takes priority: true gives a bottom type. Otherwise isSelect chooses between
	/// top-selected and Top_Unselect, and isEmploy chooses the employ variant.
	/// </summary>
	protected virtual void SetItemType (bool isSelectOrNo, bool isSelect, bool isEmploy)
	{
		m_bIsEmploy = isEmploy;
		if (isSelectOrNo) {
			if (isEmploy) {
				mItemType = SelectHeroItemBaseType.Bottom_Select_Employ;
			} else {
				mItemType = SelectHeroItemBaseType.Bottom_Select_No_Employ;
			}
		} else {
			if (isSelect) {
				if (isEmploy) {
					mItemType = SelectHeroItemBaseType.Top_Select_Employ;
				} else {
					mItemType = SelectHeroItemBaseType.Top_Select_No_Employ;
				}
			} else {
				mItemType = SelectHeroItemBaseType.Top_Unselect;
			}
		}
	}
	
	protected virtual void InitBaseView ()
	{
		if (m_bIsEmploy) {
			EmployInitBaseView ();
		} else {
			// A non-employ item needs mHero to be set here.
			Init (mHero.mRaceType, mHero.m_icon);
			SetStar (mHero.mStar);
			SetName (mHero.m_name);
			// The power label shows m_config, the same value CompHeros ranks first.
			m_Power.text = mHero.m_config.ToString ();
		}
		UpdateSelectMask ();
	}
	
	protected virtual UI.SimpleHeroInfo EmployInitBaseView ()
	{
		UI.SimpleHeroInfo info = new UI.SimpleHeroInfo (mEmployData.mHeroId);
		// The frame comes from the employ camp, and the icon comes from the SimpleHeroInfo built
		// from the hero id.
		Init (UI.UIHero.HeroFrameName(mEmployData.mCamp), info.mSelfScript);
		SetStar (mEmployData.mQuality);
		SetName (info.mHeroName);
		m_Power.text = mEmployData.mLevel.ToString ();
		return info;
	}
	
	protected virtual void SetName (string name)
	{
		m_Name.text = name;
		// Bottom items hide m_Mask, and all top types show it.
		switch (mItemType) {
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			m_Mask.SetActive(false);
			break;
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
		case SelectHeroItemBaseType.Top_Unselect:
			m_Mask.SetActive(true);
			break;
		}
	}

	protected virtual void SetStar (int star)
	{
		// Adds star - 1 clones of m_Star, at most 4: star 3 adds 2, star 7 adds 4, and star 0 or 1
		// adds none.
		for (int i = 1; i < star && i < 5; ++i) {
			GameObject obj = Object.Instantiate (m_Star) as GameObject;
			obj.transform.parent = m_Stars.transform;
			obj.transform.localScale = m_Star.transform.localScale;
		}
		// repositionNow makes the grid lay out the newly added stars.
		m_Stars.repositionNow = true;
	}
	
	protected virtual void UpdateSelectMask ()
	{
		switch (mItemType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			m_TopSelectMask.SetActive (true);
			break;
		case SelectHeroItemBaseType.Top_Unselect:
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			m_TopSelectMask.SetActive (false);
			break;
		default:
			break;
		}
	}
	
	public virtual void ForTopUnselect ()
	{
		mItemType = SelectHeroItemBaseType.Top_Unselect;
		UpdateSelectMask ();
	}
	
	
	
	/// <summary>
	/// NGUI calls OnClick on the object. The click is ignored unless CouldSelectHero allows it, and
	/// the mask is refreshed after OnClickMain changes the type.
	/// </summary>
	void OnClick ()
	{
		if (mSelectHeroCtrl.CouldSelectHero ()) {
			OnClickMain ();
			UpdateSelectMask ();
		}
	}
	
	protected virtual void OnClickMain ()
	{
	}
}
