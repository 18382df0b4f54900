/*
 * Fills one row of the arena battle record list. The first Init reads a report and decides the win
 * flag and rank change from the local player's side: attacker or defender. It sets the share and
 * version visibility and keeps the report and rival ids. It then passes display values to the
 * second Init, which sets the result markers, the rank text and an elapsed-time label. The
 * revenge, share and replay buttons read the ids that Init stored.
 */
using System;
using UnityEngine;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;

namespace UI
{
	public class PvpRecordItem : MonoBehaviour
	{
		public GameObject attackWinObj;
		public GameObject attackFailedObj;
		public GameObject enemyWinObj;
		public GameObject enemyFailedObj;
		public UISprite portraitIcon;
		public UILabel playerNickName;
		public UILabel rankDifferece;
		public UILabel atackTimeLable;

		public PvpSharedDialog pvpSharedDialog;

		public string mTimeFormat;
		public string mTimeFormatHour;
		public string mTimeFormatDay;

		public PvpReplay pvpReplay;

		public UILabel recordNumText;
		/// <summary>
		/// Opponent name saved by Init and used later by OpenSharedDialog.
		/// </summary>
		private string showNickName = string.Empty;
		/// <summary>
		/// Report id from Init. Both the share dialog and the replay request send it.
		/// </summary>
		public long paRId;

		public GameObject shareBtnObj;
		public GameObject versionLowObj;
		public GameObject versionHighObj;
		public GameObject labelObj;
		public long pLId;
		/// <summary>
		/// currentRank and targetPid are set only when the local player was the defender. OnRevenge
		/// builds its target from them.
		/// </summary>
		public int currentRank;
		public long targetPid;

		/// <summary>
		/// Puts a new rival into shared static state from the ids Init kept, then opens hero
		/// selection with the option values as given.
		/// </summary>
		public void OnRevenge ()
		{
			StaticData.mSelectedTarget = new PvpRival ();
			StaticData.mSelectedTarget.pid = targetPid;
			StaticData.mSelectedTarget.rank = currentRank;
			PageManager.GetInstance ().OpenPage ("SelectHero", SelectHeroCtrl.GetOption (19, -1));
		}

		private void IfNeedRevenge (bool isAttackedWin)
		{
			if (isAttackedWin) {
				labelObj.transform.localPosition = new Vector3 (-70.0f, 0.0f, 0.0f);
				versionHighObj.SetActive (true);
			} else {
				labelObj.transform.localPosition = new Vector3 (20.0f, 0.0f, 0.0f);
				versionHighObj.SetActive (false);
			}
		}

		public void Init (PlayerInfoItem playerInfo, InstPlayerArenReport instPlayerArenReport)
		{
			string resouceName = DictTeamHeadBlo.GetTeamHeadByTeamId (playerInfo.HPId);
			bool isWin = false;
			int rank = 0;
			pLId = playerInfo.PId;
			string version = instPlayerArenReport.AttackVersion;
			// Sharing and the version marker show only when the report's attack version exactly
			// equals the client's "high.low" string. For example, hightVersion 1 and lowVersion 4
			// give "1.4". An empty or null version hides both.
			if (string.IsNullOrEmpty (version)) {
				shareBtnObj.SetActive (false);
				versionLowObj.SetActive (false);
			} else {
				string myVersion = StaticData.hightVersion + "." + StaticData.lowVersion;
				if (myVersion == version) {
					shareBtnObj.SetActive (true);
					versionLowObj.SetActive (true);
				} else {
					shareBtnObj.SetActive (false);
					versionLowObj.SetActive (false);
				}
			}

			// As attacker, an AttackState of "1" is a win; as defender, "0" is. If the local
			// player is neither side, isWin stays false and rank stays 0.
			if (StaticData.mRoleInfo.PId == instPlayerArenReport.AttackPId) {
				if (instPlayerArenReport.AttackState.Equals ("1")) {
					isWin = true;
				}
				rank = instPlayerArenReport.AttackAfterRank - instPlayerArenReport.AttackBeforeRank;
			} else if (StaticData.mRoleInfo.PId == instPlayerArenReport.AttackedPId) {
				if (instPlayerArenReport.AttackState.Equals ("0")) {
					isWin = true;
				}
				rank = instPlayerArenReport.AttackedAfterRank - instPlayerArenReport.AttackedBeforeRank;
				currentRank = instPlayerArenReport.AttackAfterRank;
				targetPid = instPlayerArenReport.AttackPId;
			}

			// Only the size of the rank change is shown. For example, before 12 and after 8 gives
			// -4, which is displayed as 4.
			rank = Mathf.Abs (rank);
			DateTime time = ServerTimerTool.Java2CSTime (instPlayerArenReport.AttackTime);
			paRId = instPlayerArenReport.PARId;

			// The player's PLId goes in the last slot, which the second Init writes into
			// recordNumText.
			Init (resouceName, playerInfo.playerName, rank, time, isWin, playerInfo.PLId);

			AppstoreAudit ();
		}

