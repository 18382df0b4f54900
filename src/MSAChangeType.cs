/*
 * Switches the mineral-attack hero picker between its employ view and the other hero views. On
 * entering the employ type it builds an item for the hired hero, shows items it has already built,
 * or asks the server for camp heroes and rebuilds the list from the reply. Employ items are
 * created from the page's employItem prefab, placed in pTeamTable, tracked in employItems, and
 * then shown in place of the team items. Any other type hides the employ items and hands over to
 * the base Enter.
 */
using UnityEngine;

public class MSAChangeType : SelectHeroChangeTypeBase {
	/// <summary>
	/// Set once a server reply has built the employ list, so later entries show the existing items
	/// without asking again.
	/// </summary>
	bool isFirst;
	MineralSelectAttackCtrl MSACtrl;
	public MSAChangeType(StateID id,FSMControl ownerState)
	:	base(id,ownerState)
	{
		isFirst = false;
		MSACtrl = (MineralSelectAttackCtrl)ctrlBase;
	}	
	public override void Enter()
	{
		if(ownerState.mBeforeType == SelectHeroType.SHT_Employ)
		{
			// Touch on the top page stays off until ShowEmploy turns it back on.
			mbTopPageCanTouch = false;
			
			mPreSelectHeroType = ownerState.mBeforeType;
			
			MineralAttackHero heroInst = UI.UIEmploy.GetMineraAttackEmployInst();
			if(heroInst != null)
			{
				CleanEmploy();
				GameObject emploryRoot = GameObject.Instantiate(((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).employItem) as GameObject;
				MSAEmployItem SHOne = emploryRoot.GetComponent<MSAEmployItem>() as MSAEmployItem;
				if(SHOne != null)
				{
					SHOne.Init(ownerState,heroInst,false,false,true);
					SHOne.SetCurrentAnger(heroInst.MP>1?(heroInst.MP/100):heroInst.MP);
					SHOne.SetCanEmploy(heroInst.emp.bCanBeEmployed);
					SHOne.SetCurrentHp(heroInst.HP>1?(heroInst.HP/100):heroInst.HP);
					if(SHOne.bEmployHero)
						emploryRoot.name = SHOne.heroEmploy.heroId.ToString();
					else
						emploryRoot.name = SHOne.heroBase.nID.ToString();
				}
				((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).pTeamTable.AddChild(emploryRoot);
				MSACtrl.employItems.Add(emploryRoot);
				ShowEmploy();
			}
			else if(isFirst)
			{
				ShowEmploy();
			}
			else
			{
				// Calls CleanAndRecreateEmploy when the request succeeds and ChangeFaild when it
				// fails.
				ownerState.mBeforeSelectHeroCtrlBase.GetComponent<UI.EmployBattleNetwork>().AskCampHeros_New(this.CleanAndRecreateEmploy,this.ChangeFaild);
			}
		}
		else
		{
			HideEmploy();
			base.Enter();
		}
	}
	/// <summary>
	/// Falls back to the all-heroes type and records it as the previous type, so the page leaves
	/// the employ view.
	/// </summary>
	void ChangeFaild()
	{
		ownerState.mBeforeType = SelectHeroType.SHT_All;
		mPreSelectHeroType = ownerState.mBeforeType;
		HideEmploy();
		base.Enter();
	}
	/// <summary>
	/// Empties the tracked employ list and destroys every child of the team grid.
	/// </summary>
	void CleanEmploy()
	{
		SimpleGrid grid = ((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).pTeamTable;
		ownerState.employItems.Clear();
		// Walks backwards so removing a child does not shift the entries still to be visited.
		for(int i = grid.childList.Count - 1;i >= 0;--i)
		{
			GameObject obj = grid.childList[i] as GameObject;
			grid.childList.Remove(obj);
			GameObject.Destroy(obj);
		}
		grid.childList.Clear();
	}
	/// <summary>
	/// Success callback for the camp hero request. It applies the level limit, sorts with
	/// CompEmploy and builds one item per entry.
	/// </summary>
	void CleanAndRecreateEmploy()
	{
		CleanEmploy();
		EmployConditionLimit(UI.UIEmploy.cmp);
		UI.UIEmploy.cmp.Sort(new System.Comparison<UI.UIEmploy>(this.CompEmploy));
		foreach(UI.UIEmploy e in UI.UIEmploy.cmp)
		{
			GameObject emploryRoot = GameObject.Instantiate(((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).employItem) as GameObject;
			MSAEmployItem SHOne = emploryRoot.GetComponent<MSAEmployItem>() as MSAEmployItem;
			if(SHOne != null)
			{
				MineralAttackHero m = new MineralAttackHero(e);
				SHOne.Init(ownerState,m,false,false,true);
				SHOne.SetCurrentAnger(m.MP);
				SHOne.SetCanEmploy(m.emp.bCanBeEmployed);
				SHOne.SetCurrentHp(m.HP);
			}
			// The item name is the hero id, which MSAUnselect later reads back with int.Parse.
			emploryRoot.name = e.heroId.ToString();
			((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).pTeamTable.AddChild(emploryRoot);
			ownerState.employItems.Add(emploryRoot);
			Debug.Log("employer name:"+e.name+" employer id:"+e.emperId+" hero id:"+e.heroId+" hero level:"+e.level+" hero name:"+(UI.UIHero.GetHeroById(e.heroId) != null ? UI.UIHero.GetHeroById(e.heroId).Name : "")+" can be employ:"+e.bCanBeEmployed);
		}
		isFirst = true;
		ShowEmploy();
	}
	//限制雇佣上阵的条件，就是不能雇佣35级以下的英雄（也就是雇佣按钮置灰）
	protected override void EmployConditionLimit(System.Collections.Generic.List<UI.UIEmploy> _employList)
	{	
		MineralSelectAttackCtrl MSACtrl = (MineralSelectAttackCtrl)ownerState;
		foreach(UI.UIEmploy e in _employList)
		{
			// A level of 34 turns hiring off and 35 leaves it as it is. This only ever disables an
			// entry and never enables one.
			if(35>e.level){
				e.bCanBeEmployed = false;
			}
		}
		base.EmployConditionLimit(_employList);
	}
	/// <summary>
	/// Hides the team items, shows the employ items and repositions only the active children of the
	/// grid.
	/// </summary>
	void ShowEmploy()
	{
		foreach(GameObject heroGo in ownerState.teamItems)
		{
			heroGo.SetActive(false);
		}
		foreach(GameObject heroGo in ownerState.employItems)
		{
			heroGo.SetActive(true);
		}
		((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).pTeamTable.RepositionActive();
		
		mbTopPageCanTouch = true;
		((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).HeroOrderBtn.tip = string.Format(LanguageTools.GetText(2501),35)+"，"+LanguageTools.GetText(4741);
	}
	/// <summary>
	/// Hides the employ items and sets the tip back to the level text alone.
	/// </summary>
	void HideEmploy()
	{
		foreach(GameObject heroGo in ownerState.employItems)
		{
			heroGo.SetActive(false);
		}
		((MineralSelectAttackPage)ownerState.mBeforeSelectHeroCtrlBase).HeroOrderBtn.tip = string.Format(LanguageTools.GetText(2501),35);
	}
}
