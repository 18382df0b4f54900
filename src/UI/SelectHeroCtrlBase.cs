/*
 * State-machine controller for a select-hero screen, shared by its states and items. It holds the
 * selected type, the page, every top item, the selected hero ids, the bottom team items and the
 * employ items shown in place of the top list. The page's Update drives UpdateMachine each frame.
 * Selection runs only in UI_SELECT_HERO_IDLE, and ChangeType stores a new type and asks the idle
 * state to reset. It also sorts heroes and items, places up to 5 team slots and fills the team's
 * relation labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
	public partial class SelectHeroCtrlBase : FSMControl
	{
		public SelectHeroType mSelectHeroType;
		public SelectHeroPageBase mSelectHeroPageBase;
		public List<GameObject> mAllSelectheroItemList = new List<GameObject> ();
		public List<int> mSelectedHeroIDs = new List<int> ();
		public List<GameObject> mBottomTeamHeroItemList = new List<GameObject> ();
		public List<GameObject> mForShowUnSelectItemList = new List<GameObject> ();
		
		/// <summary>
		/// Five fixed team slot positions, 150 apart, running from right (index 0) to left (index
		/// 4).
		/// </summary>
		protected Vector3[] mBottomItemsPosition = new Vector3[] {
			new Vector3 (300, 78),
			new Vector3 (150, 78),
			new Vector3 (0, 78),
			new Vector3 (-150, 78),
			new Vector3 (-300, 78),
		};
		public SelectHeroCtrlBase (SelectHeroPageBase page)
		{
			mSelectHeroPageBase = page;
			// InitFSM runs before the rest of this constructor. As a virtual call, it reaches a
			// subclass override before that subclass's own constructor body has run.
			InitFSM ();
			
			if (mSelectHeroPageBase.mYuanButtonLeft != null) {
				if (UIEventListener.Get (mSelectHeroPageBase.mYuanButtonLeft) != null) {
					UIEventListener
						.Get (mSelectHeroPageBase.mYuanButtonLeft).onPress
						+= mSelectHeroPageBase.OnYuanInfoPressed;
				}
			}
		}

		protected virtual void InitFSM ()
		{
			
		}
		
		public virtual void Update (float dt)
		{
			if (mFSM != null) {
				mFSM.UpdateMachine (dt);
			}
		}
		/// <summary>
		/// clean  all selecthero item and 5 bottom select item
		/// </summary>
		public virtual void CleanAllItems ()
		{
			// Clears the list first; the objects themselves are destroyed through the grid below.
			mAllSelectheroItemList.Clear();
			
			// Walks backwards so removing from children does not shift the indices still to visit.
			for (int i = mSelectHeroPageBase.mHeroGrid.children.Count - 1; i >= 0; --i) {
				GameObject obj = (GameObject)mSelectHeroPageBase.mHeroGrid.children [i];
				mSelectHeroPageBase.mHeroGrid.children.Remove (obj);
				GameObject.Destroy (obj);
			}
			
			mSelectHeroPageBase.mHeroGrid.children.Clear ();
			
			
			// Destroy is deferred to the end of the frame, so childCount does not drop during the
			// loop and counting down still visits each child once.
			for (int i = mSelectHeroPageBase.mBottomTeamGrid.childCount - 1; i >= 0; --i) {
				GameObject.Destroy (mSelectHeroPageBase.mBottomTeamGrid.GetChild (i).gameObject);
			}
		}
		
		public virtual void CreateAllTopHeroItems ()
		{
		}

		public virtual void CreateBottomTeamItems ()
		{
		}
		
		protected virtual int CompHeros (UIHero a, UIHero b)
		{
			// Combines m_config, mStar and mRace into one key; for example, m_config 5, mStar 3
			// and mRace 2 give 5302. Higher keys sort first, and ties fall back to ascending mID.
			int starA = a.m_config * 1000 + a.mStar * 100 + a.mRace;
			int starB = b.m_config * 1000 + b.mStar * 100 + b.mRace;
			
			if (starA != starB) {
				return starB.CompareTo (starA);
			}
			return a.mID.CompareTo (b.mID);
		}
		public void ShowGameObject (SelectHeroType sType, PositionType pType, GameObject obj)
		{
			// Shows obj for SHT_All, or when SHT_Qian, SHT_Zhong or SHT_Hou meets FRONT, MIDDLE or
			// REAR in that order, and hides it otherwise.
			if (sType == SelectHeroType.SHT_All ||
				(sType == SelectHeroType.SHT_Qian && pType == PositionType.FRONT) ||
				(sType == SelectHeroType.SHT_Zhong && pType == PositionType.MIDDLE) ||
				(sType == SelectHeroType.SHT_Hou && pType == PositionType.REAR)) {
				obj.SetActive (true);
			} else {
				obj.SetActive (false);
			}
		}
		
		protected virtual int CompItem (GameObject a, GameObject b)
		{
			// Item names hold hero ids. Any exception, such as a name that int.Parse rejects, is
			// logged and the two items are treated as equal.
			try{
				int ida = UIHero.GetHeroById (int.Parse (a.name)).mSortId;
				int idb = UIHero.GetHeroById (int.Parse (b.name)).mSortId;
				return ida.CompareTo (idb);
			}catch(Exception e) {
				Debug.Log ("[ERROR] " + e);
				return 0;
			}
		}
		
		public virtual Vector3 GetTeamPosition (int index)
		{
			// Out-of-range indexes fall back to slot 0 instead of throwing.
			if (index < 0 || index >= 5) {
				index = 0;
			}
			return mBottomItemsPosition [index];
		}
		
		public virtual List<int> GetHeroIDList (int index)
		{
			return null;
			
		}
		
		
		public virtual bool CouldSelectHero ()
		{
			// Item clicks are gated on this check.
			return mFSM.GetCurrentStateID() == StateID.UI_SELECT_HERO_IDLE ;
		}
		
		public virtual void Select (object item)
		{
			
		}
		
		public virtual void Select (object item, object mask)
		{
			
		}
		
		public virtual void Select (object item, object mask, object select)
		{
			
		}
		
		public virtual void Select (object item, object mask, object select, object is_item)
		{
			
		}
		
		public virtual void UnSelect (object item)
		{
			
		}
		
		public virtual void UnSelect (object item, object mask)
		{
			
		}
		
		public virtual void UnSelect (object item, object mask, object select)
		{
			
		}
		
		public virtual void UnSelect (object item, object mask, object select, object isItem)
		{
			
		}
		
		public virtual void ChangeType (SelectHeroType type)
		{
			// Ignored outside the idle state. Inside it, the current state is cast to
			// SelectHeroIdleBase and flagged to reset.
			if (mFSM.GetCurrentStateID () == StateID.UI_SELECT_HERO_IDLE) {
				mSelectHeroType = type;
				((SelectHeroIdleBase)mFSM.GetCurrentState ()).mShouldReset = true;
			}
		}
		
		public virtual void _RightBottomBtn ()
		{
		}
		
		/// <summary>
		/// Each team slot owns two labels in mYuanLabelList, at limit * 2 and limit * 2 + 1. Employ
		/// items and heroes without relations clear both. Otherwise, each of the hero's relations,
		/// in table order, writes to limit * 2 + i and is colored complete or incomplete. numYuan
		/// counts the complete relations.
		/// </summary>
		public virtual void RefreshYuanInfo ()
		{
			int numYuan = 0;
			int limit = 0;
			for (limit = 0; limit < mBottomTeamHeroItemList.Count; limit++) {
				if (mBottomTeamHeroItemList [limit].GetComponent<SelectheroItemBase> ().m_bIsEmploy) {
					mSelectHeroPageBase.mYuanLabelList [limit * 2].text = string.Empty;
					mSelectHeroPageBase.mYuanLabelList [limit * 2 + 1].text = string.Empty;
				} else {
					int heroId = mBottomTeamHeroItemList [limit].GetComponent<SelectheroItemBase> ().mHero.mID;
					// check is hero has yuan;
					if(!RelationData.mDictRelationList.ContainsKey(heroId)){
						mSelectHeroPageBase.mYuanLabelList [limit * 2].text = string.Empty;
						mSelectHeroPageBase.mYuanLabelList [limit * 2 + 1].text = string.Empty;
						continue;
					}
					mSelectHeroPageBase.mYuanLabelList [limit * 2].text = string.Empty;
					mSelectHeroPageBase.mYuanLabelList [limit * 2 + 1].text = string.Empty;
					//根据缘分表格的数据顺序来解析缘分的信息
					for (int i = 0; i < RelationData.mDictRelationList [heroId].Count; i++) {
						List<int> needHeros = RelationData.mDictRelationList [heroId][i].GetAllNeedHeroId ();
						bool yuanStatus = true;
						// A relation is complete only when every id it needs is in
						// mSelectedHeroIDs; an empty list counts as complete.
						foreach (int id in needHeros) {
							if (!mSelectedHeroIDs.Contains (id)) {
								yuanStatus = false;
								break;
							}
						}
						Debug.Log(limit + " " + i);
						if (yuanStatus) {
							mSelectHeroPageBase.mYuanLabelList [limit * 2 + i].text = RichTextColorData.GetColoredRichText (RelationData.mDictRelationList [heroId] [i].mName, RichTextColorData.sRelationColor);
							numYuan += 1;
						} else {
							mSelectHeroPageBase.mYuanLabelList [limit * 2 + i].text = RichTextColorData.GetColoredRichText (RelationData.mDictRelationList [heroId] [i].mName, RichTextColorData.sRelationIncompleteColor);
						}
					}
				}
			}
			// Clears the label pairs of the empty slots up to 5, so mYuanLabelList needs at least
			// 10 labels.
			for (; limit < 5; limit++) {
				mSelectHeroPageBase.mYuanLabelList [limit * 2].text = string.Empty;
				mSelectHeroPageBase.mYuanLabelList [limit * 2 + 1].text = string.Empty;
			}
			mSelectHeroPageBase.mNumOfYuanLabel.text = numYuan.ToString ();
		}
			
			
			
		
	}
}