		public void Init (string portraitIconName, string nickName, int rank, DateTime time, bool isAttackerWin, int playerLv)
		{
			if (isAttackerWin) {
				attackWinObj.SetActive (true);
				attackFailedObj.SetActive (false);
				enemyWinObj.SetActive (true);
				enemyFailedObj.SetActive (false);
			} else {
				attackWinObj.SetActive (false);
				attackFailedObj.SetActive (true);
				enemyWinObj.SetActive (false);
				enemyFailedObj.SetActive (true);
			}
			recordNumText.text = playerLv.ToString ();

			portraitIcon.spriteName = portraitIconName;
			playerNickName.text = nickName;
			rankDifferece.text = rank + " ";
			showNickName = nickName;

			// A zero rank change hides the number and both enemy markers, whatever the result.
			if (rank == 0) {
				rankDifferece.gameObject.SetActive (false);
				enemyWinObj.gameObject.SetActive (false);
				enemyFailedObj.gameObject.SetActive (false);
			}

			mTimeFormat = LanguageTools.GetText (1091);
			mTimeFormatHour = LanguageTools.GetText (1092);
			mTimeFormatDay = LanguageTools.GetText (1093);
			DateTime now = ServerTimerTool.mServerTime;
			// Only the largest nonzero unit is shown. For example, 1 day 3 hours shows the day
			// format with 1, and 2 hours 5 minutes shows the hour format with 2. Less than a
			// minute, or a time in the future, matches no branch and leaves the label's previous
			// text.
			TimeSpan ts = now - time;
			int dayInterval = ts.Days;
			int hourInterval = ts.Hours;
			int minuteInterval = ts.Minutes;
			if (dayInterval > 0) {
				atackTimeLable.text = string.Format (mTimeFormatDay, dayInterval);
			} else if (hourInterval > 0) {
				atackTimeLable.text = string.Format (mTimeFormatHour, hourInterval);
			} else if (minuteInterval > 0) {
				atackTimeLable.text = string.Format (mTimeFormat, minuteInterval);
			}
		}

		public void OpenSharedDialog ()
		{
			if (!pvpSharedDialog.gameObject.activeSelf) {
				pvpSharedDialog.gameObject.SetActive (true);
			}

			// The local player's name is passed first and the row's opponent name second. Open
			// joins them into its share title.
			string enemyName = StaticData.mRoleInfo.playerName;
			pvpSharedDialog.Open (enemyName, showNickName, paRId);
		}

		public void OnReplayClick ()
		{
			pvpReplay.OnSendReplay (paRId);
		}

		// 判断是否 App 审核及屏蔽的处理
		private void AppstoreAudit ()
		{
			// This runs after the version check in Init, so when the comment flag is set the share
			// button is hidden even if the versions match.
			if (AppStoreCtrl.CommentOpen == true) {
				shareBtnObj.SetActive (false);
			}
		}
	}
}
