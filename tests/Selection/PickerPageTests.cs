using System.Collections.Generic;
using Battle;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using Tests.Start;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Selection
{
	// The older Page-based pickers, whose view (SelectHeroUI) builds the roster and team cards; a card's click reaches the page
	// that holds the view.
	public class PickerPageTests : ModeTest
	{
		[Fact]
		public void TheArenaDefencePickerListsThePlayersHeroesDropsRepeatsRefusesAMemberAndASixthAndItsConfirmSetsTheDefence()
		{
			PagePrefab.Lobby();
			Pvp.mSetDefending = false;
			PvpSelectHero page = (PvpSelectHero)PageManager.GetInstance().OpenPage("PvpSelectHero", string.Empty);
			Assert.Equal(StaticData.ActivedHeroList, page.myHeroList);
			GameObject card = page.UI.SpawnGameObject[0];
			UICamera.Click(card);
			Assert.Equal(new List<int> { card.GetComponent<SelectHeroItem>().MyHero.HeroId }, StaticData.mPvpFightHeros);

			StaticData.mPvpFightHeros = new List<int> { 1, 1 };
			Assert.False(page.SelectHero(UIHero.GetHeroById(1)));
			Assert.Equal(LanguageTools.GetText(4629), StartHelper.BoxText("PopupText"));
			Assert.Equal(new List<int> { 1 }, StaticData.mPvpFightHeros);
			StaticData.mPvpFightHeros = new List<int> { 2, 3, 4, 5, 6 };
			Assert.False(page.SelectHero(UIHero.GetHeroById(1)));
			Assert.Equal(new List<int> { 2, 3, 4, 5, 6 }, StaticData.mPvpFightHeros);

			UICamera.Click(GameObject.Find("PageManager/PvpSelectHero/OnSetDefense"));
			Assert.True(Pvp.mSetDefending);
			Assert.NotSame(page, PageManager.GetInstance().m_currentPage);
		}

		// The mine-attack page with no hire chosen yet, as a mine's attack opens it (SelectType), listing the player's heroes.
		private static SetAttacksCtrl OpenAttacks()
		{
			PagePrefab.Lobby();
			((GameObject)Resources.Load("UI/Pages/SetAttacks")).GetComponent<SetAttacksCtrl>().SelectType = SelectHeroComefrom.GUMU_LEVEL;
			UIEmploy.m_SelectedFriendEmpData = null;
			UIEmploy.BattleEmployList.Clear();
			SetAttacksCtrl page = (SetAttacksCtrl)PageManager.GetInstance().OpenPage("SetAttacks", string.Empty);
			Assert.Equal(StaticData.ActivedHeroList, page.myHeroList);
			return page;
		}

		[Fact]
		public void TheMineAttackPickerDropsADeadHeroAndWillNotFightWithNobody()
		{
			StaticData.myGumuInfo = new GumuData(new SCAskPlayerMineralList());
			StaticData.d_mine_data.attackHeroMaps[2] = new MineralAttackHero(2) { HP = 0 };
			StaticData.m_MGisAttack = new List<int> { 2 };
			SetAttacksCtrl page = OpenAttacks();
			Assert.Empty(StaticData.m_MGisAttack);
			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), page.m_DesLabel.text);

			UICamera.Click(GameObject.Find("PageManager/SetAttacks/ToBattle"));
			Assert.Equal(LanguageTools.GetText(2021), StartHelper.BoxText("PopupText"));
		}

		private static UIEmploy Friend(int heroId, long owner, int level)
		{
			UIEmploy friend = new UIEmploy { HeroId = heroId, ObjId = owner, mLevel = level, mName = "Friend" + owner };
			UIEmploy.BattleEmployList.Add(friend);
			return friend;
		}

		[Fact]
		public void TheMineAttackHireTabListsUsableFriendsFirstThenTheChosenAllyWhoseAskBoxStartsTheAttack()
		{
			StaticData.myGumuInfo = new GumuData(new SCAskPlayerMineralList());
			StaticData.m_MGisAttack = new List<int>();
			SetAttacksCtrl page = OpenAttacks();
			SetAttacksUI view = (SetAttacksUI)page.UI;

			// The cached hire list: from level 35 on a friend's hero may fight a mine, the stronger first.
			UIEmploy strong = Friend(3, 501, 50), weak = Friend(4, 502, 30), fair = Friend(5, 503, 40);
			page.ToggleEmpoly();
			Assert.Equal(new List<UIEmploy> { strong, fair, weak }, view.mEmployList.ConvertAll(go => go.GetComponent<EmployPerfab>().Employ));
			Assert.False(weak.CanBeEmploy);
			Assert.True(fair.CanBeEmploy);
			Assert.True(view.mEmployGrid.gameObject.activeSelf);
			Assert.False(view.mGrid.gameObject.activeSelf);

			// With an ally chosen for this mine the tab shows only that ally, not marked while no ally card is in the team.
			page.ShowAll();
			strong.m_member_data.Add(strong);
			UIEmploy.m_SelectedFriendEmpData = strong;
			page.ToggleEmpoly();
			EmployPerfab card = Assert.Single(view.m_EmployHeros).GetComponent<EmployPerfab>();
			Assert.Same(strong, card.Employ);
			Assert.Same(card, view.curEmployItem);
			Assert.False(card.isSelected);

			// The team: hero 1 and the ally's card (nothing in src lays an ally card in the team; it goes in as a hire pick
			// would). The battle first asks about the hire; its confirm sends the attack.
			StaticData.m_MGisAttack.Add(1);
			GameObject ally = new GameObject("AllyCard");
			MineralAttackHeroItem allyItem = ally.AddComponent<MineralAttackHeroItem>();
			allyItem.m_bIs_employ = true;
			allyItem.employeData = strong;
			view.m_EmployeItemPerfab.Add(ally);
			GumuPage.curMineralInfo = new MineralInfo(new MineralSearchInfo { PMId = 301, PId = 20002, heroInfos = { new HeroInfo {
				instPlayerHeros = new Com.Cyvenex.H1.Communication.InstPlayerHero { HeroId = 2, HQId = 2, LevelId = 12, StartId = 2 }, spareHP = 100 } } });
			GumuPage.curDefender = GumuPage.curMineralInfo.defender;
			page.ToBattle();
			EmployAskBox box = view.m_EmployeeSure.GetComponent<EmployAskBox>();
			Assert.True(box.gameObject.activeSelf);
			Assert.Same(strong, box.employ);

			// The reply sets the mine's defenders as the enemies; the handler then stops at PrepairPlayerHeros, which reads the
			// ally through MineralAttackHero.ࢁ and each hero through ceh (obfuscated, never set).
			StaticData.levelDatas.BattleType = CopyType.LEVEL;
			box.OnConfirm();
			Assert.NotNull(allyItem.m_mahero);
			Pump(() => StaticData.levelDatas.copyType == CopyType.TREASURE, "the attack reply");
			Assert.Equal(2, Assert.Single(StaticData.levelDatas.enemies[0]).mId);
		}

		// The player's mine as its map's click sets it: its tenants are the player's heroes, its defender (hero 1) in the team.
		// Taking the defender out empties the defence, whose confirm asks, then leaves the mine here and on the server.
		[Fact]
		public void TheMineDefencePickerListsTheTenantsAndAnEmptyDefenceLeavesTheMine()
		{
			PagePrefab.Lobby();
			GumuPage gumu = (GumuPage)PageManager.GetInstance().OpenPage("Gumu", string.Empty);
			Pump(() => gumu.m_kControl.CouldAction(), "the mine page");
			UICamera.Click(GameObject.Find("PageManager/Gumu/m_trFront/MineralMap(Clone)"));
			SetDefendsCtrl page = (SetDefendsCtrl)PageManager.GetInstance().OpenPage("SetDefends", string.Empty);

			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), page.msgLabel.text);
			List<GameObject> cards = page.curSetDefendsUI.SpawnGameObject;
			Assert.Equal(new[] { 1, 2 }, cards.ConvertAll(c => c.GetComponent<MinermiraViodHeroItem>().defensHero.heroId).ToArray());
			Assert.Equal(UIHero.GetHeroById(2).m_name, cards[1].GetComponent<MinermiraViodHeroItem>().m_Name.text);
			Assert.Equal(UIHero.GetHeroById(1), Assert.Single(page.curSetDefendsUI.mSelectList).GetComponent<SelectHeroItem>().MyHero);

			UICamera.Click(cards[0]);
			UICamera.Click(GameObject.Find("PageManager/SetDefends/OnSetBtnClick"));
			Assert.Equal(LanguageTools.GetText(2509), StartHelper.BoxText("ConfirmBox"));
			ClickConfirm();
			Pump(() => StaticData.MineralData.lsMiningInfo.Count == 0, "the mine to be left");
			StaticData.myGumuInfo = null;
			gumu = (GumuPage)PageManager.GetInstance().OpenPage("Gumu", string.Empty);
			Pump(() => gumu.m_kControl.CouldAction(), "the mine page");
			Assert.Empty(StaticData.myGumuInfo.lsMiningInfo);
		}
	}
}
