/*
 * Keeps a row of equipment tabs, each an EquipCraftIcon, with an arrow between neighbours and a
 * flag under the selected tab. Selecting a tab shows its equipment in EquipCraftView and destroys
 * every tab after it. AddNewPageAndSelected appends a tab and selects it, and RemoveCurrentPage
 * drops the last tab and selects the one before. Each change ends in RefreshArrows, which keeps
 * one arrow fewer than there are tabs.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DictEnum;
using UnityEngine;

namespace UI
{
	public class EquipCraftTopBar : MonoBehaviour
	{
		public GameObject PrefabGrid;

		/// <summary>
		/// Tabs in display order; each is named after its 1-based position when added, so the third
		/// is named 3.
		/// </summary>
		private List<GameObject> EquipCraftList;

		public GameObject IconPrefab;

		public GameObject EquipCraftView;

		private const float CHOOSE_FLAG_POS_LENGTH = -130f;

		public GameObject ChoosenFlag;

		private List<GameObject> ArrowList;

		public GameObject ArrowGrid;

		public GameObject ArrowPrefab;

		private const float ICON_SCALE = 0.65f;

		/// <summary>
		/// Builds a new list of the tab ids on each call; editing it leaves the tabs unchanged.
		/// </summary>
		public List<int> TabList
		{
			get
			{
				List<int> list = new List<int>();
				foreach (GameObject equipCraft in EquipCraftList)
				{
					list.Add(equipCraft.GetComponent<EquipCraftIcon>().GetEquipId());
				}
				return list;
			}
		}

		/// <summary>
		/// Replaces all tabs with one per id; the list is created on the first call and cleared on
		/// later ones.
		/// </summary>
		public void Init(List<int> craftList)
		{
			if (EquipCraftList == null)
			{
				EquipCraftList = new List<GameObject>();
			}
			else
			{
				ClearTabs();
			}
			IconPrefab.SetActive(true);
			foreach (int craft in craftList)
			{
				GameObject equipCraftIcon = Instantiate(IconPrefab) as GameObject;
				equipCraftIcon.GetComponent<EquipCraftIcon>().Init(UIEquipment.GetEquipById(craft), true, false);
				equipCraftIcon.transform.parent = PrefabGrid.transform;
				equipCraftIcon.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
				equipCraftIcon.GetComponent<EquipCraftIcon>().OnButtonClick = OnTabClickEvent;
				EquipCraftList.Add(equipCraftIcon);
				equipCraftIcon.name = (EquipCraftList.Count).ToString();
			}
			IconPrefab.SetActive(false);
			PrefabGrid.GetComponent<UIGrid>().repositionNow = true;
			RefreshArrows();
		}

		public void RefreshArrows()
		{
			if (ArrowList == null)
			{
				ArrowList = new List<GameObject>();
			}
			// One arrow fewer than tabs, e.g. 4 tabs need 3 arrows; with no tabs this is 0, which
			// removes every arrow.
			int num = Mathf.Max(EquipCraftList.Count - 1, 0);
			if (ArrowList.Count < num)
			{
				ArrowPrefab.SetActive(true);
				int toAdd = num - ArrowList.Count;
				for (int i = 0; i < toAdd; i++)
				{
					GameObject arrowIcon = Instantiate(ArrowPrefab) as GameObject;
					arrowIcon.transform.parent = ArrowGrid.transform;
					arrowIcon.transform.localScale = Vector3.one;
					ArrowList.Add(arrowIcon);
				}
				ArrowPrefab.SetActive(false);
			}
			else if (ArrowList.Count > num)
			{
				// Surplus arrows come off the front of the list: 5 arrows with a target of 3
				// destroy entries 0 and 1.
				for (int j = 0; j < ArrowList.Count - num; j++)
				{
					Destroy(ArrowList[j]);
				}
				ArrowList.RemoveRange(0, ArrowList.Count - num);
			}
			ArrowGrid.GetComponent<UIGrid>().repositionNow = true;
		}

		/// <summary>
		/// The clicked object's parent is the tab. After that tab is shown, every later tab is
		/// destroyed: with 4 tabs, clicking the second leaves 2 tabs and 1 arrow. If the parent is
		/// not in the list, no tab is removed.
		/// </summary>
		private void OnTabClickEvent(GameObject go)
		{
			ChosenFlagChangePos(go.transform.parent.transform.localPosition.x);
			EquipCraftView.GetComponent<EquipCraftView>().Init(go.transform.parent.transform.gameObject.GetComponent<EquipCraftIcon>().GetEquipId());
			int num = -1;
			for (int i = 0; i < EquipCraftList.Count; i++)
			{
				if (EquipCraftList[i] == go.transform.parent.gameObject)
				{
					num = i;
					break;
				}
			}
			if (num >= 0)
			{
				while (num + 1 < EquipCraftList.Count)
				{
					Destroy(EquipCraftList[num + 1]);
					EquipCraftList.RemoveAt(num + 1);
				}
			}
			RefreshArrows();
		}

		/// <summary>
		/// The flag sits 130 units left of the tab's x; its y and z stay as they are.
		/// </summary>
		private void ChosenFlagChangePos(float xPos)
		{
			ChoosenFlag.transform.localPosition = new Vector3(xPos + CHOOSE_FLAG_POS_LENGTH, ChoosenFlag.transform.localPosition.y, ChoosenFlag.transform.localPosition.z);
		}

		public void AddNewPageAndSelected(int idOfNew)
		{
			IconPrefab.SetActive(true);
			GameObject equipCraft = Instantiate(IconPrefab) as GameObject;
			equipCraft.GetComponent<EquipCraftIcon>().Init(UIEquipment.GetEquipById(idOfNew), true, false);
			equipCraft.transform.parent = PrefabGrid.transform;
			equipCraft.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
			equipCraft.GetComponent<EquipCraftIcon>().OnButtonClick = OnTabClickEvent;
			IconPrefab.SetActive(false);
			// The grid is repositioned at once rather than deferred, so the new tab's x read below
			// reflects the grid layout.
			PrefabGrid.GetComponent<UIGrid>().Reposition();
			EquipCraftView.GetComponent<EquipCraftView>().Init(equipCraft.GetComponent<EquipCraftIcon>().GetEquipId());
			ChosenFlagChangePos(equipCraft.transform.localPosition.x);
			EquipCraftList.Add(equipCraft);
			equipCraft.name = (EquipCraftList.Count).ToString();
			RefreshArrows();
		}

		/// <summary>
		/// With one tab left, this hides the detail page's sub window instead and keeps the tab;
		/// otherwise it destroys the last tab and selects the one before it.
		/// </summary>
		public void RemoveCurrentPage()
		{
			if (EquipCraftList.Count == 1)
			{
				PageManager.GetInstance().CurrentPage.GetComponent<EquipDetailPage>().SubWindowHide();
				return;
			}
			GameObject gameObject = EquipCraftList[EquipCraftList.Count - 1];
			GameObject gameObject2 = EquipCraftList[EquipCraftList.Count - 2];
			Destroy(gameObject);
			EquipCraftList.Remove(gameObject);
			ChosenFlagChangePos(gameObject2.transform.localPosition.x);
			EquipCraftView.GetComponent<EquipCraftView>().Init(gameObject2.GetComponent<EquipCraftIcon>().GetEquipId());
			RefreshArrows();
		}

		/// <summary>
		/// Also resets the flag to x = -130, the offset applied to 0.
		/// </summary>
		public void ClearTabs()
		{
			foreach (GameObject equipCraft in EquipCraftList)
			{
				Destroy(equipCraft);
			}
			EquipCraftList.Clear();
			ChosenFlagChangePos(0f);
		}
	}
}
