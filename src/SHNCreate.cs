/*
 * Create state for the normal screen, adding nothing to SelectHeroCreateBase.
 */
using UnityEngine;
using UI;


public class SHNCreate : SelectHeroCreateBase
{
	public SHNCreate (StateID sid, FSMControl fsm) : base(sid, fsm)
	{
	}

}
