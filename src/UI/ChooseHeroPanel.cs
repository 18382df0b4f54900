using System.Collections.Generic;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// EnchantPage's hero chooser (its chooseHeroPanel): a head icon per hero the player owns, made each time the panel
	/// shows; a click chooses that hero on the page.
	/// </summary>
	public class ChooseHeroPanel : MonoBehaviour
	{
		public EnchantPage page;

		public UIGrid grid;

		public GameObject itemTemplate;

		private List<GameObject> rows = new List<GameObject>();

		void OnEnable()
		{
			foreach (GameObject row in rows)
			{
				Destroy(row);
			}
			rows.Clear();
			itemTemplate.SetActive(false);
			foreach (UIHero hero in UIHero.GetAllHeroData())
			{
				if (!hero.isGetTo)
				{
					continue;
				}
				int heroId = hero.HeroId;
				GameObject row = NGUITools.AddChild(grid.gameObject, itemTemplate);
				row.name = heroId.ToString();
				row.GetComponent<HeroHeadIcon>().Init(hero, true, false, false);
				UIEventListener.Get(row).onClick = delegate { page.OnChoseHeroDone(heroId); };
				row.SetActive(true);
				rows.Add(row);
			}
			grid.repositionNow = true;
		}
	}
}
