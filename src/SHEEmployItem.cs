/*
 * Shows one mercenary in the bottom list of the expedition hero picker: Init stores the UIEmploy
 * record and builds the view, which draws the portrait and labels and then lays the masks for the
 * current m_TopType. SetHpPercent records whether the mercenary is wounded, and SetCanEmploy
 * records whether it may be hired. Both flags are read later by UpdateSelectMask and OnClickMain.
 * A click either asks the parent control to select the mercenary or to unselect it, or it pops up
 * a reason for refusing.
 */
using UnityEngine;
using UI;

public class SHEEmployItem : SelectheroItemBase {

	public PortraitIcon m_heroTexture;
	public UILabel m_level;
	public UILabel m_name;
	//血量和怒气
	public GameObject m_woundedIcon;
	public UILabel m_woundedLabel;
	public GameObject m_okIcon;
	public UISlider m_hpSlider;
	public UISlider m_angerSlider;

	/// <summary>
	/// Set only by SetHpPercent. It turns on the wounded mask in UpdateSelectMask and blocks
	/// selection in OnClickMain.
	/// </summary>
	bool isWoundedHero = false;
	/// <summary>
	/// Set by SetCanEmploy. SetHpPercent reads it, so a healthy HP clears the label only if
	/// SetCanEmploy(true) ran first.
	/// </summary>
	bool m_HeroIsEmploy = false;

	public override void Init (SelectHeroCtrlBase parent, object objInfo, bool canSelected, bool isEmploy, bool isTop)
	{
		this.m_parent = parent;
		// objInfo must be a UIEmploy, or the cast throws before any view is built. The isEmploy
		// and isTop arguments are ignored, because this item is always passed to SetItemType as a
		// top, non-employ entry.
		this.m_EmployedInfo = (UIEmploy)objInfo;
		SetItemType(false,canSelected,true);
		InitBaseView();
	}
	//设置血量
	public void SetHpPercent(float hpPercent){
		// The slider value is written before the checks. A value of 0 or below, such as 0f, still
		// sets the slider and also marks the hero wounded.
		m_hpSlider.value = hpPercent;
		if(hpPercent <= 0)
		{
			(m_woundedLabel.GetComponent<UILabel>()).text = LanguageTools.GetText(2532);
			m_woundedIcon.SetActive(true);
			isWoundedHero = true;
			
		}else if(m_HeroIsEmploy)
		{
			(m_woundedLabel.GetComponent<UILabel>()).text = string.Empty;
			isWoundedHero = false;
			
		}
	}
	//设置怒气
	public void SetAngerPercent(float anger){
		m_angerSlider.value = anger;
	}
	//设置雇用
	public void SetCanEmploy(bool canEmploy){
		// The same mask logic as the Top_Unselect branch of UpdateSelectMask, but driven by the
		// argument instead of m_EmployedInfo.isEmployed.
		if(!canEmploy)
		{
			m_woundedLabel.gameObject.SetActive(true);
			m_woundedLabel.text = LanguageTools.GetText(LanguageTypeDefConst.selectHero_NotEmploy);
			m_okIcon.SetActive(false);
			m_woundedIcon.SetActive(true);
		}else{
			m_woundedLabel.text = string.Empty;
			m_okIcon.SetActive(false);
			m_woundedIcon.SetActive(false);
		}
		m_HeroIsEmploy = canEmploy;
	}
	protected override void InitBaseView ()
	{
		//更新头像
		SimpleHeroInfo tempInfo = new SimpleHeroInfo();
		// If the hero lookup throws, the portrait still initialises with an empty
		// icon type.
		try{
			// The portrait is always flagged as a mercenary, whatever the record holds.
			tempInfo.isEmploy = true;
			tempInfo.id = m_EmployedInfo.heroID;
			tempInfo.isSeat = m_EmployedInfo.heroIsSeat;
			tempInfo.level = (int)m_EmployedInfo.heroLvl;
			tempInfo.quality = m_EmployedInfo.heroQual;
			tempInfo.iconType = UIHero.GetHeroById(m_EmployedInfo.heroID).heroIconType;
		}catch(System.Exception e){
			tempInfo.iconType = string.Empty;
			Debug.LogError("e:"+e);
		}
		m_heroTexture.Init(tempInfo);
		//更新等级
		m_level.text = m_EmployedInfo.heroPrestige.ToString();
		//更新职业图标
		m_name.text = m_EmployedInfo.heroType;
		m_Num.text = m_EmployedInfo.heroIsSeat.ToString();
		// Runs last, so the masks override whatever the label setup above left visible.
		UpdateSelectMask();
	}
	
	protected override void UpdateSelectMask ()
	{
		switch (m_TopType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			// A selected item shows both the ok icon and the wounded icon but hides the label, so
			// the icon acts as the selection overlay.
			m_okIcon.SetActive(true);
			m_woundedIcon.SetActive(true);
			m_woundedLabel.gameObject.SetActive(false);
			break;
		case SelectHeroItemBaseType.Top_Unselect:
			//设置是否可雇用的遮罩
			if(!m_EmployedInfo.isEmployed)
			{
				m_woundedLabel.gameObject.SetActive(true);
				m_woundedLabel.text = LanguageTools.GetText(LanguageTypeDefConst.selectHero_NotEmploy);
				m_okIcon.SetActive(false);
				m_woundedIcon.SetActive(true);
			}else{
				m_woundedLabel.text = string.Empty;
				m_okIcon.SetActive(false);
				m_woundedIcon.SetActive(false);
			}
			
			//设置士气颜色改变
			if(m_EmployedInfo.heroPrestige <= 0)
			{
				m_level.text = LanguageTools.GetText(LanguageTypeDefConst.selectHero_NotWork);
				m_level.fontStyle = FontStyle.Normal;
			}else{
				m_level.fontStyle = FontStyle.Bold;
			}
			
			//设置是否重伤遮罩
			if(isWoundedHero)
			{
				m_woundedLabel.gameObject.SetActive(true);
				m_woundedLabel.text = LanguageTools.GetText(LanguageTypeDefConst.selectHero_Wounded);
				m_woundedIcon.SetActive(true);
			}
			break;
		default:
			break;
		}
	}
	
	protected override void OnClickMain ()
	{
		switch (m_TopType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			m_parent.UnSelect(this.m_TopType,this.m_EmployedInfo,this.gameObject,true);
			// The local type is flipped only after the parent has handled the unselect.
			m_TopType = SelectHeroItemBaseType.Top_Unselect;
			break;
		case SelectHeroItemBaseType.Top_Unselect:
			// A top list of 5 or more ignores the click without any popup.
			if(m_parent.m_TopTeamList.Count >= 5)
				return;
			//判断伙伴是否已在队伍中
			if(m_parent.initHeroIDInTeam.Contains(m_EmployedInfo.heroID))
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_HaveInTeam));
			}else if(SelectHeroPageBase.m_EmploySelectedHero != null)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_HaveEmploy));
			}else if(isWoundedHero)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_Wounded_Hint));
				m_woundedIcon.SetActive(true);
			}else if(!m_EmployedInfo.isEmployed)
			{
				//雇用等级是否不够
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_NotEmploy));
			}else{
				m_parent.Select(this.m_TopType,this.m_EmployedInfo,this.gameObject,true);
				m_TopType = SelectHeroItemBaseType.Top_Select_Employ;
			}
			break;
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			// Bottom types unselect but keep their m_TopType, unlike the top cases above.
			m_parent.UnSelect(this.m_TopType,this.m_EmployedInfo,this.gameObject,true);
			break;
		default:
			break;
		}
	}
}
