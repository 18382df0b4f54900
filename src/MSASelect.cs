/*
 * Runs the state-machine states that add a hero to the bottom team bar and remove one from it.
 * MSASelect creates a bottom item from newHeroData, adds it to teamList and sorts the list. It
 * then rebuilds teamIdList without hired heroes and queues moves: the new item goes to its slot
 * and the items after it shift along. MSAUnselect finds the bottom item whose name parses to the
 * hero id, destroys it, rebuilds the id list, and frees the hire slot when the hero was hired.
 * Both states depend on every item being named by its numeric hero id.
 */
using UnityEngine;

public class MSASelect : SelectHeroSelectBase{
	
	MineralSelectAttackCtrl		MSACtrl;
	int					preIntensifyHeroId;//前面一个强化英雄的ID
	int					currentIntensifyHeroId;
	public MSASelect(StateID id,FSMControl ownerState)
	:	base(id,ownerState)
	{
	}
	
	public override void Enter() 
	{
		preIntensifyHeroId = -1;
		
		// MSACtrl is set here and not in the constructor, so Exit relies on Enter having run
		// first.
		MSACtrl		=	(MineralSelectAttackCtrl)ownerState;
		teamList		=	MSACtrl.teamList;
		teamIdList 	= 	MSACtrl.teamIdList;
		SetNewHeroID();
		
		base.Enter();
	}
	
	public override void Exit()
	{
		base.Exit();
		if(MSACtrl.isEmployHero)
		{
			// Records the hired hero so MSAEmployItem refuses a second hire.
			UI.SelectHeroPageBase.currentHeroEmploy = ((MineralAttackHero)MSACtrl.newHeroData).emp;
		}
	}
	void SetNewHeroID()
	{
		currentIntensifyHeroId = ((MineralAttackHero)MSACtrl.newHeroData).heroId;
	}
	
	public override void CreateObject()
	{
		GameObject root			=	null;
		root = GameObject.Instantiate(ownerState.mpBottomPage.prefab) as GameObject;
		
		MSAItem menu			=	root.GetComponent<MSAItem>() as MSAItem;
		if(menu!=null)
		{
			// The hero is treated as top-page data only when it is hired, so a hired hero reads
			// its emp record.
			menu.Init(MSACtrl,MSACtrl.newHeroData,true,true,MSACtrl.isEmployHero);
			
			// The item is placed at TeamBarActive's world position before it is reparented, so its
			// local position becomes the start of its move.
			root.transform.position			=	MSACtrl.TeamBarActive.transform.position;
			root.transform.parent			=	ownerState.mpBottomPage.pHeroNode;
			root.transform.localScale		=	Vector3.one;
			root.name						=	((MineralAttackHero)MSACtrl.newHeroData).heroId+string.Empty;
			
			if(MSACtrl.isEmployHero)
			{
				preIntensifyHeroId = ((MineralAttackHero)MSACtrl.newHeroData).heroId;
				MineralAttackHero hero = (MineralAttackHero)MSACtrl.newHeroData;
				menu.SetHP(hero.HP>1?(hero.HP/100):hero.HP);
				menu.SetMP(hero.MP>1?(hero.MP/100):hero.MP);
			}
		}
		
		teamList.Add(root);
		teamList.Sort(new System.Comparison<GameObject>(CompList));
		
		// Hired items are skipped, so the list holds only the nIDs of the player's own heroes.
		teamIdList.Clear();
		for(int i=0;i<teamList.Count;i++)
		{
			SelectheroItemBase item = teamList[i].GetComponent<SelectheroItemBase>() as SelectheroItemBase;
			if(item != null)
			{
				if(item.bEmployHero)
					continue;

				teamIdList.Add(item.heroBase.nID);
			}
		}
		
		Vector3 kCurPosition = root.transform.localPosition;
		Debug.Log("[DEBUG] kCurPosition:"+kCurPosition);
		
		int index = 0;
		if(teamList!=null)
		{
			for(int i=0;i<teamList.Count;i++)
			{
				// int.Parse throws if any item name is not numeric. If no item matches, index
				// stays 0.
				if(currentIntensifyHeroId == int.Parse(teamList[i].name))
				{
					index = i;
					break;
				}
			}
		}
		
		Vector3 kTargtetPosition= ownerState.GetTeamPosition(index);
		
		moveObjs.Add(root);
		
		sourcePosition.Add(kCurPosition);
		targetPosition.Add(kTargtetPosition);

		moveObjCount ++;
		
	}
	
