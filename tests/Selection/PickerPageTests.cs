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
	// The older Page-based pickers, whose view (SelectHeroUI) builds the roster and team cards. The cards hand their clicks to
	// SelectHeroUI.gru, which the prefab's placeholder fills with a controller of its own, so the tests call the page's
	// SelectHero as a click would.
	public class PickerPageTests : ModeTest
	{
		// The player owns these heroes, as the begin-game data loads them.
		private static void Own(params int[] ids)
		{
			foreach (int id in ids)
				UIHero.GetHeroById(id).SetHeroData(new Com.Cyvenex.H1.DbModel.InstPlayerHero { Id = id, HeroId = id, HQId = 1, LevelId = 40, StartId = 1 });
		}

		[Fact]
		public void TheArenaDefencePickerListsTheAddedHeroDropsRepeatsRefusesAMemberAndASixthAndItsConfirmSetsTheDefence()
		{
			// Both heroes are owned; only hero 1 is added, so only it is listed.
			Own(1, 2);
			UIHero.GetHeroById(1).HeroHasAdd = true;
			StaticData.mPvpFightHeros = new List<int>();
			Pvp.mSetDefending = false;
			PvpSelectHero page = (PvpSelectHero)PageManager.GetInstance().OpenPage("PvpSelectHero", string.Empty);
			Assert.Equal(new List<UIHero> { UIHero.GetHeroById(1) }, page.myHeroList);

			StaticData.mPvpFightHeros = new List<int> { 1, 1 };
			Assert.False(page.SelectHero(UIHero.GetHeroById(1)));
			Assert.Equal(LanguageTools.GetText(4629), StartHelper.BoxText("PopupText"));
			Assert.Equal(new List<int> { 1 }, StaticData.mPvpFightHeros);
			StaticData.mPvpFightHeros = new List<int> { 2, 3, 4, 5, 6 };
			Assert.False(page.SelectHero(UIHero.GetHeroById(1)));
			Assert.Equal(new List<int> { 2, 3, 4, 5, 6 }, StaticData.mPvpFightHeros);

			GameObject shown = page.gameObject;
			page.OnSetDefense();
			Assert.True(Pvp.mSetDefending);
			Assert.NotEqual(shown, PageManager.GetInstance().m_currentPage);
		}

		// The mine-attack page's prefab: its view is a SetAttacksUI, with no hire chosen yet, and its ask box sends back to it.
		private static SetAttacksCtrl OpenAttacks()
		{
			SetAttacksCtrl prefab = ((GameObject)Resources.Load("UI/Pages/SetAttacks")).GetComponent<SetAttacksCtrl>();
			SetAttacksUI view = prefab.transform.Find("SetAttacksUI").GetComponent<SetAttacksUI>();
			view.m_EmployeeSure.GetComponent<EmployAskBox>().ctrl = prefab;
			prefab.UI = view;
			prefab.SelectType = SelectHeroComefrom.GUMU_LEVEL;
			UIEmploy.m_SelectedFriendEmpData = null;
			UIEmploy.BattleEmployList.Clear();
			SetAttacksCtrl page = (SetAttacksCtrl)PageManager.GetInstance().OpenPage("SetAttacks", string.Empty);
			Assert.Equal(new List<UIHero> { UIHero.GetHeroById(1), UIHero.GetHeroById(2) }, page.myHeroList);
			return page;
		}

		[Fact]
		public void TheMineAttackPickerDropsADeadHeroAndWillNotFightWithNobody()
		{
			Own(1);
			StaticData.myGumuInfo = new GumuData(new SCAskPlayerMineralList());
			StaticData.d_mine_data.attackHeroMaps[2] = new MineralAttackHero(2) { HP = 0 };
			StaticData.m_MGisAttack = new List<int> { 2 };
			SetAttacksCtrl page = OpenAttacks();
			Assert.Empty(StaticData.m_MGisAttack);
			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), page.m_DesLabel.text);

			page.ToBattle();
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
			Own(1);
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

		[Fact]
		public void TheMineDefencePickerListsTheTenantAndAnEmptyDefenceLeavesTheMine()
		{
			// A mine of the player's without defenders yet, as a won attack leaves it; hero 2 may defend.
			Own(2);
			SCAskPlayerMineralList mines = new SCAskPlayerMineralList();
			mines.mineralList.Add(new MineralSearchInfo { PMId = 302, MineralId = 2, PId = 10001 });
			StaticData.myGumuInfo = new GumuData(mines);
			GumuPage.curMineralInfo = StaticData.myGumuInfo.lsMiningInfo[0];
			GumuPage.curDefender = GumuPage.curMineralInfo.defender;
			// The prefab's view is the page's own SetDefendsUI.
			SetDefendsCtrl prefab = ((GameObject)Resources.Load("UI/Pages/SetDefends")).GetComponent<SetDefendsCtrl>();
			prefab.UI = prefab.curSetDefendsUI;
			prefab.curSetDefendsUI.curCtrl = prefab;
			prefab.curSetDefendsUI.selectItemGo.name = "TenantCard";
			SetDefendsCtrl page = (SetDefendsCtrl)PageManager.GetInstance().OpenPage("SetDefends", string.Empty);

			Assert.Equal(string.Format(LanguageTools.GetText(2501), 35), page.msgLabel.text);
			MinermiraViodHeroItem tenant = GameObject.Find("TenantCard(Clone)").GetComponent<MinermiraViodHeroItem>();
			Assert.Same(StaticData.MineralData.TenentHeros[2], tenant.defensHero);
			Assert.Equal(UIHero.GetHeroById(2).m_name, tenant.m_Name.text);

			page.OnSetBtnClick();
			Assert.Equal(LanguageTools.GetText(2509), StartHelper.BoxText("ConfirmBox"));
			ClickConfirm();
			Pump(() => StaticData.MineralData.IsMineralInvoked, "the page to close");
			Assert.Empty(StaticData.MineralData.lsMiningInfo);
		}
	}
}
