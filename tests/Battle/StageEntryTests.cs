using System.Collections.Generic;
using Battle;
using Com.Cyvenex.H1.DbModel;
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
		// The lobby's guide object, the player's power, and the stages.
		private static void Lobby()
		{
			PagePrefab.GuideDone();
			StaticData.userData.Power = 100;
			StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
			// The star condition of a stage without a limit; nothing in the game fills this table.
			StaticData.allStarConditions[0] = new StaticData.StarCondition();
			StaticData.InitCopys(new List<InstPlayerCopy>(), false);
			foreach (UIHero hero in StaticData.HeroDict)
				hero.SetHeroData(new InstPlayerHero { Id = hero.HeroId, HeroId = hero.HeroId, HQId = 1, LevelId = 5, StartId = 1 });
			StaticData.normalCamp = new List<int>();
		}

		// The stage screen, its battle button, two picks on the team page, and the begin request.
		private static BattleManager Enter()
		{
			Lobby();
			// A fresh battle root from its prefab, not one another test made by hand.
			GameObject old;
			while ((old = GameObject.FindWithTag("BattleManager")) != null)
				old.tag = "Untagged";
			ManagerController.Instance.battleManager = null;
			BattleBeforeCtrl before = (BattleBeforeCtrl)PageManager.GetInstance().OpenPage("BattleBefore", "CopyType=0&CopyID=101&SubCopyID=101&Slid=0");
			before.SelectHero();
			SelectHeroNormalPage select = PageManager.GetInstance().m_currentPage.GetComponent<SelectHeroNormalPage>();
			SelectHeroCtrlBase ctrl = select.m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 5 && ctrl.CouldSelectHero(), "the roster");
			PagePrefab.Click(ctrl, 1, 1);
			PagePrefab.Click(ctrl, 2, 2);
			Assert.Equal(new List<int> { 1, 2 }, StaticData.battleSelectList);

			// The confirm saves the team under NetManager.ࡂ, an obfuscated member nothing sets, and stops there; the
			// request it would send goes out here with the page's own reply handler.
			var begun = (NetWork.Layer.HttpHandler)System.Delegate.CreateDelegate(typeof(NetWork.Layer.HttpHandler), ctrl, "BattleBeginDone");
			// The server draws the fight's seeds and drops at random and some draws lose the first wave: the fight runs on fixed
			// seeds with one drop.
			NetManager.Instance.SendHttp(10028, new Com.Cyvenex.H1.Communication.CSBeginBattle { copyId = 101 }, (reply, ok) =>
			{
				var seeds = (Com.Cyvenex.H1.Communication.SCBeginBattle)reply.csb;
				seeds.battleRandomSeed = seeds.displayRandomSeed = seeds.seed = 1;
				seeds.drops = new List<Com.Cyvenex.H1.Communication.CopyDropItem> { new Com.Cyvenex.H1.Communication.CopyDropItem { goodsId = 4001, goodsNum = 1 } };
				begun(reply, ok);
			});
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

		[Fact]
		public void AStageIsEnteredFromItsScreenFoughtAndReported()
		{
			BattleManager manager = Enter();
			// The begin reply's drop waits as a kit of its goods.
			Assert.Equal(4001, Assert.Single(StaticData.DropData._dropKit).Key);
			List<BattleStateType> states = Fight(manager);

			Assert.Equal(new List<BattleStateType> { BattleStateType.RESOURCES_LOAD, BattleStateType.BATTLE_PREPARE, BattleStateType.BATTLING,
				BattleStateType.WAIT_FORWARD, BattleStateType.FORWARD_TO_NEXT, BattleStateType.BATTLE_PREPARE, BattleStateType.BATTLING,
				BattleStateType.CELEBRATE, BattleStateType.RESULT }, states.FindAll(x => x != BattleStateType.LAST_ATTACK_STATE));
			// The second wave's boss outlasts two heroes: the loss is reported and the reply's "exp|old" read back.
			Assert.True(manager._battleUI.losePanel.activeSelf);
			Assert.NotEqual(-1, StaticData.playerExp);
			Assert.Equal(StaticData.playerOldAllExp, StaticData.playerExp);

			manager._battleUI.losePanel.SendMessage("OnClick");
			Pump(() => !ManagerController.Instance.inBattle, "the way back to the pages");
			Assert.False(manager.gameObject.activeSelf);
		}

		[Fact]
		public void AReportTheServerRefusesStillOpensTheResult()
		{
			BattleManager manager = Enter();
			StaticData.currentCopyId = 102;
			Fight(manager);
			Assert.Equal(-1, StaticData.playerExp);
		}

		// Stage 101 allows one attempt a day and the player has used it.
		[Fact]
		public void UsedUpAttemptsRefuseTheSweepUntilAResetThenTheSweepCostsRubiesAndShowsItsLoot()
		{
			Lobby();
			StaticData.subCopy_dic[101].Update(new InstPlayerCopy { CId = 101, Times = 1 });
			BattleBeforeCtrl before = (BattleBeforeCtrl)PageManager.GetInstance().OpenPage("BattleBefore", "CopyType=0&CopyID=101&SubCopyID=101&Slid=0");
			before.SweepOnce();
			Assert.Equal(LanguageTools.GetText(4286), StartHelper.BoxText("PopupText"));

			before.ResetCopyTimes();
			ClickConfirm();
			Pump(() => StaticData.subCopy_dic[101].CurrentTimes == 0, "the reset");
			Assert.Equal(1, StaticData.subCopy_dic[101].ResetTime);
			before.ResetCopyTimes();
			Assert.Equal(LanguageTools.GetText(2028), StartHelper.BoxText("MessageBox"));

			// No sweep tickets: each sweep costs a ruby once confirmed; the result page sweeps on the server and
			// shows the loot block of that sweep.
			BoxManager.CleanAllBox();
			before.SweepOnce();
			ClickConfirm();
			Assert.Equal(1, StaticData.recordCostRuby);
			SweepControl result = PageManager.GetInstance().m_currentPage.GetComponent<SweepControl>();
			Pump(() => StaticData.subCopy_dic[101].CurrentTimes == 1, "the sweep");
			// The server's 300 rubies less the first reset's 20 (the recost table) and the sweep's 1.
			Assert.Equal(279, StaticData.userData.Ruby);
			Assert.Single(result.grid.GetComponentsInChildren<SweepLast>());
		}
	}
}
