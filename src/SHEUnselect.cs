/*
 * The unselect state of the expedition picker removes a hero from the top team row. Enter records
 * the id of m_NewHero, and for a mercenary it clears the static m_EmploySelectedHero.
 * DestroyBottomItem removes the top object in one of two ways. After a drag, it removes the moved
 * object and releases the matching bottom item. After a click, it finds the top object by the id
 * in its name. Either way, the control's team id list is then rebuilt without the chosen
 * mercenary.
 */
using UnityEngine;
using UI;
using System.Collections.Generic;

public class SHEUnselect : SelectHeroUnselectBase {
	SelectHeroExpeditionCtrl m_Expedition;

	/// <summary>
	/// GetMoveObjs and DestroyBottomItem both read this, so Enter fills it before the base state
	/// runs.
	/// </summary>
	int removeObjID = 0;

	public SHEUnselect(StateID stateId, FSMControl parent):base(stateId, parent)
	{
		this.m_Expedition = (SelectHeroExpeditionCtrl)m_parent;
	}

	public override void Enter ()
	{
		if(m_Expedition.isEmoloy)
		{
			removeObjID = ((UIEmploy)m_Expedition.m_NewHero).heroID;
		}else{
			removeObjID = ((UIHero)m_Expedition.m_NewHero).id;
		}

		base.Enter ();

		if(m_Expedition.isEmoloy)
		{
			SelectHeroPageBase.m_EmploySelectedHero = null;
		}
	}

	protected override void SetTargetObj ()
	{
		// The object that moves out is the control's m_InitPos, which the drag path later
		// destroys.
		m_MoveObj = m_Expedition.m_InitPos;
	}

	protected override void SetTeamList()
	{
		this.m_TopObjList = m_Expedition.m_TopTeamList;
		this.m_TopTeam = m_Expedition.initHeroIDInTeam;
	}

	protected override void GetMoveObjs ()
	{
		SetUnselectHeroID(removeObjID);
		base.GetMoveObjs ();
	}

	protected override void DestroyBottomItem ()
	{
		if(m_Expedition.isDraged)//判断是否是通过拖动移动
		{
			if(m_Expedition.isEmoloy)
			{
				foreach (var item in m_Expedition.m_BottomObjList) {
					if(int.Parse(item.name) == removeObjID){
						SHEEmployItem empTemp = item.GetComponent<SHEEmployItem>();
						// A bottom mercenary is released only when its queue index and hero id
						// both match the selected mercenary, so other entries with the same id are
						// left alone.
						if(empTemp != null && SelectHeroPageBase.m_EmploySelectedHero != null 
						   && empTemp.m_EmployedInfo.queueIndex == SelectHeroPageBase.m_EmploySelectedHero.queueIndex
						   && empTemp.m_EmployedInfo.heroID == SelectHeroPageBase.m_EmploySelectedHero.heroID)
						{
							empTemp.ForTopUnselect();
						}
					}
				}
			}else{
				foreach (var item in m_Expedition.bottomHeroItemList) {
					if(int.Parse(item.name) == removeObjID){
						SHEItem empTemp = item.GetComponent<SHEItem>();
						if(empTemp != null)
						{
							empTemp.ForTopUnselect();
						}
					}
				}
			}
			// Removes and destroys m_MoveObj itself, not the item found by id as in the click
			// path.
			m_TopObjList.Remove(m_MoveObj);
			GameObject.Destroy(m_MoveObj);
			// After a drag, as on the click path, the mercenary's id is left out of the team list.
			m_TopTeam.Clear();
			foreach (var item in m_TopObjList) {
				if(SelectHeroPageBase.m_EmploySelectedHero != null && SelectHeroPageBase.m_EmploySelectedHero.heroID == int.Parse(item.name)){
					continue;
				}
				m_TopTeam.Add(int.Parse(item.name));
			}
		}else{
			List<int> tempTeamList = m_Expedition.initHeroIDInTeam;
			List<GameObject> tempObjList = m_Expedition.m_TopTeamList;
			GameObject removedObj = null;
			foreach (var item in tempObjList) {
				if(int.Parse(item.name) == removeObjID){
					removedObj = item;
					break;
				}
			}
			// If no name matches, removedObj stays null when it is passed to Remove and Destroy.
			tempObjList.Remove(removedObj);
			GameObject.Destroy(removedObj);
			tempTeamList.Clear();
			foreach (var item in tempObjList) {
				int itemID = int.Parse(item.name);
				if(SelectHeroPageBase.m_EmploySelectedHero != null){
					if(SelectHeroPageBase.m_EmploySelectedHero.heroID == itemID){
						continue;
					}
				}
				tempTeamList.Add(int.Parse(item.name));
			}
		}
	}

}
