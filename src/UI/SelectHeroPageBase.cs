/*
 * Page behaviour for select-hero screens. Each frame it forwards the delta time to its controller,
 * and it also handles the screen's shared widgets. It toggles the type buttons, totals the team's
 * power into mTeamTotalPToWar, opens the relation window, and shows relation details for the team
 * slot under the pointer. The static mEmployHero holds the chosen employ hero, which items read to
 * allow at most one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI
{
	//这个类是从scrollview中分离出来的
	public partial class SelectHeroPageBase : Page
	{
		
		public SimpleGrid mHeroGrid;
		public GameObject mHeroItem;
		
		public Transform mBottomTeamGrid;
		public GameObject[] mButtonSelectItem;
		public UILabel mTeamTotalPToWar;
		
		/// <summary>
		/// Static, so it persists across page instances until something sets it again.
		/// </summary>
		public static UIEmploy mEmployHero;
		
		protected SelectHeroCtrlBase mSelectHeroCtrl;
		
		private const float ITEMWIDTH = 150;
		private const float START_POS = -360;
		public List<UILabel> mYuanLabelList;
		public UILabel mNumOfYuanLabel;
		public GameObject mYuanWindow;
		public GameObject mYuanButtonLeft;
		private Camera cachedCamera;
		
		
		public SelectHeroPageBase ()
		{
			
		}
		
		protected virtual void Update ()
		{
			// mSelectHeroCtrl is not assigned here; while it is null, no update runs.
			if (mSelectHeroCtrl != null) {
				mSelectHeroCtrl.Update (Time.deltaTime);
			}
		}
		
		
		
		public virtual void ShowTypeBtn (SelectHeroType value)
		{
			int intValue = (int)value;
			
			// Only the button whose index equals the enum's integer value stays active.
			for (int i = 0; i < mButtonSelectItem.Length; ++i) {
				if (i == intValue) {
					mButtonSelectItem [i].SetActive (true);
				} else {
					mButtonSelectItem [i].SetActive (false);
				}
			}
		}
		
		public virtual void ResetGridViewToTop ()
		{
			
		}
		
		/// <summary>
		/// Employ items add mMaxPower, and regular heroes add m_power. For each relation whose
		/// needed heroes are all in the team, each relation hero adds the truncated num * mA + mB;
		/// for example, power 1000 with mA 0.1 and mB 20 adds 120. Each team hero that owns the
		/// relation adds the bonus again.
		/// </summary>
		public virtual void RefreashTeamScore ()
		{
			int value = 0;
			List<int> heroIds = new List<int> ();
			List<int> relationHeroIds = new List<int> ();
			foreach(GameObject i in mSelectHeroCtrl.mBottomTeamHeroItemList) {
				if (i.GetComponent<SelectheroItemBase>().m_bIsEmploy) {
					value += i.GetComponent<SelectheroItemBase>().mEmployData.mMaxPower;
				} else {
					heroIds.Add(i.GetComponent<SelectheroItemBase>().mHero.mID);
				}
				
			}
			foreach(int id in heroIds) {
				value += UIHero.GetHeroById(id).m_power;
				if(!RelationData.mDictRelationList.ContainsKey(id)){
					continue;
				}
				foreach(RelationData data in RelationData.mDictRelationList[id]){
					List<int> needHeros = data.GetAllNeedHeroId();
					bool enable = true;
					foreach(int itemId in needHeros){
						// Employ heroes are not in heroIds, so they never complete a relation
						// here.
						if(!heroIds.Contains(itemId)){
							enable = false;
							break;
						}
					}
					if(enable) {
						foreach(RelationHero roleHero in data.mHeros){
							int addNum = 0;
							UIHero hero = UIHero.GetHeroById(roleHero.mID);
							if(hero == null){
								continue;
							}
							int num = hero.m_power;
							addNum = (int)(num * roleHero.mA) + roleHero.mB;
							
							
							value += addNum;
						}
					}
				}
			}
			mTeamTotalPToWar.text = value.ToString ();
		}
		
		
		public void RightBottomBtn ()
		{
			mSelectHeroCtrl._RightBottomBtn ();
		}
		
		
		public virtual void OnYuanButtonClick ()
		{
			if (mYuanWindow != null) {
				mYuanWindow.GetComponent<YuanDetailWindow> ().Init(mSelectHeroCtrl.mSelectedHeroIDs);
				mYuanWindow.SetActive (true);
			}
		}
		
		/// <summary>
		/// Raises the yuan info pressed event.
		/// </summary>
		/// <param name='sender'>
		/// Sender.
		/// </param>
		/// <param name='isDown'>
		/// Is down.
		/// </param>
		public virtual void OnYuanInfoPressed(GameObject sender, bool isDown)
		{
			if(isDown == true){
				Vector3 screenPos = Camera.ScreenToWorldPoint(Input.mousePosition);
				Vector3 localpos = sender.transform.InverseTransformPoint(screenPos);
				// Gets the slot column from the pointer's x in the button's local space, using
				// columns 150 wide starting at -360; for example, x = -60 gives 2. Columns outside
				// 0 to 4 are ignored.
				int index = (int)Mathf.FloorToInt((localpos.x - START_POS)/ ITEMWIDTH);
				if(index < 0 || index > 4)
					return;
				// Flips the column to a 1-based count from the other end: column 0 becomes 5 and
				// column 4 becomes 1. This matches the right-to-left slot order, so heroIds[index
				// - 1] reads the team item under the pointer.
				index = 5 - index;
				Debug.Log(index);
				List<int> heroIds = new List<int>();
				foreach(GameObject item in mSelectHeroCtrl.mBottomTeamHeroItemList){
					if(item.GetComponent<SelectheroItemBase>().m_bIsEmploy){
						// -1 marks employ slots, which show no relation info.
						heroIds.Add(-1);
						continue;
					}
					heroIds.Add(item.GetComponent<SelectheroItemBase>().mHero.mID);
				}
				// Slots beyond the current team size are ignored.
				if(heroIds.Count < index){
					return;
				}
				if(heroIds[index -1] == -1){
					return;
				}
				if(!RelationData.mDictRelationList.ContainsKey(heroIds[index - 1])){
					return;
				}
				DescManager.Instance.CallYuanInfoDesc(transform,
				                                      Vector3.zero,
				                                      RelationData.mDictRelationList[heroIds[index - 1]]);
			}else{
				// Releasing the press hides the description.
				DescManager.Instance.HideDesc();
			}
			
		}
		
		
		
		/*---------------- General Function ---------------------*/
		
		private Camera Camera
		{
			// Resolves the UI camera on first use and caches it; a null result is looked up again
			// on the next call.
			get
			{
				if (cachedCamera != null)
					return cachedCamera;
				
				cachedCamera = UICamera.UICam.mCam;
				return cachedCamera;
			}
		}
		
	}
}
