using System.Collections.Generic;
using UI;
using UnityEngine;

namespace Tests.Selection
{
	// Gives a page's missing prefab what its selection code indexes: the ten relation labels of the team bar.
	internal static class PagePrefab
	{
		public static void WithYuanLabels<T>(string prefab) where T : SelectHeroPageBase
		{
			T page = ((GameObject)Resources.Load(prefab)).GetComponent<T>();
			page.mYuanLabelList = new List<UILabel>();
			for (int i = 0; i < 10; i++)
				page.mYuanLabelList.Add(page.transform.Find("Yuan" + i).GetComponent<UILabel>());
		}
	}
}
