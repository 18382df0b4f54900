/*
 *	Mineral
 *	雇佣项
 * */
using UnityEngine;

/// <summary>
/// One row in the hired hero list. It wraps a MineralAttackHero, and that hero's emp record
/// supplies the icon, name, level and hire count.
/// </summary>
public class MSAEmployItem : SelectheroItemBase {
	public UI.PortraitIcon pIconBase;
	public UILabel labLevel;
	public UILabel labHeroLevel;
	public GameObject objGray;
	public UILabel labCanNotBeEmployTip;
	public GameObject employSelectMask;
	public UISlider hp;
	public UISlider anger;
	/// <summary>
	/// Set by SetCurrentHp when HP is 0 or less. It blocks selection in OnClickMain and brings back
	/// the grey overlay in UpdateSelectMask.
	/// </summary>
	private bool bIsdead = false;
	public MineralAttackHero heroMain;
	/// <summary>
	/// Holds the last value passed to SetCanEmploy. It starts false, so a row cannot be selected
	/// until SetCanEmploy(true) is called.
	/// </summary>
	private bool rInCanEmployState = false;
	public MSAEmployItem()
	{
	}
	/// <summary>
	/// Ignores bIsMain and _bIsTopPage and always passes false and true to SetItemType. _data must
	/// be a MineralAttackHero, or the cast throws.
	/// </summary>
	public override void Init (UI.SelectHeroCtrlBase _base, object _data, bool _isEmploy, bool bIsMain = false, bool _bIsTopPage = true)
	{
		ctrlBase = _base;
		heroMain = (MineralAttackHero)_data;
		heroEmploy = heroMain.emp;
		
		SetItemType(false,_isEmploy,true);
		InitBaseView();
	}
	//设置任务剩余血量（Hp）
	public void SetCurrentHp(float _hp)
	{
		hp.value = _hp;
		
		// When HP is above 0, the tip and the dead flag are cleared only if the row is employable.
		// That is why callers call SetCanEmploy before SetCurrentHp.
		if(_hp <= 0)
		{
			objGray.SetActive(true);
			labCanNotBeEmployTip.gameObject.SetActive(true);
			labCanNotBeEmployTip.text = LanguageTools.GetText(2532);
			bIsdead = true;
		}else if(rInCanEmployState)
		{
			labCanNotBeEmployTip.gameObject.GetComponent<UILabel>().text = string.Empty;
			bIsdead = false;
		}
	}
	//设置角色Mp
	public void SetCurrentAnger(float _anger)
	{
		anger.value = _anger;
	}
	
	//设置雇佣在不在雇佣状态
	public void SetCanEmploy(bool bCanEmploy)
	{
		// A row that can't be hired is greyed and shows a tip. Either way the select mask is
		// hidden and the state is recorded for OnClickMain.
		if(!bCanEmploy)
		{
			labCanNotBeEmployTip.gameObject.SetActive(true);
			labCanNotBeEmployTip.text = LanguageTools.GetText(4626);
			employSelectMask.SetActive(false);
			objGray.SetActive(true);
		}else{
			labCanNotBeEmployTip.text = string.Empty;
			employSelectMask.SetActive(false);
			objGray.SetActive(false);
		}
		rInCanEmployState = bCanEmploy;
	}
	
