using System.Collections.Generic;
using System.Linq;
using Battle;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using Tests.Selection;
using Tests.Start;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
	public class StageEntryTests : ModeTest
	{
		public StageEntryTests()
		{
			// The lobby's guide object, as the host places it.
			GameObject guide = PlayerLoop.Placeholder("GuideManager");
			guide.tag = "GuideManager";
			guide.AddComponent<GuideManager>();
		}

		private static void Click(string path)
		{
			UICamera.Click(GameObject.Find(path));
			PlayerLoop.RunFrame();
		}

		private static BattleBeforeCtrl OpenStage(int stage)
		{
			return (BattleBeforeCtrl)PageManager.GetInstance().OpenPage("BattleBefore", "CopyType=0&CopyID=1&SubCopyID=" + stage + "&Slid=0");
		}

		// The player as the server keeps it, as a new login gets it.
		private static SCBeginGame ServerState()
		{
			SCBeginGame state = null;
			NetManager.Instance.SendHttp(10010, new CSBeginGame { accountId = 1, zoneId = 1 }, (p, ok) => state = (SCBeginGame)p.csb);
			Pump(() => state != null, "the server's state");
			return state;
		}

		private static int Goods(SCBeginGame state, int goodsId)
		{
			return state.playerGoods.Where(g => g.GoodsId == goodsId).Sum(g => g.Num);
		}

		// Stage 102's screen, its battle button, the player's two heroes picked on the team page, and its battle button.
		private static BattleManager Enter()
		{
			OpenStage(102);
			Click("PageManager/BattleBefore/SelectHero");
			SelectHeroCtrlBase ctrl = PageManager.GetInstance().m_currentPage.GetComponent<SelectHeroNormalPage>().m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the roster");
			// The team saved by an earlier battle (PlayerPrefs) comes back already picked.
			foreach (int hero in new[] { 1, 2 })
				if (!ctrl.mSelectedHeroIDs.Contains(hero))
					PagePrefab.Click(ctrl, hero, ctrl.m_BottomTeamList.Count + 1);
			Assert.Equal(2, ctrl.m_BottomTeamList.Count);
			Click("PageManager/SelectHero/RightBottomBtn");
			Pump(() => ManagerController.Instance.inBattle, "the battle");
			StaticData.playerExp = -1;
			return ManagerController.Instance.battleManager;
		}

		// Frames until the result screen, with the finger on the story dialog and the forward arrow; the states seen.
		private static List<BattleStateType> Fight(BattleManager manager)
		{
			BattleUIObj ui = manager._battleUI;
			List<BattleStateType> states = new List<BattleStateType>();
			Pump(() =>
			{
				if (states.Count == 0 || states[states.Count - 1] != manager._curFieldState.mState)
					states.Add(manager._curFieldState.mState);
				if (ui._battleDialog.stories != null)
					ui._battleDialog.panel.SendMessage("OnClick");
				if (manager._curFieldState.mState == BattleStateType.WAIT_FORWARD && !StaticData.isForwarding)
					ui.forwardPop.SendMessage("OnClick");
				return (ui.winPanel.activeSelf || ui.losePanel.activeSelf) && manager._curFieldState.mState == BattleStateType.RESULT;
			}, "the result screen");
			return states;
		}

		// The stage screen: its name and attempts, its monsters by name and its shown drops by icon.
		[Fact]
		public void TheStageScreenShowsTheStagesMonstersAndDrops()
		{
			OpenStage(102);
			string shown = Program.Show();
			foreach (string line in new[] { "nameLabel  label=\"山道\"", "timesLabel  label=\"10/10\"", "heroGrid/0/nameLabel  label=\"虚竹\"", "heroGrid/1/nameLabel  label=\"丁春秋\"", "itemGrid/0/icon  sprite=equip_2001" })
				Assert.Contains(line, shown);
		}

		[Fact]
		public void AStageIsBegunWithTwoOfThePlayersHeroesWonAndPaidOnTheServer()
		{
			SCBeginGame before = ServerState();
			BattleManager manager = Enter();
			// The begin reply's drops (stage 102 always drops a 4001), which the boss drops as kits.
			Dictionary<int, int> drops = new Dictionary<int, int>(StaticData.DropData._dropKit);
			Assert.True(drops.ContainsKey(4001));
			List<BattleStateType> states = Fight(manager);

			Assert.Equal(new List<BattleStateType> { BattleStateType.RESOURCES_LOAD, BattleStateType.BATTLE_PREPARE, BattleStateType.BATTLING,
				BattleStateType.WAIT_FORWARD, BattleStateType.FORWARD_TO_NEXT, BattleStateType.BATTLE_PREPARE, BattleStateType.BATTLING,
				BattleStateType.CELEBRATE, BattleStateType.RESULT }, states.FindAll(x => x != BattleStateType.LAST_ATTACK_STATE));
			Assert.True(manager._battleUI.winPanel.activeSelf);
			Assert.Equal(drops.Values.Sum(), manager._battleUI.dropNumber);
			// The win panel lists the drops that the server paid.
			Assert.Equal(drops, manager._battleUI.winPanel.GetComponentsInChildren<SweepDropItem>().ToDictionary(i => i.goodsId, i => i.goodsNum));
			Assert.Equal(1, StaticData.subCopy_dic[102].CurrentTimes);

			// The server has the stage passed and its exp, gold and drops paid.
			SCBeginGame after = ServerState();
			InstPlayerCopy copy = after.playerCopys.Single(c => c.CId == 102);
			Assert.True(copy.BestStar > 0 && copy.Times == 1);
			Assert.Equal(before.playerBaseInfo.Exp + 10, after.playerBaseInfo.Exp);
			Assert.Equal(StaticData.playerExp, after.playerBaseInfo.Exp);
			Assert.Equal(before.playerEconomy.Gold + 100, after.playerEconomy.Gold);
			// Its exp takes the player past level 40's (Dict_Player_Level): the popup has level 41's values.
			Assert.Equal(new[] { 41, 41 }, new[] { after.playerBaseInfo.PLId, StaticData.userData.PLId });
			TeamLevelUpPopWindow popup = GameObject.Find("BoxRoot/TeamLevelUpPopWindow(Clone)").GetComponent<TeamLevelUpPopWindow>();
			Assert.Equal(new[] { "41", "46", "142", "21" }, new[] { popup.labelLevelAfter.text, popup.labelLevelValueAfter.text, popup.labelMaxComradeValueAfter.text, popup.labelCopperCapacityValueAfter.text });
			foreach (KeyValuePair<int, int> drop in drops)
				Assert.Equal(Goods(before, drop.Key) + drop.Value, Goods(after, drop.Key));

			manager._battleUI.winPanel.SendMessage("OnClick");
			Pump(() => !ManagerController.Instance.inBattle, "the way back to the pages");
			Assert.False(manager.gameObject.activeSelf);
		}

		// A total past two levels' exp raises both, and the popup names the functions the levels between unlock.
		[Fact]
		public void AWinPastTwoLevelsShowsTheFunctionsTheyUnlock()
		{
			StaticData.userData.PLId = 4;
			StaticData.levelData.targetCopyType = CopyType.LEVEL;
			StaticData.playerExp = 200 + 400 + 600 + 800 + 1000;
			UserData.OnBattleOverHandler(null);
			Assert.Equal(6, StaticData.userData.PLId);
			TeamLevelUpPopWindow popup = GameObject.Find("BoxRoot/TeamLevelUpPopWindow(Clone)").GetComponent<TeamLevelUpPopWindow>();
			Assert.Equal("6", popup.labelLevelAfter.text);
			Assert.Equal("精炼 竞技场 ", popup.openFunctionValue.text);
		}

		[Fact]
		public void AReportTheServerRefusesStillOpensTheResult()
		{
			BattleManager manager = Enter();
			StaticData.currentCopyId = 103;
			Fight(manager);
			Assert.Equal(-1, StaticData.playerExp);
		}

		// Stage 101 allows one attempt a day and the player has used it (player.json).
		[Fact]
		public void UsedUpAttemptsRefuseTheSweepUntilAResetThenTheSweepCostsRubiesAndShowsItsLoot()
		{
			OpenStage(101);
			Click("PageManager/BattleBefore/SweepOnce");
			Assert.Equal(LanguageTools.GetText(4286), StartHelper.BoxText("PopupText"));

			Click("PageManager/BattleBefore/ResetCopyTimes");
			ClickConfirm();
			Pump(() => StaticData.subCopy_dic[101].CurrentTimes == 0, "the reset");
			Assert.Equal(1, StaticData.subCopy_dic[101].ResetTime);
			Click("PageManager/BattleBefore/ResetCopyTimes");
			Assert.Equal(LanguageTools.GetText(2028), StartHelper.BoxText("MessageBox"));

			// No sweep tickets: each sweep costs a ruby once confirmed; the result page sweeps on the server and
			// shows the loot block of that sweep.
			BoxManager.CleanAllBox();
			Click("PageManager/BattleBefore/SweepOnce");
			ClickConfirm();
			Assert.Equal(1, StaticData.recordCostRuby);
			SweepControl result = PageManager.GetInstance().m_currentPage.GetComponent<SweepControl>();
			Pump(() => StaticData.subCopy_dic[101].CurrentTimes == 1, "the sweep");
			// The server's 300 rubies less the first reset's 20 (the recost table) and the sweep's 1.
			Assert.Equal(279, StaticData.userData.Ruby);
			Assert.Single(result.grid.GetComponentsInChildren<SweepLast>());
		}

		// Stage 101 has used its ten attempts (player.json): the server sweeps it no more.
		[Fact]
		public void TheServerRefusesASweepBeyondTheAttemptsLeft()
		{
			SweepControl result = (SweepControl)PageManager.GetInstance().OpenPage("SweepResult", SweepControl.GetOptions(101, 1));
			Settle();
			Assert.Empty(result.grid.GetComponentsInChildren<SweepLast>());
			Assert.Equal(10, ServerState().playerCopys.Single(c => c.CId == 101).Times);
		}

		[Fact]
		public void ASweepOfTwoListsEachTimesLootAndOnceThePowerIsSpentTheBattleButtonOffersToBuyPower()
		{
			SCBeginGame before = ServerState();
			SweepControl result = (SweepControl)PageManager.GetInstance().OpenPage("SweepResult", SweepControl.GetOptions(102, 2));
			Pump(() => result.grid.childCount == 2, "the two loot blocks");

			// Each block lists its time's drops; together they are what the server paid, with two times' exp and power.
			SCBeginGame after = ServerState();
			List<SweepDropItem> loot = result.grid.GetComponentsInChildren<SweepDropItem>().ToList();
			foreach (int goodsId in loot.Select(i => i.goodsId).Distinct())
				Assert.Equal(Goods(before, goodsId) + loot.Where(i => i.goodsId == goodsId).Sum(i => i.goodsNum), Goods(after, goodsId));
			Assert.Equal(before.playerBaseInfo.Exp + 20, after.playerBaseInfo.Exp);
			Assert.Equal(before.playerEconomy.Power - 12, StaticData.player.Power);
			Click("PageManager/SweepResult/Close");

			// Eight more sweeps spend the rest (48); stage 103 needs 6.
			result = (SweepControl)PageManager.GetInstance().OpenPage("SweepResult", SweepControl.GetOptions(102, 8));
			Pump(() => StaticData.player.Power == 0, "the sweeps");
			Click("PageManager/SweepResult/Close");
			OpenStage(103);
			Click("PageManager/BattleBefore/SelectHero");
			Assert.Equal("BuyPower", PageManager.GetInstance().m_currentPage.name);
		}
	}
}
