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
			Pump(() => arena.arenaController.OldShow != ArenaState.Arena_State_None, "the server's tournament");
			return arena;
		}

		[Fact]
		public void TheArenaOpensAtTheServersStageWithThePlayersEntryAndTeam()
		{
			ArenaPage arena = OpenArena();

			Assert.Equal(ArenaState.Arena_State_Apply_Begin, arena.arenaController.OldShow);
			Assert.True(arena.leftView.MyGroup.activeSelf);
			Transform team = arena.leftView.ArenaMyTeamView.smallTeamTran;
			Assert.Equal(new[] { "1", "2" }, new[] { team.GetChild(0).name, team.GetChild(1).name });
			Assert.Equal(LanguageTools.GetText(2251), arena.rightLabel.IdleText1.text);
		}

		[Fact]
		public void TheAuditionListsItsMatchesAndTheOtherPlayersOfTheGroup()
		{
			ArenaPage arena = OpenArena();
			arena.arenaController.OldShow = ArenaState.Arena_State_Audition_Begin;

			arena.arenaController.Show();

			Assert.Equal("1", Assert.Single(arena.haixuan.grid.GetComponentsInChildren<ArenaHaixuanItem>()).name);
			Assert.Equal(1, arena.enemyGroup.itemTran.childCount);
			Assert.False(arena.battleView.gameObject.activeSelf);
		}

		// The ban of the rival's heroes (ArenaData.HeroDatas, the server's forbidHeros unless a test sets others).
		private static List<ArenaKillHeroItem> OpenBan(ArenaPage arena)
		{
			int heroes = ArenaData.HeroDatas.Count;
			// The hero grid sits in a clipped scroll panel, as in the prefab.
			arena.killHero.grid.transform.parent.gameObject.AddComponent<UIPanel>();
			arena.killHero.Init(arena.arenaController, 20002, 1, 1);
			Pump(() => arena.killHero.GetComponentsInChildren<ArenaKillHeroItem>().Length == heroes, "the rival's heroes");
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
			ArenaData.HeroDatas = new List<ChatArenaHeroInfo>();
			for (int i = 1; i <= 6; i++)
			{
				ArenaData.HeroDatas.Add(new ChatArenaHeroInfo { heroId = i, level = 10, starId = 1, hqId = 1 });
			}
			List<ArenaKillHeroItem> items = OpenBan(arena);

			foreach (ArenaKillHeroItem item in items)
			{
				item.gameObject.SendMessage("OnClick");
			}

			Assert.Equal(5, ArenaData.KillHeroIds.Count);
			Assert.Equal(SelectHeroItemBaseType.Top_Unselect, items[5].mItemType);
		}

		[Fact]
		public void TheBanOffersTheRivalsTeamAndClosesOnceTheServerAcceptsIt()
		{
			ArenaPage arena = OpenArena();
			Assert.Equal(new[] { 2 }, ArenaData.HeroDatas.ConvertAll(h => h.heroId).ToArray());
			List<ArenaKillHeroItem> items = OpenBan(arena);
			items[0].gameObject.SendMessage("OnClick");

			arena.killHero.Confirm();
			Pump(() => !arena.killHero.gameObject.activeSelf, "the ban page to close");
		}

		[Fact]
		public void BanningAHeroOutsideTheRivalsTeamIsRefusedAndTheBanStaysOpen()
		{
			ArenaPage arena = OpenArena();
			ArenaData.HeroDatas = new List<ChatArenaHeroInfo> { new ChatArenaHeroInfo { heroId = 1, level = 10, starId = 1, hqId = 1 } };
			OpenBan(arena)[0].gameObject.SendMessage("OnClick");

			arena.killHero.Confirm();
			Settle();

			Assert.True(arena.killHero.gameObject.activeSelf);
		}

		[Fact]
		public void TheBracketListsThePlayersOwnMatchFirstThenByGroup()
		{
			ArenaPage arena = OpenArena();
			StaticData.userData.PId = 10001;
			ArenaData.infoList32.Clear();
			ArenaData.infoList32.Add(new WuLinBattleInfo { BattleId = 3, group = 2, round = 32, attplayerName = "B" });
			ArenaData.infoList32.Add(new WuLinBattleInfo { BattleId = 4, group = 3, round = 32, attplayerName = "Me", attPId = 10001 });
			ArenaData.infoList32.Add(new WuLinBattleInfo { BattleId = 5, group = 1, round = 32, attplayerName = "A" });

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
			ArenaController controller = new ArenaController(null);
			controller.OldShow = ArenaState.Arena_State_4_Begin;
			Assert.Equal(LanguageTools.GetText(2143), controller.GetBattleTitle());
			controller.OldShow = ArenaState.Arena_State_Audition_Begin;
			Assert.Equal(string.Empty, controller.GetBattleTitle());
		}
	}
}