	//视图初始化
	protected override void InitBaseView ()
	{
		UI.SimpleHeroInfo _data = new UI.SimpleHeroInfo();
		// If the hero-table lookup throws, tableID becomes empty and the error is logged. Fields
		// assigned before the failure keep their values.
		try
		{
			_data.bEmploy = true;
			_data.heroId = heroEmploy.heroId;
			_data.heroLevel = heroEmploy.level;
			_data.currentStage = heroEmploy.currentStage;
			_data.cloudLevel = heroEmploy.cloudLevel;
			_data.tableID = UI.UIHero.GetHeroById(heroEmploy.heroId).TableID;
		}
		catch(System.Exception e)
		{
			_data.tableID = string.Empty;
			Debug.LogError("e:"+e);
		}
		pIconBase.Init(_data);
		labLevel.text = heroEmploy.successSum.ToString();
		labHeroLevel.text = heroEmploy.name;
		labHeroLevel2.text = heroEmploy.level.ToString();
		
		// These use the raw HP and MP; callers may then overwrite them through SetCurrentHp and
		// SetCurrentAnger.
		SetCurrentHp(heroMain.HP);
		SetCurrentAnger(heroMain.MP);
		
		UpdateSelectMask();
	}
	protected override void UpdateSelectMask ()
	{
		switch(currentState)
		{
			// Selected rows show the select mask and the grey overlay and hide the tip.
			case SelectHeroItemBaseType.Top_Select_Employ:
			case SelectHeroItemBaseType.Top_Select_No_Employ:
				employSelectMask.SetActive(true);
				objGray.SetActive(true);
				labCanNotBeEmployTip.gameObject.SetActive(false);
			break;
			case SelectHeroItemBaseType.Top_Unselect:
				//根据heroEmploy.bCanBeEmployed是否能够被雇佣选择开关来判断雇佣界面上（上阵界面上面）是否加入黑影罩
				if(heroEmploy.bCanBeEmployed==false){
					labCanNotBeEmployTip.gameObject.SetActive(true);
					labCanNotBeEmployTip.text = LanguageTools.GetText(4626);
					employSelectMask.SetActive(false);
					objGray.SetActive(true);
				}else{
					labCanNotBeEmployTip.text = string.Empty;
					employSelectMask.SetActive(false);
					objGray.SetActive(false);
				}
				//雇佣的次数如果是0，就取消雇佣英雄次数的加粗
				if(heroEmploy.successSum <=0){
					labLevel.text = LanguageTools.GetText(4634);
					labLevel.fontStyle = FontStyle.Normal;
				}else{
					labLevel.fontStyle = FontStyle.Bold;
				}
				// Checked last, so the dead tip replaces the can't-hire tip set above.
				if(bIsdead)
				{
					labCanNotBeEmployTip.gameObject.SetActive(true);
					labCanNotBeEmployTip.text = LanguageTools.GetText(2532);
					objGray.SetActive(true);
				}
			break;
		}
	}
	
	protected override void OnClickMain()
	{
		switch(currentState)
		{
			case SelectHeroItemBaseType.Top_Select_Employ:
			case SelectHeroItemBaseType.Top_Select_No_Employ:
				ctrlBase.UnSelect(currentState,heroMain,gameObject,true);
				currentState = SelectHeroItemBaseType.Top_Unselect;
			break;
			case SelectHeroItemBaseType.Top_Unselect:
				// Checks run in order: a team of 5 or more, a hero already in the team, another
				// hired hero already chosen, a row that can't be hired, a dead hero. Only when all
				// of them pass is the row selected. Because currentHeroEmploy is checked, only one
				// hired hero can be chosen at a time.
				if(ctrlBase.teamList.Count >= 5)
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(2031));
				else if(ctrlBase.teamIdList.Contains(heroEmploy.heroId))
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4629));
				else if( UI.SelectHeroPageBase.currentHeroEmploy != null )//雇佣条件1：英雄没有被选中别人选中
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4627));
				else if(!rInCanEmployState){
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4626));
				}
				else if(bIsdead)
				{
					BoxManager.CreatePopupTextBox(LanguageTools.GetText(4157));
					objGray.SetActive(true);
				}else{
					ctrlBase.Select(currentState,heroMain,gameObject,true);
					currentState = SelectHeroItemBaseType.Top_Select_Employ;
				}
			break;
			case SelectHeroItemBaseType.Bottom_Select_Employ:
			case SelectHeroItemBaseType.Bottom_Select_No_Employ:
				ctrlBase.UnSelect(currentState,heroMain,gameObject,true);
			break;
		}
	}
}
