/*
 * FSM state that adds a chosen defender to the bottom team. Enter binds the controller's bottom
 * card list and id list. CreateObject spawns the new card at the first-hero spot and queues its
 * move to its sorted slot. GetMoveObjsAfterCreated queues each later card to shift to its new
 * index. Queued moves go into the parallel lists moveTargets, moveStarts and moveEnds at matching
 * indexes, and allShipCount counts them.
 */
using UnityEngine;

using UI;

/// <summary>
/// 选择防守英雄
/// </summary>
public class MSDSelect : SelectHeroSelectBase
{
	private MineralSelectDefendCtrl ctll;

	/// <summary>
	/// Id left out when iList is rebuilt; Enter resets it to -1, meaning none.
	/// </summary>
	private int lastMoveHeroId;

	/// <summary>
	/// Id of the hero being added. CreateObject and GetMoveObjsAfterCreated find its card by
	/// matching it against card names.
	/// </summary>
	private int curHeroId;

	public MSDSelect(StateID id, FSMControl co) : base(id, co)
	{

	}

	public override void Enter()
	{
		lastMoveHeroId = -1;
		ctll = (MineralSelectDefendCtrl)ctl;
		// Temp_obj and iList refer to the controller's own lists, so the adds, sorts and clears
		// below change the controller's team data.
		Temp_obj = ctll.m_dictedBottomTeamHeros;
		iList = ctll.kGetList;
		// curHeroId must be set before CreateObject and GetMoveObjsAfterCreated search Temp_obj
		// for it.
		SetNewHeroID();
		base.Enter();
	}

	private void SetNewHeroID()
	{
		// Reads the hero id from the value the controller just chose; it must be a
		// MinermiraViosHero.
		curHeroId = ((MinermiraViosHero)ctll.curvalue).id;
	}
	/// <summary>
	/// 创建对象
	/// </summary>
	public override void CreateObject()
	{
		GameObject m_item = null;
		m_item = UnityEngine.Object.Instantiate(ctl.curPage.m_HeroItemPerfab) as GameObject;
		MSDItem m_msda = m_item.GetComponent<MSDItem>();
		//初始化上坐标
		if (m_msda != null)
		{
			m_msda.Init(ctll, ctll.curvalue, true, true, false, false);
			// The card is placed at the marker's world position before reparenting. Setting
			// transform.parent keeps that world position, so the localPosition read below is the
			// marker's spot inside grdMean.
			m_item.transform.position = ctll.m_FirstHeroPos.transform.position;
			m_item.transform.parent = ctl.curPage.grdMean.transform;
			m_item.transform.localScale = Vector3.one;
			// The name holds the hero id, which later loops read back with int.Parse.
			m_item.name = ((MinermiraViosHero)ctll.curvalue).id.ToString();
		}
		Temp_obj.Add(m_item);
		// After sorting, iList is rebuilt in the same order, so the id list follows card order.
		Temp_obj.Sort(CompList);
		iList.Clear();
		foreach (var item in Temp_obj)
		{
			int hid = int.Parse(item.name);
			if (lastMoveHeroId != -1 && lastMoveHeroId == hid) continue;
			iList.Add(hid);
		}
		//获取起始坐标
		Vector3 startPos = m_item.transform.localPosition;
		Debug.Log("[DEBUG] kCurPosition:" + startPos);
		//获取终止坐标
		int targetIndex = 0;
		// targetIndex is the new card's place in the sorted list. Example: sorted ids 12, 30, 45
		// with curHeroId 30 give index 1 and end point GetTeamPosition(1). If the id is not found,
		// index 0 is used.
		if (Temp_obj != null)
		{
			for (int c = 0; c < Temp_obj.Count; c++)
			{
				if (curHeroId == int.Parse(Temp_obj[c].name))
				{
					targetIndex = c;
					break;
				}
			}
		}
		Vector3 endPos = ctl.GetTeamPosition(targetIndex);
		moveTargets.Add(m_item);
		moveStarts.Add(startPos);
		moveEnds.Add(endPos);
		allShipCount++;
	}
	/// <summary>
	/// 对象创建完成
	/// 往下 移动
	/// </summary>
	public override void GetMoveObjsAfterCreated()
	{
		if (Temp_obj != null)
		{
			int curSelectIndex = -1;
			//获取当前添加的索引
			for (int i = 0; i < Temp_obj.Count; i++)
			{
				if (int.Parse(Temp_obj[i].name) == curHeroId)
				{
					curSelectIndex = i;
					break;
				}
			}
			if (curSelectIndex == -1)
			{
				return;
			}
			// Each card after the new one moves to the slot of its new index. Example: a card
			// inserted at index 1 in a list of 3 sends the card at index 2 to GetTeamPosition(2).
			for (int i = curSelectIndex + 1; i < Temp_obj.Count; i++)
			{
				moveTargets.Add(Temp_obj[i]);
				Vector3 startPos = Temp_obj[i].transform.localPosition;
				moveStarts.Add(startPos);
				moveEnds.Add(ctll.GetTeamPosition(i));
				allShipCount++;
			}
		}
	}
}
