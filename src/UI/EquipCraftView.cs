/*
 * Shows an equipment's name and its craft cost, formatted from text 4064, and passes the id to the
 * icon controller, which rebuilds after a fade.
 */
using UnityEngine;

namespace UI
{
	public class EquipCraftView : MonoBehaviour
	{
		public UILabel EquipName;

		public UILabel CraftMoneyLabel;

		public EquipCraftIconController MyEquipCraftController;

		public void Init(int equipId)
		{
			MyEquipCraftController.ShowEquipCraft(equipId);
			EquipName.text = StaticData.AllEquipment[equipId].equipName;
			CraftMoneyLabel.text = string.Format(LanguageTools.GetText(4064), StaticData.AllEquipment[equipId].equipMoney);
		}
	}
}
