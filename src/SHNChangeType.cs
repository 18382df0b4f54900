/*
 * Runs the employ (hired hero) view of the normal select-hero screen as one state of the
 * select-hero state machine. On Enter with the employ type, it either requests the camp hero list
 * through EmployBattleNetwork and builds grid items in CleanAndRecreateEmploy, or reuses items
 * already built. Any other type hides the employ items and defers to the base state. ShowEmploy
 * and HideEmploy switch between the regular hero items and the employ items, which are shared
 * through the controller's lists, and toggle the confirm panel with them.
 */
using System.Collections.Generic;
using UnityEngine;
using UI;

public class SHNChangeType : SelectHeroChangeTypeBase
{
	/// <summary>
	/// Set only after a successful request has filled the employ grid. Nothing in this class resets
	/// it, so later entries show the cached items.
	/// </summary>
	private bool mIsAsked;
	public SHNChangeType (StateID sid, FSMControl fsm) : base (sid, fsm)
	{
		mIsAsked  = false;
	}
	
	public override void Enter ()
	{
		if (mSelectHeroCtrl.mSelectHeroType == SelectHeroType.SHT_Employ) {
			// Kept false while the list is loading; ShowEmploy sets it back to true.
			mCouldUpdate = false;
			mCurrentType = mSelectHeroCtrl.mSelectHeroType;
			if (!mIsAsked) {
				(mSelectHeroCtrl.mSelectHeroPageBase).
					GetComponent<EmployBattleNetwork>().
						AskCampHeros_New(CleanAndRecreateEmploy, ChangeFaild);
			} else {
				ShowEmploy();
			}
		} else {
			HideEmploy();
			base.Enter ();
		}
	}

	/// <summary>
	/// Failure callback of the employ request. It falls back to the all-heroes type, hides any
	/// employ items and runs the base Enter so the normal list appears instead.
	/// </summary>
	private void ChangeFaild()
	{
		mSelectHeroCtrl.mSelectHeroType = SelectHeroType.SHT_All;
		mCurrentType = mSelectHeroCtrl.mSelectHeroType;
		HideEmploy();
		base.Enter ();
	}
	
	
	
	/// <summary>
	/// Success callback. It destroys the old employ items, applies the employ limits, sorts the
	/// shared UIEmploy.mDictEmployHeroList with CompEmploy, then builds one item per entry in that
	/// order.
	/// </summary>
	private void CleanAndRecreateEmploy ()
	{
		SimpleGrid grid = ((SelectHeroNormalPage)(mSelectHeroCtrl.mSelectHeroPageBase)).m_SelectHero_Employ_Grid;
		// The show list is rebuilt below, so entries that point at objects about to be destroyed
		// are dropped first.
		mSelectHeroCtrl.mForShowUnSelectItemList.Clear ();
		// Walks backwards so removing from children does not shift the indices still to visit.
		for (int i = grid.children.Count - 1; i >= 0; --i) {
			GameObject obj = (GameObject)grid.children [i];
			grid.children.Remove (obj);
			GameObject.Destroy (obj);
		}
		grid.children.Clear ();
		
		// The limits run before any item is created so that each item's lock mask, set in Init,
		// reflects mCouldBeEmploy.
		EmployConditionLimit (UIEmploy.mDictEmployHeroList);
		UIEmploy.mDictEmployHeroList.Sort (CompEmploy);
		foreach (UIEmploy employ in UIEmploy.mDictEmployHeroList) {
			GameObject item = Object.Instantiate ((mSelectHeroCtrl.mSelectHeroPageBase as SelectHeroNormalPage).m_SelectHero_Employ) as GameObject;
			SHNEmployItem itemBase = item.GetComponent<SHNEmployItem>();
			if (itemBase != null) {
				// An entry starts selected only when both mHeroId and mArchieveId match the page's
				// current employ hero.
				bool isSelectOrNo = false;
				if(SelectHeroPageBase.mEmployHero != null && 
				  SelectHeroPageBase.mEmployHero.mHeroId == employ.mHeroId && 
				  SelectHeroPageBase.mEmployHero.mArchieveId == employ.mArchieveId){
					isSelectOrNo = true;
				}
				// isSelectOrNo goes in as the isSelect argument with isEmploy true, so the item
				// starts as top-selected or top-unselected.
				itemBase.Init(mSelectHeroCtrl, employ, isSelectOrNo, false, true);
			}
			(mSelectHeroCtrl.mSelectHeroPageBase as SelectHeroNormalPage).m_SelectHero_Employ_Grid.AddChild (item);
			mSelectHeroCtrl.mForShowUnSelectItemList.Add(item);
			// Named by hero id; the controller's CompItem parses item names back with int.Parse.
			item.name = employ.mHeroId.ToString();
			Debug.Log("employer name:" + employ.mName + 
			          " employer id:" + employ.mArchieveId + 
			          " hero id:" +
			          employ.mHeroId + 
			          " hero level:" +
			          employ.mLevel + 
			          " hero name:" + 
			          (UIHero.GetHeroById(employ.mHeroId) != null ? UIHero.GetHeroById(employ.mHeroId).m_name : "") + 
			          " can be employ:" + 
			          employ.mCouldBeEmploy);
		}
		
		// Marked before showing so that re-entering this state skips the request.
		mIsAsked = true;
		ShowEmploy();
		
	}

	private void ShowEmploy()
	{
		foreach(GameObject item in mSelectHeroCtrl.mAllSelectheroItemList){
			item.SetActive(false);
		}
		
		foreach(GameObject item in mSelectHeroCtrl.mForShowUnSelectItemList){
			item.SetActive(true);
		}
		((SelectHeroNormalPage)mSelectHeroCtrl.mSelectHeroPageBase).
			m_SelectHero_Employ_Grid.RepositionActive();
		mCouldUpdate = true;
		((SelectHeroNormalPage)(mSelectHeroCtrl.mSelectHeroPageBase)).m_SurePanel.SetActive (true);
	}
	
	private void HideEmploy()
	{
		foreach(GameObject item in mSelectHeroCtrl.mForShowUnSelectItemList){
			item.SetActive(false);
		}
		((SelectHeroNormalPage)mSelectHeroCtrl.mSelectHeroPageBase).m_SurePanel.SetActive (false);
	}
	
	/// <summary>
	/// Only ever clears mCouldBeEmploy and never sets it back to true, so a flag cleared earlier
	/// stays cleared.
	/// </summary>
	protected override void EmployConditionLimit (System.Collections.Generic.List<UIEmploy> employList)
	{
		SelectHeroNormalCtrl ctrl = ((SelectHeroNormalCtrl)mSelectHeroCtrl);
		foreach(UIEmploy employ in employList){
			// When m_PanelIndex is 49, entries whose hero is a new hero are locked. An entry whose
			// hero is unknown skips the rest of the loop, including the level check below.
			if (ctrl.m_PanelIndex == 49){
				// 新手引导，不要将魏延放入进去
				UIHero hero = UIHero.GetHeroById(employ.mHeroId);
				if(hero == null){
					continue;
				}
				if(hero.IsNewHero){
					employ.mCouldBeEmploy = false;
				}
			}
			// Entries above StaticData.mCustomVariable.LevelLarge are locked; for example, a level
			// 40 entry is locked when the limit is 30.
			if(employ.mLevel > StaticData.mCustomVariable.LevelLarge){
				employ.mCouldBeEmploy = false;
			}
		}
	}
}
