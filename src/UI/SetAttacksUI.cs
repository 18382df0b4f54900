/*
 * Partial SetAttacksUI part with empty Start and Update callbacks.
 */
using UnityEngine;



namespace UI
{
	public partial class SetAttacksUI : SelectHeroUI {
		
		private void Start () {
		}
		
		private void Update () {
			
		}

	}
}
