/*
 * Adapts hero selection to arena team setup. Opening refills the start grid with shared heroes
 * marked as added, lists the arena fight heroes and recomputes the score. The current list is
 * deduplicated and stored back each time it is requested. OnSetDefense raises a static flag before
 * closing.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;

namespace UI
{
	public class PvpSelectHero : SelectHeroCtrl
	{
		protected override void DoOpen ()
		{
			CleanHeroItem ();
			startHeroGrid.Clear ();
			foreach (UIHero hero in StaticData.selectHeroes) {
				if (hero.HeroHasAdd) {
					startHeroGrid.Add (hero);
				}
			}
			AddItemToGrid (StaticData.mPvpFightHeros);
			curType = HeroUIType.none;
			ShowAll ();
			mScoreBox.ComScore ();
		}

		protected override void DoClose ()
		{
			CleanHeroItem ();
		}
		protected override List<int> GetCurList ()
		{
			StaticData.mPvpFightHeros = DeleteRepeat (StaticData.mPvpFightHeros);
			return StaticData.mPvpFightHeros;
		}

		public void OnSetDefense ()
		{
			Pvp.mSetDefending = true;
			Close ();
		}

		/// <summary>
		/// Keeps the first occurrence of each id and preserves order. For example, [3, 5, 3, 7]
		/// gives [3, 5, 7].
		/// </summary>
		public List<int> DeleteRepeat (List<int> selectHeroList)
		{
			List<int> finalHeroList = new List<int> ();
			foreach (int heroId in selectHeroList) {
				if (!finalHeroList.Contains (heroId)) {
					finalHeroList.Add (heroId);
				}
			}
			return finalHeroList;
		}
	}
}
