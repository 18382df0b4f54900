using UI;
using Tests.Start;
using UnityEngine;

namespace Tests.Selection
{
	// What the missing lobby and prefabs hold for the selection pages.
	internal static class PagePrefab
	{
		// The lobby's guide object, and a guide record with the selection steps done.
		public static void GuideDone()
		{
			if (GameObject.FindWithTag("GuideManager") == null)
			{
				GameObject guide = PlayerLoop.Placeholder("GuideManager");
				guide.AddComponent<UI.GuideManager>();
				guide.tag = "GuideManager";
			}
			StaticData.userData.guideInfo = new UIUserGuide(0, 0, 0, false);
			StaticData.userData.guideInfo.isShowed[0] = StaticData.userData.guideInfo.isShowed[4] = true;
			StaticData.userData.guideInfo.isShowed[(int)PlayerGuideInto.into_firstlvel] = true;
		}

		// A click on the hero's roster card, then the frames until the team bar holds teamSize.
		public static void Click(SelectHeroCtrlBase ctrl, int heroId, int teamSize)
		{
			ctrl.m_List.Find(o => o.name == heroId.ToString()).SendMessage("OnClick");
			StartHelper.Pump(() => ctrl.m_BottomTeamList.Count == teamSize && ctrl.CouldSelectHero(), "the team bar to settle");
		}
	}
}
