/*
 * One of the player's own mineral-attack heroes, used as a row in the top list and in the bottom
 * team bar. Init takes the emp record on the top page and looks up heroBase from the hero table
 * otherwise. HP and MP are scaled by 0.01 for the sliders, so 75 becomes 0.75. Clicking an
 * unselected top row lets it join the team only if the team has fewer than 5 heroes, the hero is
 * not already in it, its level is at least 35, and it is not flagged bIsDependGuangLian.
 */
using UnityEngine;

public class MSAItem : SelectheroItemBase {
	public	GameObject		mDeleteMark;
	public	GameObject		mainRole;
	
	public	UISlider		hp;		//英雄血量
	public	UISlider		anger;	//蓝
	
	public MineralAttackHero self;
	public bool bIsDependGuangLian;
	public MSAItem()
	{
	}
	
	public override void Init(UI.SelectHeroCtrlBase _base,object _data,bool _isEmploy,bool bIsMain,bool _bIsTopPage = true)
	{
		ctrlBase	=	_base;
		self = (MineralAttackHero)_data;
		SetItemType(bIsMain,_isEmploy,_bIsTopPage);
		bIsDependGuangLian = self.bIsDependGuangLian;
		
		// On the top page heroBase is null; on the bottom page heroEmploy is null.
		if(_bIsTopPage)
		{
			heroEmploy = self.emp;
			heroBase 	= 	null;
		}
		else
		{
			heroBase	=	UI.UIHero.GetHeroById(self.heroId);
			heroEmploy	=	null;
		}
		
		InitBaseView();
	}
	
	protected override void UpdateSelectMask()
	{
		switch(currentState)
		{
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			pHeroSelectted.SetActive(true);
			mDeleteMark.SetActive(false);
			break;
			
		case SelectHeroItemBaseType.Top_Unselect:
			pHeroSelectted.SetActive(false);
			// Flagged heroes have their bars hidden and show the delete mark.
			if(bIsDependGuangLian)
			{
				hp.gameObject.SetActive(false);
				anger.gameObject.SetActive(false);
				mDeleteMark.SetActive(true);
			}
			else
			{
				SetHP(self.HP*0.01f);
				SetMP(self.MP*0.01f);
				mDeleteMark.SetActive(false);
			}
			break;
			
		case SelectHeroItemBaseType.Bottom_Select_Employ:
		case SelectHeroItemBaseType.Bottom_Select_No_Employ:
			pHeroSelectted.SetActive(false);
			mDeleteMark.SetActive(false);
			break;
		}
	}
	public void SetHP(float percent)
	{
		hp.gameObject.SetActive(true);
		hp.value = percent;	
	}
	public void SetMP(float percent)
	{
		anger.gameObject.SetActive(true);
		anger.value = percent;	
	}
	
	protected override void InitBaseView()
	{
		// mainRole is shown only for hired heroes.
		mainRole.SetActive(bEmployHero);
		
		SetHP(self.HP*0.01f);
		SetMP(self.MP*0.01f);
		
		base.InitBaseView();
	}
	
	
	protected override void OnClickMain()
	{
		switch(currentState)
		{
			case SelectHeroItemBaseType.Top_Select_Employ:
			case SelectHeroItemBaseType.Top_Select_No_Employ:
				ctrlBase.UnSelect(currentState,self,gameObject,bEmployHero);
				currentState = SelectHeroItemBaseType.Top_Unselect;
			break;
			case SelectHeroItemBaseType.Top_Unselect:
				if(ctrlBase.teamList.Count >= 5)
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(2031));
				else if(ctrlBase.teamIdList.Contains(heroBase.nID)
					|| UI.SelectHeroPageBase.currentHeroBase!= null && UI.SelectHeroPageBase.currentHeroBase.nID == heroBase.nID)
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
				else if(heroBase.BaseLevel<35)
					BoxManager.CreatePopupTextBox(string.Format(LanguageTools.GetText(2501),35));
				else{
					// A flagged hero passes every check above and is still not selected, and no
					// message is shown.
					if(bIsDependGuangLian)
						break;
					
					ctrlBase.Select(currentState,self,gameObject,bEmployHero);
					currentState = SelectHeroItemBaseType.Top_Select_No_Employ;
				}
				
			break;
			case SelectHeroItemBaseType.Bottom_Select_Employ:
			case SelectHeroItemBaseType.Bottom_Select_No_Employ:
				ctrlBase.UnSelect(currentState,self,gameObject,bEmployHero);
			break;
		}
	}
}
