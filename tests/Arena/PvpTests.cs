using System;
using System.Linq;
using Chat;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Arena
{
	public class PvpTests : ModeTest
	{
		// The PVP page with the server's battle log (player.json: the player's won attack 501 and the rival's won attack 502).
		private static Pvp Open()
		{
			Tests.Selection.PagePrefab.Lobby();
			Pvp pvp = (Pvp)PageManager.GetInstance().OpenPage("PVP", string.Empty);
			Pump(() => pvp.recordGrid.GetChildList().Count == 2, "the battle log");
			return pvp;
		}

		private static PvpRecordItem Row(Pvp pvp, long id)
		{
			return pvp.recordGrid.transform.Find(id.ToString()).GetComponent<PvpRecordItem>();
		}

		private static void Click(Component on, string path)
		{
			UICamera.Click(on.transform.Find(path).gameObject);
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

		// Each report is a row against the rival, won or lost from the player's side; a row's portrait shows the rival's
		// defence, and its share offers the battle to chat.
		[Fact]
		public void TheLogListsTheServersReportsWonAndLostAndARowOpensTheRivalAndTheShare()
		{
			Pvp pvp = Open();
			PvpRecordItem won = Row(pvp, 501), lost = Row(pvp, 502);

			Assert.True(won.attackWinObj.activeSelf && !won.attackFailedObj.activeSelf);
			Assert.True(lost.attackFailedObj.activeSelf && !lost.attackWinObj.activeSelf);
			Assert.Equal(new[] { "10 ", "20 " }, new[] { won.rankDifferece.text, lost.rankDifferece.text });
			Assert.Equal("Rival", lost.playerNickName.text);

			UICamera.Click(lost.portraitIcon.gameObject);
			Pump(() => pvp.pvpRivalPopup.nickName.text == "Rival", "the rival");
			PortraitIcon hero = Assert.Single(pvp.pvpRivalPopup.rivalHeroGrid.GetComponentsInChildren<PortraitIcon>());
			Assert.Equal("Lv12", hero.levelLabel.text);

			UICamera.Click(won.shareBtnObj);
			Click(pvp.pvpSharedDialog, "World");
			ChatSharePVPBox box = GameObject.Find("BoxRoot").GetComponentsInChildren<ChatSharePVPBox>().Last();
			Assert.Equal("Hero vs Rival", box.nameLabel.text);
			Assert.Equal(ChatType.CHAT_WORLD, StaticChatCtrl.sharePVPChatType);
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

		// A row's replay rebuilds both teams of the server's report with its seed and plays it.
		[Fact]
		public void ARowsReplayPlaysTheReportsBattle()
		{
			Pvp pvp = Open();
			UICamera.Click(Row(pvp, 501).versionLowObj);
			Pump(() => ManagerController.Instance.inBattle, "the replay");

			Assert.Equal(12345, StaticData.mReplayRandomSeed);
			Assert.Equal("Hero", StaticData.mPvpReplayData.leftSimplePlayerInfoData.Nickname);
			Assert.Equal("Rival", StaticData.mPvpReplayData.rightSimplePlayerInfoData.Nickname);
			Assert.Equal(2, StaticData.mPvpReplayData.enemies[0][0].HeroId);
			Assert.True(StaticData.mPvpReplayData.isReplay);
		}

		// The player starts in the cooldown (player.json) with 300 rubies: its reset (200) is paid, the revenge on the rival's
		// won attack is fought with the player's two heroes and won, the log comes back with it, and the cooldown that
		// attack started cannot be reset with the 110 rubies the server holds now (the win paid 10).
		[Fact]
		public void ARevengePaidOutOfTheCooldownRunsToItsResultAndTheNextResetIsRefused()
		{
			Pvp pvp = Open();
			Assert.True(pvp.mFastPvpCoolingTime > 0);
			Click(pvp, "ResetTimer");
			Assert.Equal("x200", pvp.pvpResetTimer.restTime.text);
			Click(pvp.pvpResetTimer, "Confirm");
			Pump(() => pvp.mFastPvpCoolingTime == 0, "the reset");
			Assert.Equal(100, StaticData.userData.Ruby);

			// The report's replay first: the live attack after it must still report its result.
			UICamera.Click(Row(pvp, 502).versionLowObj);
			Pump(() => ManagerController.Instance.inBattle, "the replay");
			global::Battle.BattleUIObj ui = ManagerController.Instance.battleManager._battleUI;
			Pump(() => ui.winPanel.activeSelf || ui.losePanel.activeSelf, "the replay's result");
			UICamera.Click(ui.winPanel.activeSelf ? ui.winPanel : ui.losePanel);
			Pump(() => !ManagerController.Instance.inBattle, "the way back from the replay");

			UICamera.Click(Row(pvp, 502).versionHighObj);
			SelectHeroCtrlBase ctrl = PageManager.GetInstance().m_currentPage.GetComponent<SelectHeroNormalPage>().m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the roster");
			Tests.Selection.PagePrefab.Click(ctrl, 1, 1);
			Tests.Selection.PagePrefab.Click(ctrl, 2, 2);
			UICamera.Click(GameObject.Find("PageManager/SelectHero/RightBottomBtn"));
			Pump(() => ManagerController.Instance.inBattle, "the revenge");
			ui = ManagerController.Instance.battleManager._battleUI;
			Pump(() => ui.winPanel.activeSelf || ui.losePanel.activeSelf, "the revenge's result");
			Assert.True(ui.winPanel.activeSelf);
			Assert.Equal(100, StaticData.pvpCurrentRank);
			Assert.Equal(10, StaticData.pvpRewardRuby);

			UICamera.Click(ui.winPanel);
			Pump(() => !ManagerController.Instance.inBattle, "the way back");
			UICamera.Click(GameObject.Find("PageManager/SelectHero/Back"));
			Pump(() => pvp.recordGrid.GetChildList().Count == 3, "the log again");
			PvpRecordItem revenge = pvp.recordGrid.GetChildList()[2].GetComponent<PvpRecordItem>();
			Assert.True(revenge.attackWinObj.activeSelf);
			Assert.Equal("20 ", revenge.rankDifferece.text);

			float cooling = pvp.mFastPvpCoolingTime;
			Assert.True(cooling > 0);
			Click(pvp, "ResetTimer");
			Click(pvp.pvpResetTimer, "Confirm");
			Settle();
			Assert.Equal(cooling, pvp.mFastPvpCoolingTime);
			Assert.Equal(100, StaticData.userData.Ruby);
		}
	}
}
