using System;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Arena
{
	public class PvpTests : ModeTest
	{
		// The lobby's guide object, as the host places it.
		private static void Lobby()
		{
			GameObject guide = PlayerLoop.Placeholder("GuideManager");
			guide.tag = "GuideManager";
			guide.AddComponent<GuideManager>();
		}

		// The rival (20002) attacked the player (10001) two hours ago and won, taking rank 100 from 130.
		private static PvpRecordItem Row(string version)
		{
			PvpRecordItem row = PlayerLoop.Placeholder("PvpRecordItem").AddComponent<PvpRecordItem>();
			row.Init(new PlayerInfoItem { PId = 20002, HPId = 2, PLId = 14, playerName = "Rival" }, new InstPlayerArenReport
			{
				PARId = 501, AttackPId = 20002, AttackedPId = 10001, AttackState = "1", AttackVersion = version, AttackTime = DateTimeOffset.UtcNow.AddHours(-2).ToUnixTimeMilliseconds(),
				AttackBeforeRank = 130, AttackAfterRank = 100, AttackedBeforeRank = 100, AttackedAfterRank = 130,
			});
			return row;
		}

		[Fact]
		public void ALostDefenceShowsTheLossAndRankChangeAndItsRevengeTargetsTheAttackerAtItsNewRank()
		{
			PvpRecordItem row = Row(string.Empty);

			Assert.True(row.attackFailedObj.activeSelf);
			Assert.False(row.attackWinObj.activeSelf);
			Assert.Equal("30 ", row.rankDifferece.text);
			Assert.Equal("14", row.recordNumText.text);

			Lobby();
			row.OnRevenge();

			Assert.Equal("SelectHero", PageManager.instance.m_currentPage.name);
			Assert.Equal(20002, StaticData.mRivalPlayer.PlayerId);
			Assert.Equal(100, StaticData.mRivalPlayer.RankNum);
		}

		[Fact]
		public void ShareAndReplayAreOfferedOnlyForAReportOfThisClientsVersion()
		{
			PvpRecordItem same = Row(StaticData.hightVersion + "." + StaticData.lowVersion);
			PvpRecordItem other = Row("1.0");
			PvpRecordItem none = Row(string.Empty);

			Assert.True(same.shareBtnObj.activeSelf && same.versionLowObj.activeSelf);
			Assert.False(other.shareBtnObj.activeSelf || other.versionLowObj.activeSelf);
			Assert.False(none.shareBtnObj.activeSelf || none.versionLowObj.activeSelf);
		}

		[Fact]
		public void AReplayRebuildsBothTeamsOfTheServersReportWithItsSeed()
		{
			StaticData.mReplayRandomSeed = 0;
			PvpReplay replay = PlayerLoop.Placeholder("PvpReplay").AddComponent<PvpReplay>();

			replay.OnSendReplay(501);
			Pump(() => StaticData.mReplayRandomSeed == 12345, "the report");

			Assert.Equal("Hero", StaticData.mPvpReplayData.leftSimplePlayerInfoData.Nickname);
			Assert.Equal("Rival", StaticData.mPvpReplayData.rightSimplePlayerInfoData.Nickname);
			Assert.Equal(2, StaticData.mPvpReplayData.enemies[0][0].HeroId);
			Assert.Equal(1, StaticData.rivalHeroList[0].HeroId);
			Assert.True(StaticData.mPvpReplayData.isReplay);
		}

		[Fact]
		public void ResettingTheCooldownPaysOnceTheServerClearsItAndIsRefusedWithoutOne()
		{
			Pvp pvp = (Pvp)PageManager.GetInstance().OpenPage("PVP", string.Empty);
			PvpResetTimer reset = PlayerLoop.Placeholder("PvpResetTimer").AddComponent<PvpResetTimer>();
			int ruby = StaticData.userData.Ruby;
			pvp.mFastPvpCoolingTime = 600;
			reset.Init(20, pvp);

			reset.ResetTimer();
			Pump(() => pvp.mFastPvpCoolingTime == 0, "the reset");
			Assert.Equal(ruby - 20, StaticData.userData.Ruby);

			pvp.mFastPvpCoolingTime = 600;
			reset.Init(20, pvp);
			reset.ResetTimer();
			Settle();
			Assert.Equal(600, pvp.mFastPvpCoolingTime);
			Assert.Equal(ruby - 20, StaticData.userData.Ruby);
		}

		// The server holds the player in the arena cooldown (player.json): once it is paid for, the revenge on the rival
		// (rank 100) is fought with the player's two heroes and won, and the rival's popup shows it at the player's old rank
		// (120).
		[Fact]
		public void ARevengeChallengeRunsToItsResultAndTheRivalTakesThePlayersOldRank()
		{
			Pvp pvp = (Pvp)PageManager.GetInstance().OpenPage("PVP", string.Empty);
			PvpResetTimer reset = PlayerLoop.Placeholder("PvpResetTimer").AddComponent<PvpResetTimer>();
			pvp.mFastPvpCoolingTime = 600;
			reset.Init(20, pvp);
			reset.ResetTimer();
			Pump(() => pvp.mFastPvpCoolingTime == 0, "the reset");

			// The report's replay first: the live challenge after it must still report its result.
			Lobby();
			PvpRecordItem row = Row(string.Empty);
			row.OnReplayClick();
			Pump(() => ManagerController.Instance.inBattle, "the replay");
			global::Battle.BattleUIObj ui = ManagerController.Instance.battleManager._battleUI;
			Pump(() => ui.winPanel.activeSelf, "the replay's result");
			ui.winPanel.SendMessage("OnClick");
			Pump(() => !ManagerController.Instance.inBattle, "the way back");

			row.OnRevenge();
			SelectHeroCtrlBase ctrl = PageManager.GetInstance().m_currentPage.GetComponent<SelectHeroNormalPage>().m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the roster");
			foreach (int hero in new[] { 1, 2 })
				if (!ctrl.mSelectedHeroIDs.Contains(hero))
					Tests.Selection.PagePrefab.Click(ctrl, hero, ctrl.m_BottomTeamList.Count + 1);
			UICamera.Click(GameObject.Find("PageManager/SelectHero/RightBottomBtn"));
			Pump(() => ManagerController.Instance.inBattle, "the challenge");
			Pump(() => ui.winPanel.activeSelf || ui.losePanel.activeSelf, "the challenge's result");

			Assert.True(ui.winPanel.activeSelf);
			Assert.Equal(100, StaticData.pvpCurrentRank);
			Assert.Equal(10, StaticData.pvpRewardRuby);
			PvpRivalPopup popup = PlayerLoop.Placeholder("PvpRivalPopup").AddComponent<PvpRivalPopup>();
			popup.OnOpenPvpRivalPopup(20002);
			Pump(() => popup.nickName.text == "Rival", "the rival");
			Assert.Equal("120", popup.playerPvpPower.text);
			Assert.Single(popup.rivalHeroGrid.GetChildList());
		}
	}
}
