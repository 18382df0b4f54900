/*
 * Tests of the arena page, run against the server's tournament through the test harness. Each test
 * opens the page with OpenArena, which pumps frames until the controller holds a stage. The test
 * then either inspects the views that stage built, or sets OldShow itself and redraws. The ban
 * tests share OpenBan, which builds the ban grid from the static ArenaData.HeroDatas. A test that
 * replaces that list must do so before calling OpenBan.
 */
using System.Collections.Generic;
using Arena;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using UnityEngine;
using Xunit;

namespace Tests.Arena
{
	public class ArenaTests : ModeTest
	{
		private static ArenaPage OpenArena()
		{
			ArenaPage arena = (ArenaPage)PageManager.GetInstance().OpenPage("Arena", string.Empty);
			// OldShow leaves Arena_State_None only once the tournament reply has set a stage, so
			// the page is not returned before the server has answered.
			Pump(() => arena.arenaController.OldShow != ArenaState.Arena_State_None, "the server's tournament");
			PlayerLoop.RunFrame();
			return arena;
		}

		// The server's tournament stands at the 16-player ban (player.json): the player's round-16 match is listed and its
		// ban opens on the rival's team.
		[Fact]
		public void TheArenaOpensAtTheServersBanStageWithThePlayersMatchAndTheRivalsTeamToBan()
		{
			ArenaPage arena = OpenArena();

			Assert.Equal(ArenaState.Arena_State_16_Forbid, arena.arenaController.OldShow);
			Assert.True(arena.leftView.ShowTroopsBG.activeSelf);
			// Assert.Single checks that there is exactly one row and also returns it.
			UI.WuLinFightResultItem row = Assert.Single(arena.battleView.ListRoot.GetComponentsInChildren<UI.WuLinFightResultItem>());
			Assert.Equal("Hero", row.Label_leftTeamName.text);
			Assert.Equal("Rival", row.Label_rightTeamName.text);
			Assert.True(arena.killHero.gameObject.activeSelf);
			// Ban items are named by hero id, as OpenBan's name comparison relies on, so this is
			// the rival's single hero 2.
			Assert.Equal("2", Assert.Single(arena.killHero.GetComponentsInChildren<ArenaKillHeroItem>()).name);
		}

		// A match of round 32 (report 501, which the player won) is replayed from its bracket row.
		[Fact]
		public void AFoughtBracketMatchReplaysToItsRecordedResult()
		{
			ArenaPage arena = OpenArena();
			// BtnLeft steps the bracket back a round. The pump waits for the round-32 list, whose
			// only row is named "2".
			UICamera.Click(arena.battleView.transform.Find("BtnLeft").gameObject);
			Pump(() => arena.battleView.ListRoot.childCount == 1 && arena.battleView.ListRoot.GetChild(0).name == "2", "the round-32 row");
			UICamera.Click(arena.battleView.ListRoot.Find("2/Replay").gameObject);
			Pump(() => ManagerController.Instance.inBattle, "the replay");
			global::Battle.BattleUIObj ui = ManagerController.Instance.battleManager._battleUI;
			// Waiting on either panel means a lost replay fails the assert below instead of
			// leaving the pump waiting.
			Pump(() => ui.winPanel.activeSelf || ui.losePanel.activeSelf, "the replay's result");

			Assert.True(ui.winPanel.activeSelf);
		}

		[Fact]
		public void TheAuditionListsItsMatchesAndTheOtherPlayersOfTheGroup()
		{
			ArenaPage arena = OpenArena();
			// Setting OldShow directly and calling Show redraws the audition stage without another
			// server reply.
			arena.arenaController.OldShow = ArenaState.Arena_State_Audition_Begin;

			arena.arenaController.Show();

			Assert.Equal("1", Assert.Single(arena.haixuan.grid.GetComponentsInChildren<ArenaHaixuanItem>()).name);
			Assert.Equal(1, arena.enemyGroup.itemTran.childCount);
			Assert.False(arena.battleView.gameObject.activeSelf);
		}

		// The ban of the rival's heroes (ArenaData.HeroDatas, the server's forbidHeros unless a test sets others).
		private static List<ArenaKillHeroItem> OpenBan(ArenaPage arena)
		{
			// The expected item names in list order. Heroes 1 to 6 give "1,2,3,4,5,6".
			string heroes = string.Join(",", ArenaData.HeroDatas.ConvertAll(h => h.heroId));
			// The hero grid sits in a clipped scroll panel, as in the prefab.
			arena.killHero.grid.transform.parent.gameObject.AddComponent<UIPanel>();
			arena.killHero.Init(arena.arenaController, 20002, 16, 3);
			// The pump passes only when the items match HeroDatas one for one and in order.
			Pump(() => string.Join(",", System.Array.ConvertAll(arena.killHero.GetComponentsInChildren<ArenaKillHeroItem>(), i => i.name)) == heroes, "the rival's heroes");
			for (int i = 0; i < 3; i++)
			{
				PlayerLoop.RunFrame();
			}
			return new List<ArenaKillHeroItem>(arena.killHero.GetComponentsInChildren<ArenaKillHeroItem>());
		}

