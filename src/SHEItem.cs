/*
 * Draws one hero in the expedition picker, either a mercenary record on top or an expedition hero
 * with saved HP and anger. Init picks which record to hold, InitBaseView turns the stored
 * percentages into slider values and the wounded state, and the base view does the rest. A click
 * selects the hero or unselects it through the parent control, after the checks that can refuse
 * it.
 */
using UnityEngine;
using UI;

public class SHEItem : SelectheroItemBase {

	public GameObject weakSlider;
	public GameObject angerSlider;
	public GameObject hurtMask;
	public GameObject hurtLabel;
	public GameObject heroCrown;
	/// <summary>
	/// Set by SetHpPercent. It blocks selection in OnClickMain.
	/// </summary>
	bool isWoundedHero = false;
	//雇佣佣兵
	public bool isEmployedHero = false;
	public ExpeditionHeroInfo sImpleExpditionInfo;

	public override void Init (SelectHeroCtrlBase parent, object objInfo, bool canSelected, bool isEmploy, bool isTop)
	{
		this.m_parent = parent;
		// The isTop argument decides how objInfo is cast: as a UIEmploy when true, and as an
		// ExpeditionHeroInfo whose heroInfo becomes m_HeroInfo when false. A mismatched object
		// throws.
		if(isTop)
		{
			this.m_EmployedInfo = (UIEmploy)objInfo;
			this.isEmployedHero = true;
			
		}else{
			this.sImpleExpditionInfo = (ExpeditionHeroInfo)objInfo;
			this.m_HeroInfo = this.sImpleExpditionInfo.heroInfo;
		}
		SetItemType(isEmploy,canSelected,isTop);
		InitBaseView();
	}

	protected override void InitBaseView ()
	{
		heroCrown.SetActive(isEmploy);

		if(isEmployedHero)
		{
			// Stored values run from 0 to 100, so a heroHP of 45 becomes 0.45 on the slider.
			SetHpPercent(this.m_EmployedInfo.heroHP/100f);
			SetAngerPercent(this.m_EmployedInfo.heroAnger/100f);
		}else{
			SetAngerPercent(this.sImpleExpditionInfo.heroAnger/100f);
			SetHpPercent(this.sImpleExpditionInfo.heroHp/100f);
		}
		base.InitBaseView ();
	}

	public virtual void SetAngerPercent(float anger)
	{
		// Only sets the value. Whether the slider is shown is decided by SetHpPercent.
		this.angerSlider.GetComponent<UISlider>().value = anger;
	}
	
	public virtual void SetHpPercent(float hpPercent)
	{
		weakSlider.GetComponent<UISlider>().value = hpPercent;
		// HP of 0 or below shows the wounded mask and hides both sliders. Any positive HP restores
		// them, so the last call wins.
		if(hpPercent <= 0)
		{
			this.hurtLabel.GetComponent<UILabel>().text = LanguageTools.GetText(LanguageTypeDefConst.selectHero_Wounded);
			this.hurtMask.SetActive(true);
			weakSlider.SetActive(false);
			angerSlider.SetActive(false);
			isWoundedHero = true;
		}else{
			this.hurtLabel.GetComponent<UILabel>().text = string.Empty;
			this.hurtMask.SetActive(false);
			weakSlider.SetActive(true);
			angerSlider.SetActive(true);
			isWoundedHero = false;
		}
	}
	

	protected override void SetName (string sName)
	{
		// Top items show the name label and bottom items hide it, before the base class writes the
		// text.
		switch (m_TopType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
		case SelectHeroItemBaseType.Top_Unselect:
			m_NameLabel.gameObject.SetActive(true);
			break;
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			m_NameLabel.gameObject.SetActive(false);
			break;
		default:
			break;
		}
		base.SetName (sName);
	}
	
	protected override void OnClickMain ()
	{
		object info = null;
		// The payload passed to the parent is the mercenary record when isEmploy is set, and the
		// hero info otherwise.
		if(isEmploy)
		{
			info = this.m_EmployedInfo;
		}else{
			info = this.m_HeroInfo;
		}
		switch (m_TopType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			m_parent.UnSelect(this.m_TopType,info,this.gameObject,isEmploy);
			m_TopType = SelectHeroItemBaseType.Top_Unselect;
			break;
		case SelectHeroItemBaseType.Top_Unselect:
			if(m_parent.m_TopTeamList.Count >= 5)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_TeamFull));
			}else if(m_parent.initHeroIDInTeam.Contains(this.m_HeroInfo.id) ||
			         (SelectHeroPageBase.m_EmploySelectedHero != null && SelectHeroPageBase.m_EmploySelectedHero.heroID == this.m_HeroInfo.id))//判断该英雄是否已经在队伍中
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_HaveInTeam));
			}else if(isWoundedHero)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(LanguageTypeDefConst.selectHero_Wounded_Hint));
			}else if(m_HeroInfo.heroLvl < 20)
			{
				BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(4169),20));
			}else{
				m_parent.Select(this.m_TopType,info,this.gameObject,isEmploy);
				// A successful selection becomes Top_Select_No_Employ, while SHEEmployItem uses
				// Top_Select_Employ.
				m_TopType = SelectHeroItemBaseType.Top_Select_No_Employ;
			}
			break;
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			m_parent.UnSelect(this.m_TopType,info,this.gameObject,isEmploy);
			break;
		default:
			break;
		}
	}
}
