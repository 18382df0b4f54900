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
		// The rival (20002) attacked the player (10001) two hours ago and won, taking rank 100 from 130.
		private static PvpRecordItem Row(string version)
		{
			StaticData.userData.PId = 10001;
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

			Tests.Selection.PagePrefab.GuideDone();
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
			StaticData.userData.PId = 10001;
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

		[Fact]
		public void TheRivalPopupShowsTheServersPlayerAndTeam()
		{
			PvpRivalPopup popup = PlayerLoop.Placeholder("PvpRivalPopup").AddComponent<PvpRivalPopup>();

			popup.OnOpenPvpRivalPopup(20002);
			Pump(() => popup.nickName.text == "Rival", "the rival");

			Assert.Equal("14", popup.playerLv.text);
			Assert.Equal("100", popup.playerPvpPower.text);
			Assert.Single(popup.rivalHeroGrid.GetChildList());
		}
	}
}
