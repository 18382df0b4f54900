/*
 * The select state of the expedition picker. It adds the newly chosen hero, held on the control as
 * m_NewHero, to the top team row. Enter binds the control's shared top object list and team id
 * list and records the new hero's id. CreateObject instantiates and sorts the item, rebuilds the
 * team ids, and queues the new item to move to its slot. GetMoveObjsAfterCreated then queues every
 * item after it to shift into its own slot. Exit publishes a chosen mercenary through the static
 * m_EmploySelectedHero.
 */
using UnityEngine;
using UI;


public class SHESelect : SelectHeroSelectBase {

	SelectHeroExpeditionCtrl m_Expeditiom;

	/// <summary>
	/// Reset to -1 in Enter, and set to the hero id only when a mercenary item is created.
	/// </summary>
	int m_CreatedObjID;

	int m_NewHeroID;

	public SHESelect(StateID stateId, FSMControl parent):base(stateId, parent)
	{

	}

	public override void Enter ()
	{
		m_CreatedObjID = -1;
		this.m_Expeditiom = (SelectHeroExpeditionCtrl)m_parent;
		// These are the control's own lists, not copies, so the changes in CreateObject are seen
		// by the control and by the other states.
		this.m_TopObjList = this.m_Expeditiom.m_TopTeamList;
		this.m_InitHeroIDInTeam = this.m_Expeditiom.initHeroIDInTeam;
		SetNewHeroID();
		base.Enter();
	}

	void SetNewHeroID()
	{
		// isEmoloy decides whether m_NewHero is cast as a UIEmploy or as a UIHero. The same test
		// is repeated in Exit and CreateObject.
		if(m_Expeditiom.isEmoloy)
		{
			this.m_NewHeroID = ((UIEmploy)m_Expeditiom.m_NewHero).heroID;
		}else{
			this.m_NewHeroID = ((UIHero)m_Expeditiom.m_NewHero).id;
		}
	}

	public override void Exit ()
	{
		base.Exit ();
		if(m_Expeditiom.isEmoloy)
		{
			// Done after base.Exit. It is the point where the item checks in SHEEmployItem and
			// SHEItem start refusing a second mercenary.
			SelectHeroPageBase.m_EmploySelectedHero = (UIEmploy)m_Expeditiom.m_NewHero;
		}
	}


	ExpeditionHeroInfo GetExpditionInfo(int heroId)
	{
		// A linear scan of the current expedition heroes. It returns the first one with a matching
		// id, or null when there is none.
		foreach (var item in StaticData.m_CurZtdData.expeditionHeroList.Values) {
			if(heroId == item.heroInfo.id)
			{
				return item;
			}
		}
		return null;
	}

	public override void  CreateObject(){

		GameObject newObj = GameObject.Instantiate(m_parent.m_TopScrollView.m_ItemPre) as GameObject;
		SHEItem heroItem = newObj.GetComponent<SHEItem>();
		if(heroItem != null)
		{
			int tempID = 0;
			if(m_Expeditiom.isEmoloy)
			{
				UIEmploy temp = (UIEmploy)m_Expeditiom.m_NewHero;
				// Passing isTop as true makes SHEItem read the UIEmploy record. The HP and anger
				// it sets are then overwritten just below.
				heroItem.Init(m_Expeditiom,temp,true,true,true);
				tempID = temp.heroID;
				if(UIEmploy.GetEmployExpeditionHeroInfo() != null)
				{
					ExpeditionHeroInfo employedExpedtionHeroInfo = UIEmploy.GetEmployExpeditionHeroInfo();
					UIEmploy employedItem = UIEmploy.GetEmpeditionEmploy();
					heroItem.SetHpPercent(employedItem.heroHP/100f);
					heroItem.SetAngerPercent(employedItem.heroAnger /100f);
				}else{
					// With no expedition record, the mercenary starts at full HP (1.0) and empty
					// anger (0).
					heroItem.SetHpPercent(100/100f);
					heroItem.SetAngerPercent(0/100f);
				}
			}else{
				UIHero temp = (UIHero)m_Expeditiom.m_NewHero;
				tempID = temp.id;
				ExpeditionHeroInfo expedtionHeroInfo = GetExpditionInfo(temp.id);
				heroItem.Init(m_Expeditiom,expedtionHeroInfo,true,true,false);
			}

			newObj.transform.position = m_Expeditiom.m_InitPos.transform.position;
			// Setting transform.parent keeps the world position, so the localPosition read later
			// is the start point expressed in grid space.
			newObj.transform.parent = m_parent.m_TopScrollView.m_Grid.transform;
			newObj.transform.localScale = Vector3.one;
			if(m_Expeditiom.isEmoloy)
			{
				// The object name is the hero id as a string. Later code finds items by int.Parse
				// of this name.
				newObj.name = (((UIEmploy)m_Expeditiom.m_NewHero).heroID).ToString();
				m_CreatedObjID = ((UIEmploy)m_Expeditiom.m_NewHero).heroID;
			}else{
				newObj.name = (((UIHero)m_Expeditiom.m_NewHero).id).ToString();
			}
		}
		//添加到列表
		m_TopObjList.Add(newObj);
		//对列表排序
		m_TopObjList.Sort(CompList);
		//更新topid
		m_InitHeroIDInTeam.Clear();
		foreach (var objItem in m_TopObjList) {
			SelectheroItemBase tempItem = objItem.GetComponent<SelectheroItemBase>();
			if(tempItem != null)
			{
				if(tempItem.isEmploy)
					continue;
				m_InitHeroIDInTeam.Add(tempItem.m_HeroInfo.id);
			}
		}

		Vector3 kCurPosition = newObj.transform.localPosition;
		Debug.Log("[DEBUG] kCurPosition:"+kCurPosition);

		int targetObjInTeamIndex = 0;
		if(m_TopObjList != null)
		{
			// Finds the new hero's slot after sorting. For example, if the sorted names are 12, 7,
			// 30 and the new id is 7, the index is 1. A miss leaves the index at 0.
			for (int i = 0; i < m_TopObjList.Count; i++) {
				if( m_NewHeroID == int.Parse(m_TopObjList[i].name)){
					targetObjInTeamIndex = i;
					break;
				}
			}
		}

		Vector3 targetPosition = m_parent.GetTeamPosition(targetObjInTeamIndex);
		m_goGoingToMove.Add(newObj);
		m_orgPosition.Add(kCurPosition);
		m_destPosition.Add(targetPosition);

		m_GoingToMoveNum ++;
	}

	public override void  GetMoveObjsAfterCreated(){
		if(m_TopObjList != null)
		{
			int tempInt = -1;
			for (int i = 0; i < m_TopObjList.Count; i++) {
				if(m_NewHeroID == int.Parse(m_TopObjList[i].name)){
					tempInt = i;
					break;
				}
			}
			if(tempInt == -1)
				return;
			// Only the items after the new one move. For example, with 4 items and the new one at
			// index 1, items 2 and 3 move to GetTeamPosition(2) and GetTeamPosition(3). A missing
			// id queues nothing.
			for (int i = tempInt+1; i < m_TopObjList.Count; i++) {
				m_goGoingToMove.Add(m_TopObjList[i]);
				Vector3 temp = m_TopObjList[i].transform.localPosition;
				m_orgPosition.Add(temp); 
				m_destPosition.Add(m_parent.GetTeamPosition(i));
				m_GoingToMoveNum ++;
			}
		}
	}
}
