/*
 * Drives the expedition map end to end against the server: opening it from the task list, claiming
 * a stage's chest, previewing a locked one, resetting, and fighting stage 2 with the expedition
 * team. OpenMap reloads the map's state each time, so an assertion made after reopening checks
 * what the server kept rather than what the page held. OpenTeam builds on it, claiming chest 1 and
 * opening stage 2 before the team page, and lets a test set hero 1's remaining health first.
 */
using System.Collections.Generic;
using Battle;
using Com.Cyvenex.H1.DbModel;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Expedition
{
	public class ExpeditionTests : ModeTest
	{
		private static GameObject Slot(string name)
		{
			return PageManager.instance.m_currentPage.transform.Find(name).gameObject;
		}

		private static YuanZhengPage OpenMap()
		{
			// Cleared first so the wait below holds only for a new reply, not for the previous
			// test's data.
			StaticData.expeditionInfo = null;
			// The task list's expedition row (quest 213) is the way in.
			PageManager.GetInstance().OpenPage("Mission", "");
			Program.Command("click PageManager/Mission/grid/213/btnGo");
			Pump(() => StaticData.expeditionInfo != null && StaticData.expeditionInfo.IsComplete, "the expedition map");
			return PageManager.instance.m_currentPage.GetComponent<YuanZhengPage>();
		}

		[Fact]
		public void TheMapOpensAtTheServersStageWithItsChestStillClosed()
		{
			OpenMap();

			Assert.Equal(1, StaticData.expeditionInfo.curIndex);
			Assert.True(StaticData.expeditionInfo.idToCopyDict[1].IsOpened);
			// Stage 1's chest shows a different sprite from the closed chest of stage 2, whose
			// stage cannot yet be clicked.
			Assert.Equal("UI_xz_baoxiang_1_bankai", Slot("Treasure1").GetComponent<UISprite>().spriteName);
			Assert.Equal("UI_xz_baoxiang_1_close", Slot("Treasure2").GetComponent<UISprite>().spriteName);
			Assert.False(Slot("Copy2").GetComponent<BoxCollider>().enabled);
		}

		[Fact]
		public void ClaimingTheChestPaysItsGoldAndOpensTheNextStageOnTheServer()
		{
			YuanZhengPage map = OpenMap();
			int gold = StaticData.userData.Gold;

			UICamera.Click(Slot("Treasure1"));
			Pump(() => StaticData.expeditionInfo.curIndex == 2, "the chest's result");

			// The chest pays 1000 gold and moves the current stage to 2.
			Assert.Equal(gold + 1000, StaticData.userData.Gold);
			Assert.Equal(2, StaticData.expeditionInfo.curIndex);
			OpenMap();
			Assert.Equal(2, StaticData.expeditionInfo.curIndex);
			Assert.True(StaticData.expeditionInfo.idToCopyDict[1].IsTreasureOpend);
		}

		[Fact]
		public void ALockedStagesChestOnlyPreviewsItsGold()
		{
			YuanZhengPage map = OpenMap();

			UICamera.Click(Slot("Treasure2"));

			// Treasure2's preview shows the gold for index 1, and reopening shows no chest
			// claimed.
			Assert.Equal(ExpeditionInfo.GetTreasureMoneyByIndex(1).ToString(), map.preTreasureObj.GetComponent<PreTreasureWindow>().m_TopRight.GetComponent<UILabel>().text);
			OpenMap();
			Assert.False(StaticData.expeditionInfo.idToCopyDict[1].IsTreasureOpend);
		}

		[Fact]
		public void ResettingStartsOverAtStageOneWhoseInfoIsThenAskedOfTheServer()
		{
			// A claimed chest's exploit is no reset used: the map opened again still offers the reset.
			OpenMap();
			UICamera.Click(Slot("Treasure1"));
			Pump(() => StaticData.expeditionInfo.curIndex == 2, "the chest's result");
			YuanZhengPage map = OpenMap();
			map.OnResetButtonClick();
			ClickConfirm();
			// The reset, once confirmed, removes stage 1's info and puts the current stage back at
			// 1; clicking Copy1 then asks the server for it again.
			Pump(() => !StaticData.expeditionInfo.idToCopyDict.ContainsKey(1), "the reset");
			Assert.Equal(1, StaticData.expeditionInfo.curIndex);

			UICamera.Click(Slot("Copy1"));
			Pump(() => StaticData.expeditionInfo.idToCopyDict.ContainsKey(1), "the stage's info");
			Assert.True(map.copyInfoWindowObj.activeSelf);

			Assert.False(StaticData.expeditionInfo.idToCopyDict[1].IsOpened);
		}

		// Stage 1's chest claimed, stage 2's window and its start button: the expedition team page.
		private static YuanZhengSelectHero OpenTeam(float heroOneHp = 100)
		{
			YuanZhengPage map = OpenMap();
			UICamera.Click(Slot("Treasure1"));
			Pump(() => StaticData.expeditionInfo.curIndex == 2, "the chest's result");
			UICamera.Click(Slot("Copy2"));
			Pump(() => StaticData.expeditionInfo.idToCopyDict.ContainsKey(2), "stage 2's window");
			// Set before the start button so the team page reads it; 0 makes the hero count as
			// fallen, which the last test relies on.
			StaticData.expInfo.allExpheros[1].SpareHP = heroOneHp;
			map.copyInfoWindowObj.GetComponent<YuanZhengCopyInfoWindow>().OnStartBtnClick();
			Assert.Equal("YuanZhengSelectHero", PageManager.instance.m_currentPage.name);
			return PageManager.instance.m_currentPage.GetComponent<YuanZhengSelectHero>();
		}

		private static YuanZhengSelectHeroItem Card(YuanZhengSelectHero team, int heroId)
		{
			// Null when no card of the grid carries that hero id.
			return team.LoyalGrid.heroNodeList.ConvertAll(go => go.GetComponent<YuanZhengSelectHeroItem>()).Find(c => c.info.heroInfo.id == heroId);
		}

		[Fact]
		public void AStageIsFoughtByTheExpeditionTeamAndItsSettlementPassesIt()
		{
			YuanZhengSelectHero team = OpenTeam();
			Card(team, 1).gameObject.SendMessage("OnClick");
			Card(team, 2).gameObject.SendMessage("OnClick");
			Assert.Equal(new List<int> { 1, 2 }, StaticData.expInfo.downHeros);

			// The start button: the begin (10128), whose handler sets the rival's line-up and the team with its expedition health.
			team.OnBeginBattleClick();
			Pump(() => ManagerController.Instance.inBattle, "the battle");
			Assert.Equal(CopyType.CRUSADE, StaticData.allEnemyHeros.targetCopyType);

			BattleManager manager = ManagerController.Instance.battleManager;
			BattleUIObj ui = manager._battleUI;
			// Waits for either panel so a lost battle fails the assertion below instead of timing
			// out the wait.
			Pump(() => (ui.winPanel.activeSelf || ui.losePanel.activeSelf) && manager._curFieldState.mState == BattleStateType.RESULT, "the result screen");
			Assert.True(ui.winPanel.activeSelf);
			float hp = StaticData.expInfo.allExpheros[1].SpareHP;
			// Hero 1 must end the fight with health from 1 to 100.
			Assert.InRange(hp, 1, 100);
			Assert.True(StaticData.expeditionInfo.idToCopyDict[2].IsOpened);
			// Enemy 2 of the stage ends at 0 health.
			Assert.Equal(0, StaticData.expeditionInfo.idToCopyDict[2].m_EnemyHeroDic[2].hpValue);

			UICamera.Click(ui.winPanel);
			Pump(() => !ManagerController.Instance.inBattle, "the way back to the pages");
			// Leaving the win screen deactivates the battle manager's object.
			Assert.False(manager.gameObject.activeSelf);
			// The server kept the pass and the team's health.
			OpenMap();
			Assert.True(StaticData.expeditionInfo.idToCopyDict[2].IsOpened);
			Assert.Equal(hp, StaticData.expInfo.allExpheros[1].SpareHP);
		}

		[Fact]
		public void AHeroThatFellInAnEarlierStageIsShownDownAndRefusedAPlace()
		{
			YuanZhengSelectHeroItem card = Card(OpenTeam(0), 1);
			Assert.True(card.cdHeroInfo.activeSelf);

			// Clicking the fallen hero's card shows the 4157 text and adds nobody to the team.
			card.gameObject.SendMessage("OnClick");

			Assert.Equal(LanguageTools.GetText(4157), Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Empty(StaticData.expInfo.downHeros);
		}
	}
}
