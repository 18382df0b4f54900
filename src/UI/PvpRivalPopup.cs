/*
 * Shows an arena rival's profile in a popup. Opening plays the fade and scale tweens forward and
 * sends player-info request 10104 for the given id. The reply fills the labels and builds one
 * scaled-down portrait per hero in the grid. Closing reverses the tweens and at once clears every
 * label and destroys the portraits.
 */
using UnityEngine;
using NetWork.Layer;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;

namespace UI
{
	public class PvpRivalPopup : MonoBehaviour
	{
		public TweenAlpha popAlpha;
		public TweenScale popScale;
		public UISprite portraitIcon;
		public UILabel nickName;
		public UILabel playerLv;
		public UILabel playerPvpPower;
		public UILabel playerRank;
		public UILabel playerVipLevel;
		public UIGrid rivalHeroGrid;
		public PortraitIcon mPortraitIcon;
		public UILabel mUnionName;

		public long rivalPid;
		
		public void Init (string portraitIconName, string id, string nickName, string playerLv, string playerPvpPower, string playerRank, string playerVipLevel, int[] heroIds, int[] heroLevels, int[] heroStars, int[] heroQualitys)
		{
			// As the callback calls this, the labels are filled as follows: playerLv shows the
			// player id, playerPvpPower the rank, playerRank the arena fight count, playerVipLevel
			// the fight power, and the union label the union name.
			this.portraitIcon.spriteName = portraitIconName;
			this.nickName.text = nickName;
			this.playerLv.text = id;
			this.playerPvpPower.text = playerLv;
			this.playerRank.text = playerPvpPower;
			this.playerVipLevel.text = playerRank;
			int count = 0;
			// A non-empty union name is prefixed with text 4208, and an empty one blanks the
			// label. Null does not equal the empty string, so a null name shows the prefix alone.
			mUnionName.text = string.Empty != playerVipLevel ? LanguageTools.GetText (4208) + playerVipLevel : string.Empty;
			// Portraits from an earlier open are destroyed before the new ones are added.
			foreach (Transform child in rivalHeroGrid.GetChildList()) {
				Destroy (child.gameObject);
			}
			// Entry i of every hero array belongs to heroIds[i]. count advances once per hero, on
			// the star lookup, so the level, star and quality arrays must be at least as long as
			// heroIds.
			foreach (int heroId in heroIds) {
				UIHero tmpHero = UIHero.GetHeroById (heroId);
				PortraitIcon tmpPortrait = (PortraitIcon)Instantiate (mPortraitIcon);
				SimpleHeroInfo shInfo = new SimpleHeroInfo ();
				shInfo.HeroHQId = heroQualitys [count];
				shInfo.HeroId = tmpHero.sHeroId;
				shInfo.HeroLv = heroLevels [count];
				shInfo.HeroStarId = heroStars [count++];
				shInfo.isPvp = true;
				tmpPortrait.Init (shInfo);
				rivalHeroGrid.AddChild (tmpPortrait.transform);
				tmpPortrait.gameObject.SetActive (true);
				tmpPortrait.transform.localScale = Vector3.one * 0.6f;
			}
			rivalHeroGrid.hideInactive = true;
		}
		
		
		public void OnOpenPvpRivalPopup (long pid)
		{
			if (!gameObject.activeSelf) {
				gameObject.SetActive (true);
			}
			
			rivalPid = pid;
			GlanceRivmiraViose (rivalPid);
			popAlpha.PlayForward ();
			popScale.PlayForward ();
		}
		
		public void OnClosePvpRivalPopup ()
		{
			popAlpha.PlayReverse ();
			popScale.PlayReverse ();
			// Content is cleared as soon as the reverse tweens start, so the popup is already
			// empty while it animates out.
			Release ();
		}
		
		private void Release ()
		{
			portraitIcon.spriteName = string.Empty;
			mUnionName.text = string.Empty;
			nickName.text = string.Empty;
			playerLv.text = string.Empty;
			playerPvpPower.text = string.Empty;
			playerRank.text = string.Empty;
			playerVipLevel.text = string.Empty;
			foreach (Transform child in rivalHeroGrid.GetChildList()) {
				Destroy (child.gameObject);
			}
			rivalHeroGrid.GetChildList ().Clear ();
			rivalHeroGrid.Reposition ();
		}
		
		private void GlanceRivmiraViose (long pid)
		{
			// Any exception from building or sending the request is swallowed. The popup then
			// keeps the empty content left by Release.
			try {
				CSGetPlayerInfo csPlayerInfo = new CSGetPlayerInfo ();
				csPlayerInfo.PId = pid;
				NetManager.Instance.SendHttp (10104, csPlayerInfo, GlanceRivmiraVioseCallback, true);
			} catch (System.Exception) {
			}
		}
		
		private void GlanceRivmiraVioseCallback (Packet msg, bool result)
		{
			if (result) {
				SCGetPlayerInfo scPlayerInfo = (SCGetPlayerInfo)msg.csb;
				// The four hero arrays are sized from the hero count and filled in list order, one
				// index per hero.
				int heroSum = scPlayerInfo.instPlayerHeros.Count;
				PlayerInfoItem roleInfo = scPlayerInfo.playerInfo;
				string portraitName = DictPlayerInfoBlo.GetHeadPhotoResourceNameByHPId (roleInfo.HPId);
				string playerID = roleInfo.PLId.ToString ();
				string playerName = roleInfo.playerName;
				string playerRank = roleInfo.rank.ToString ();
				string playerPower = roleInfo.arenaFightNum.ToString ();
				string playerFighting = roleInfo.fightPower.ToString ();
				string mUnionName = roleInfo.unionName;
				int[] heroIds = new int[heroSum];
				int[] heroLevelIds = new int[heroSum];
				int[] heroQIds = new int[heroSum];
				int[] heroStarIds = new int[heroSum];
				int index = 0;
				foreach (InstPlayerHero ipHero in scPlayerInfo.instPlayerHeros) {
					heroIds [index] = ipHero.HeroId;
					heroStarIds [index] = ipHero.StartId;
					heroQIds [index] = ipHero.HQId;
					heroLevelIds [index++] = ipHero.LevelId;
				}
				Init (portraitName, playerID, playerName, playerRank, playerPower, playerFighting, mUnionName, heroIds, heroLevelIds, heroStarIds, heroQIds);
			}
		}
	}
}