		[Fact]
		public void TheBanTakesAtMostFiveHeroes()
		{
			ArenaPage arena = OpenArena();
			// The list is replaced before OpenBan so that the grid is built with six heroes.
			ArenaData.HeroDatas = new List<ChatArenaHeroInfo>();
			for (int i = 1; i <= 6; i++)
			{
				ArenaData.HeroDatas.Add(new ChatArenaHeroInfo { heroId = i, level = 10, starId = 1, hqId = 1 });
			}
			List<ArenaKillHeroItem> items = OpenBan(arena);

			foreach (ArenaKillHeroItem item in items)
			{
				// All six are clicked in order. The first five are taken, and the sixth (index 5)
				// must stay unselected.
				item.gameObject.SendMessage("OnClick");
			}

			Assert.Equal(5, ArenaData.KillHeroIds.Count);
			Assert.Equal(SelectHeroItemBaseType.Top_Unselect, items[5].mItemType);
		}

		// An accepted ban closes the page and asks for the tournament again, which has moved past the ban; a refused one
		// leaves both as they are.
		[Fact]
		public void TheBanOfTheRivalsHeroIsAcceptedAndTheTournamentAskedAgain()
		{
			ArenaPage arena = OpenArena();
			List<ArenaKillHeroItem> items = OpenBan(arena);
			items[0].gameObject.SendMessage("OnClick");
			// Clearing OldShow means the pump below passes only once a fresh tournament reply sets
			// 16_Confirm, not on the stage left from opening.
			arena.arenaController.OldShow = ArenaState.Arena_State_None;

			arena.killHero.Confirm();
			Pump(() => arena.arenaController.OldShow == ArenaState.Arena_State_16_Confirm, "the tournament asked again");
			Settle();

			Assert.False(arena.killHero.gameObject.activeSelf);
		}

		[Fact]
		public void BanningAHeroOutsideTheRivalsTeamIsRefusedAndTheBanStaysOpen()
		{
			ArenaPage arena = OpenArena();
			// Hero 1 is not on the rival's team, so the server refuses the ban.
			ArenaData.HeroDatas = new List<ChatArenaHeroInfo> { new ChatArenaHeroInfo { heroId = 1, level = 10, starId = 1, hqId = 1 } };
			OpenBan(arena)[0].gameObject.SendMessage("OnClick");

			// Cleared so the check at the end shows that no new tournament reply arrived after the
			// refusal.
			arena.arenaController.OldShow = ArenaState.Arena_State_None;
			arena.killHero.Confirm();
			Settle();

			Assert.True(arena.killHero.gameObject.activeSelf);
			Assert.Equal(ArenaState.Arena_State_None, arena.arenaController.OldShow);
		}

		[Fact]
		public void TheBracketListsThePlayersOwnMatchFirstThenByGroup()
		{
			ArenaPage arena = OpenArena();
			// Three matches are added out of order. The player's own match (attPId equals the
			// player's PId, in group 3) must come first, followed by groups 1 and 2.
			ArenaData.infoList16.Clear();
			ArenaData.infoList16.Add(new WuLinBattleInfo { BattleId = 3, group = 2, round = 16, attplayerName = "B" });
			ArenaData.infoList16.Add(new WuLinBattleInfo { BattleId = 4, group = 3, round = 16, attplayerName = "Me", attPId = StaticData.userData.PId });
			ArenaData.infoList16.Add(new WuLinBattleInfo { BattleId = 5, group = 1, round = 16, attplayerName = "A" });

			arena.battleView.Init();
			PlayerLoop.RunFrame();

			Transform rows = arena.battleView.ListRoot;
			Assert.Equal(3, rows.childCount);
			Assert.Equal("Me", rows.GetChild(0).GetComponent<UI.WuLinFightResultItem>().Label_leftTeamName.text);
			Assert.Equal("A", rows.GetChild(1).GetComponent<UI.WuLinFightResultItem>().Label_leftTeamName.text);
			Assert.Equal("B", rows.GetChild(2).GetComponent<UI.WuLinFightResultItem>().Label_leftTeamName.text);
		}

		[Fact]
		public void TheBracketTitleFollowsTheStageRound()
		{
			// The controller is built with no page; only OldShow decides the title. 4_Begin gives
			// text 2143 and the audition gives an empty title.
			ArenaController controller = new ArenaController(null);
			controller.OldShow = ArenaState.Arena_State_4_Begin;
			Assert.Equal(LanguageTools.GetText(2143), controller.GetBattleTitle());
			controller.OldShow = ArenaState.Arena_State_Audition_Begin;
			Assert.Equal(string.Empty, controller.GetBattleTitle());
		}
	}
}
