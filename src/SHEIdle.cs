/*
 * The idle state of the expedition hero selection state machine keeps its parent cast as the
 * expedition control. It treats only Top_Unselect items as unselected.
 */
using UnityEngine;

public class SHEIdle : SelectHeroIdleBase {

	SelectHeroExpeditionCtrl m_Expedition;

	public SHEIdle(StateID stateId, FSMControl parent):base(stateId,parent){
		this.m_Expedition = (SelectHeroExpeditionCtrl)m_parent;
	}

	public override void Enter ()
	{
		base.Enter ();
	}


	bool ItemIsSelected(SelectheroItemBase sItem)
	{
		switch (sItem.m_TopType) {
		case SelectHeroItemBaseType.Top_Select_Employ:
		case SelectHeroItemBaseType.Top_Select_No_Employ:
			return true;
		case SelectHeroItemBaseType.Top_Unselect:
			return false;
		default:
			// Bottom and unknown types count as selected.
			return true;
		}
	}
}
