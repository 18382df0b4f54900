/*
 * Idle state of the normal select-hero screen, which also steers the newbie guide. Enter runs the
 * base idle entry, shows the confirm panel only for the employ type, then checks guide dialog
 * flags 0 and 4 from StaticData. While a step is pending and the team has room, it points the
 * guide at the first top item that is not selected, measuring its position in the guide root's
 * space. Otherwise it shows a fixed pointer or hides the guide.
 */
using UI;
using UnityEngine;

public class SHNIdle : SelectHeroIdleBase
{
	private SelectHeroNormalCtrl mCtrl;
	public SHNIdle (StateID sid, FSMControl fsm) : base (sid, fsm)
	{
		// mBase is cast once here, so this state only works with a SelectHeroNormalCtrl.
		mCtrl = (SelectHeroNormalCtrl)mBase;
	}

	public override void Enter ()
	{
		
		base.Enter ();
		((SelectHeroNormalPage)mCtrl.mSelectHeroPageBase).m_SurePanel.SetActive (mCtrl.mSelectHeroType == SelectHeroType.SHT_Employ);
		// While guide step 0 is pending, the guide points at a free item, or at a fixed spot once
		// there is no room.
		if (!StaticData.mCustomVariable.mNewbie.mbHasCompleteDialogID [0]) {
			// Room means fewer than 5 team items and fewer team items than top items; for example,
			// 3 team items with 4 heroes listed leaves room.
			if (mCtrl.mBottomTeamHeroItemList.Count < 5 && mCtrl.mBottomTeamHeroItemList.Count < mCtrl.mAllSelectheroItemList.Count) {
				Vector3 lp = Vector3.zero; bool exitence = false;
				foreach(GameObject tempobj in mCtrl.mAllSelectheroItemList){
					if(!ItemIsSelected(tempobj.GetComponent<SelectheroItemBase>()))
					{
						Transform tempParent = tempobj.transform.parent;
						// The item is re-parented briefly to read its localPosition in the guide
						// root's space, then the old parent is restored. The first unselected item
						// wins.
						tempobj.transform.parent = UI.GuideManager.Instance.mRootTrans.transform;
						lp = tempobj.transform.localPosition;
						tempobj.transform.parent = tempParent;
						exitence = true;
						break;
					}
				}
				if(exitence){
					GuideManager.Instance.ShowGuide(lp,LanguageTools.GetText(1210), new Vector3(-450,-167,0));
				}
				else{
					GuideManager.Instance.HideGuide();
				}
			} else {
				GuideManager.Instance.ShowGuide(new Vector3(460,-225,0), LanguageTools.GetText(1211),new Vector3(-450,-167,0));
			}
		} else if(!StaticData.mCustomVariable.mNewbie.mbHasCompleteDialogID [4] && StaticData.mCustomVariable.mNewbie.mbHasCompleteDialogID [0]){
			if (mCtrl.mBottomTeamHeroItemList.Count < 5 && mCtrl.mBottomTeamHeroItemList.Count < mCtrl.mAllSelectheroItemList.Count) {
				Vector3 lp = Vector3.zero; bool exitence = false;
				foreach(GameObject tempobj in mCtrl.mAllSelectheroItemList){
					if(!ItemIsSelected(tempobj.GetComponent<SelectheroItemBase>()))
					{
						Transform tempParent = tempobj.transform.parent;
						tempobj.transform.parent = UI.GuideManager.Instance.mRootTrans.transform;
						lp = tempobj.transform.localPosition;
						tempobj.transform.parent = tempParent;
						exitence = true;
						break;
					}
				}
				if(exitence){
					GuideManager.Instance.ShowGuide(lp,LanguageTools.GetText(1218), new Vector3(-450,-167,0));
					GuideManager.Instance.mCouldDrag = true;
				}
				else{
					GuideManager.Instance.HideGuide();
				}
			} else {
				GuideManager.Instance.HideGuide();
			}
		}
		else {
			GuideManager.Instance.HideGuide();
		}
		
	}
	
	/// <summary>
	/// Every item type other than Top_Unselect counts as selected.
	/// </summary>
	private bool ItemIsSelected(SelectheroItemBase temp)
	{
		SelectHeroItemBaseType type = temp.mItemType;
		
		switch (type) {
		case SelectHeroItemBaseType.Top_Unselect:
			return false;
		default:
			break;
		}
		
		return true;
	}
}
