/*
 * Builds the hero-selection screen for an expedition mode. Each item binds an ExpeditionHeroInfo
 * and shows HP/MP bars for a living hero or a cooldown panel for a dead one. On click, an item
 * forwards select or unselect calls to the YuanZhengSelectHero it was given. The screen creates
 * these items in the hero list or the team area and reads the chosen hero IDs back from teamClick.
 */
namespace UI
{
	using UnityEngine;
	using System;
	using UnityEngine.UI;
	using System.Collections.Generic;

	public class YuanZhengSelectHeroItem :SelectHeroItem
	{
		public GameObject normalHeroInfo;
		public GameObject hpBar;
		public GameObject mpBar;
		public GameObject cdHeroInfo;
		private YuanZhengSelectHero hsu;
		public ExpeditionHeroInfo expHero;
		public ExpeditionHeroInfo info { get { return expHero; } }

        public void Init(ExpeditionHeroInfo hero, bool isSelect, YuanZhengSelectHero hSel, bool isTeam)
		{
			expHero = hero;
			data = hero.uiHero;
            isTeamNode = isTeam;
            hsu = hSel;
			Select(isSelect);
			
			// data must be set first, because the base Init and the star, frame and name setup
			// that follow all read from it.
			Init(data.heroData, data.HeroSkin);
			SetStar(data.state);
			heroIconSprite.heroFram = data.quality.ToString();
			if (hero.isAlive)
			{
				cdHeroInfo.SetActive(false);
				normalHeroInfo.SetActive(true);
				// Rates are percentages, so 75 becomes a bar value of 0.75.
				hpBar.GetComponent<UIProgressBar>().value = hero.curHpRate/100f;
				mpBar.GetComponent<UIProgressBar>().value = hero.curMpRate/100f;
			}
			else
			{
				cdHeroInfo.SetActive(true);
				normalHeroInfo.SetActive(false);
			}
			heroCirce.SetActive(hero.uiHero.baseHeroData.circle);
            SetName(isTeam, hero.uiHero);
        }
		
		void OnClick()
		{
			// A dead hero ignores the click and shows a localized popup, whether it is a list item
			// or a team item.
			if (!expHero.isAlive)
			{
				BoxManager.CreatePopupTextBox(LanguageTools.GetText(4157));
				return;
			}
			bool a = true;
			
			// A list item toggles: it is unselected if already selected, otherwise selected only
			// when the owner accepts the hero.
			if (a && !isTeamNode && expHero.isAlive)
			{
				if (isSelected)
				{
					hsu.UnSelectHero(expHero);
					Select(false);
				}
				else
				{
					if (hsu.SelectHero(expHero))
						Select(true);
				}
			}
			else if (a && isTeamNode)
			{
				Debug.Log(hsu);
				hsu.UnSelectHero(expHero);
			}

		}
	}
	public partial class YuanZhengSelectHeroUI : SelectHeroUI
	{
		public YuanZhengSelectHero expUI;
		
		public GameObject iconGameObject;
		
		void Start()
		{
			
		}
		
		/// <summary>
		/// isTerm：True添加Term目录。
		/// false添加heroList目录。
		/// </summary>
		/// <param name="hero">Hero.</param>
		/// <param name="isTerm">If set to <c>true</c> is term.</param>
		/// <param name="rePos">If set to <c>true</c> re position.</param>
		public void AddHero(ExpeditionHeroInfo hero, bool isTerm, bool rePos)
		{
			GameObject go = InstItem(iconGameObject);
			if (rePos)
				heroNodeList.Remove(go);
			go.GetComponent<YuanZhengSelectHeroItem>().Init(hero, isTerm, expUI, false);
			// isTerm marks the list item selected and, for a living hero, also creates a matching
			// team item.
			if (isTerm && hero.isAlive)
				InstTeamItem(iconGameObject).GetComponent<YuanZhengSelectHeroItem>().Init(hero, false, expUI, true);
		}
		public void AddHero(ExpeditionHeroInfo hero)
		{
			if (hero.isAlive)
			{
				GameObject go = InstTeamItem(iconGameObject);
				go.GetComponent<YuanZhengSelectHeroItem>().Init(hero, false, expUI, true);
                // Re-sorts the team with CompHeroTeam after each addition; a dead hero adds
                // nothing.
                teamClick.Sort(CompHeroTeam);
			}
		}
		public void AddHero(ExpeditionHeroInfo hero, List<int> serverList)
		{
			GameObject go = TeamAddHeroItem(iconGameObject, hero.uidID, hero.uiHero.baseHeroData.serverID);
			go.GetComponent<YuanZhengSelectHeroItem>().Init(hero, false, expUI, true);
			HeroReposAndAnim();
			UpdateTeamList(serverList);
		}

		public List<int> GetSelectHeroList()
		{
			List<int> list = new List<int>();
			foreach (GameObject item in teamClick)
			{
				// IDs come out in teamClick order.
				list.Add(item.GetComponent<YuanZhengSelectHeroItem>().data.heroID);
			}
			return list;
		}
	}
}
