/*
 * Builds one block that shows items dropped by a sweep. InitBR sets the title, creates one
 * SweepDropItem per drop inside a grid and then sizes the background and the click box from the
 * grid's child count. The block height uses five items per row: 40 units of header, 100 per row
 * and 40 more below. The static GetItemHeight gives the same number from a drop list without
 * creating anything, and the instance version returns the height set by InitItemBG.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using NetWork.Layer;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DictEnum;
using RentaTix;

namespace UI
{
	public class SweepLast : MonoBehaviour
	{
		private const int topHei = 40;
		private const int itemHei = 100;
		private const int width = 520;
		public UILabel lab_0;
		public UIGrid grid_4;
		public UISprite single;
		public UILabel lab_1;
		public GameObject item;
		public BoxCollider box;
		public int stringWidth;
		private int stringHei;
		
		public void InitBR(List<CopyDropItem> temp)
		{
			stringWidth = 1000;
			InitTitle();
			InitItem(temp);
		}
		
		private void InitTitle()
		{
			this.lab_0.text = LanguageTools.GetText(2023);
		}
		
		private void InitItem(List<CopyDropItem> temp)
		{
			foreach (CopyDropItem item in temp)
			{
				GameObject go = Instantiate(this.item) as GameObject;
				SweepDropItem tempDropItem = go.GetComponent<SweepDropItem>();
				if (tempDropItem != null)
				{
					// A prefab without SweepDropItem is still added to the grid, but it is not
					// filled in.
					tempDropItem.InitItem(item.goodsId, item.goodsNum);
				}
				
				this.grid_4.AddChild(go.transform);
				go.transform.localScale = Vector3.one;
			}
			
			this.grid_4.repositionNow = true;
			
			InitItemBG();
		}
		
		private void InitItemBG()
		{
			// Counts the grid's children right after AddChild, so every drop item just created is
			// included.
			int num = this.grid_4.transform.childCount;
			if (num > 0)
			{
				this.lab_1.gameObject.SetActive(false);
				// Rows hold five items. For example, 7 items give (6 / 5) + 1 = 2 rows, so the
				// background is 40 + 200 = 240 and the total height is 280.
				int topBgHei = topHei + (((num - 1) / 5) + 1) * itemHei;
				this.single.height = topBgHei;
				this.stringHei = topBgHei + topHei;
			}
			else
			{
				// With no drops, the fallback label is shown and fixed heights of 140 and 180 are
				// used.
				this.lab_1.gameObject.SetActive(true);
				this.single.height = 140;
				this.stringHei = 180;
			}
			
			this.box.size = new Vector3(width, stringHei, 0);
			// Centering the box half its height below the origin makes it extend downward from the
			// block's top. For example, a height of 280 gives a center at -140.
			this.box.center = new Vector3(0, -stringHei / 2, 0);
		}
		
		public float GetItemHeight()
		{
			// Returns 0 until InitItemBG has run.
			return this.stringHei;
		}
		
		public static float GetItemHeight(List<CopyDropItem> temp)
		{
			int num = temp.Count;
			if (num > 0)
			{
				int topBgHei = topHei + (((num - 1) / 5) + 1) * itemHei;
				// Repeats the instance arithmetic on the list count, so it matches the instance
				// height when the grid holds exactly these items.
				return topBgHei + topHei;
			}
			
			return 180;
		}
	}
}