	/// <summary>
	/// Queues every item after the new one to move to the slot of its index. For example, with four
	/// items and the new one at index 1, items 2 and 3 move to slots 2 and 3.
	/// </summary>
	public override void GetMoveObjsAfterCreated()
	{
		if(teamList != null)
		{
			int index = -1;
			for(int i=0;i<teamList.Count;i++)
			{
				if(int.Parse(teamList[i].name) == currentIntensifyHeroId)
				{
					index = i;
					break;
				}
			}
			// If the new item isn't found, nothing is queued.
			if(index == -1)
				return;

			for(int i = index + 1;i<teamList.Count;i++)
			{
				moveObjs.Add(teamList[i]);
				Vector3 k = teamList[i].transform.localPosition;
				sourcePosition.Add(k);
				targetPosition.Add(ownerState.GetTeamPosition(i));
				moveObjCount ++;
			}
		}
	}
}

public class MSAUnselect : SelectHeroUnselectBase {
	
	private	MineralSelectAttackCtrl		MSACtrl;
	private	int preIntensifyHeroId;//前面一个强化英雄的ID
	public MSAUnselect(StateID id,FSMControl ownerState)
	:	base(id,ownerState)
	{
		MSACtrl	=	(MineralSelectAttackCtrl)ctrlBase;
	}
	
	public override void Enter()
	{
		// The hero id is stored here for the GetMoveObjs and DestroyBottomItem overrides.
		preIntensifyHeroId = ((MineralAttackHero)MSACtrl.newHeroData).heroId;
		base.Enter();
		if(MSACtrl.isEmployHero)
		{
			// Frees the hire slot so another hired hero can be chosen.
			UI.SelectHeroPageBase.currentHeroEmploy = null;
		}
	}
	
	protected override void SetTargetObj()
	{
		targetObj		=	MSACtrl.TeamBarActive;
	}
	
	protected override void SetTeamList()
	{
		teamList			=	MSACtrl.teamList;
		teamIdList	=	MSACtrl.teamIdList;
	}
	
	protected override void GetMoveObjs()
	{
		SetUnselectHeroID(preIntensifyHeroId);	
		base.GetMoveObjs();
	}
	protected override void DestroyBottomItem()
	{
		// On a top unselect, the matching top-list row is reset and the TeamBarActive object is
		// destroyed.
		if(MSACtrl.isTopUnselect)
		{
			if(MSACtrl.isEmployHero)
			{
				foreach(GameObject go in MSACtrl.employItems)
				{
					if(int.Parse(go.name) == preIntensifyHeroId)
					{
						MSAEmployItem item = go.GetComponent<MSAEmployItem>() as MSAEmployItem;
						if(item != null)
						{
							if(UI.SelectHeroPageBase.currentHeroEmploy != null)
							{
								//英雄ID相同且雇佣的ID相同，防止重复点击删除
								 if(item.heroEmploy.emperId == UI.SelectHeroPageBase.currentHeroEmploy.emperId
								&& item.heroEmploy.heroId == UI.SelectHeroPageBase.currentHeroEmploy.heroId)
								{
									item.ForTopUnselect();
								}
							}
						}
					}
				}
			}else{
				foreach(GameObject go in MSACtrl.teamItems)
				{
					if(int.Parse(go.name) == preIntensifyHeroId)
					{
						MSAItem item = go.GetComponent<MSAItem>() as MSAItem;
						if(item != null)
						{
							item.ForTopUnselect();
						}
					}
				}
			}
			
			teamList.Remove(targetObj);
			GameObject.Destroy(targetObj);
			
			//重新加载positionItem数组
			teamIdList.Clear();
			// Names are parsed as hero ids, and the recorded hired hero is left out.
			foreach(GameObject item in teamList)
			{
				// The hired hero is left out of the ID list here too.
				if(UI.SelectHeroPageBase.currentHeroEmploy == null || UI.SelectHeroPageBase.currentHeroEmploy.heroId != int.Parse(item.name))
				{
					teamIdList.Add(int.Parse(item.name));
				}
			}
		}
		else
		{
			// On a bottom unselect, the first team item named by the hero id is removed and
			// destroyed, and then the id list is rebuilt.
			System.Collections.Generic.List<int> idList = MSACtrl.teamIdList;
			System.Collections.Generic.List<GameObject> objList = MSACtrl.teamList;
			GameObject removeObj = null;
			foreach(GameObject go in objList)
			{
				if(int.Parse(go.name) == preIntensifyHeroId)
				{
					removeObj = go;
					break;
				}
			}
			objList.Remove(removeObj);
			GameObject.Destroy(removeObj);
			
			idList.Clear();
			foreach(GameObject go in objList)
			{
				int heroId = int.Parse(go.name);
				if(UI.SelectHeroPageBase.currentHeroEmploy == null || UI.SelectHeroPageBase.currentHeroEmploy.heroId != heroId)
				{
					idList.Add(heroId);
				}
			}
		}
	}
}
