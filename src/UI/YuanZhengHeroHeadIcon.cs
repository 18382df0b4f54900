/*
 * Fills a hero head icon through the base Init, then swaps between an HP bar and hideSprite
 * depending on the hero's isExpedition flag.
 */
using System;
using Com.Cyvenex.H1.Communication;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UI
{
	public class YuanZhengHeroHeadIcon : HeroHeadIcon
	{
		public UIProgressBar yzHpBar;

		public GameObject hideSprite;
		
		private void Start()
		{
		}
		
		private void Update()
		{
		}

		public void InitYuanZhengHeadIcon(ExpeditionEnemyHeroInfo enemyHero)
		{
			Init(enemyHero);

			if (enemyHero.isExpedition)
			{
				yzHpBar.gameObject.SetActive(true);
				hideSprite.SetActive(false);
				
				// blood is read as a percentage: 75 gives a bar value of 0.75.
				yzHpBar.value = enemyHero.blood / 100.0f;
			}
			else
			{
				yzHpBar.gameObject.SetActive(false);
				hideSprite.SetActive(true);
			}
		}

	}
}
