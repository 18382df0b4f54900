using System.Collections.Generic;
using Battle;
using Tests.Mineral;
using UI;
using Xunit;

namespace Tests.Expedition
{
	public class WorldBossTests : ModeTest
	{
		private static WorldBossPage Enter()
		{
			StaticData.worldBossData = new WorldBossData();
			WorldBossPage page = (WorldBossPage)PageManager.GetInstance().OpenPage("WorldBossPage", string.Empty);
			Pump(() => StaticData.worldBossData.state != WORLD_BOSS_STATE.NONE, "the world boss reply");
			return page;
		}

		// A click on a button of the page's view (src/Resources/UI/Lists.txt).
		private static void Click(WorldBossPage page, string button)
		{
			UnityEngine.GameObject go = page.transform.Find(button).gameObject;
			Assert.True(go.activeInHierarchy, button + " is shown");
			UICamera.Click(go);
		}

		[Fact]
		public void EnteringKeepsTheServersBossInTheOneBossState()
		{
			WorldBossPage page = Enter();

			Assert.Equal(WORLD_BOSS_STATE.OPEN, StaticData.worldBossData.state);
			Assert.NotNull(StaticData.worldBossData.bossModel);
			Assert.True(StaticData.worldBossData.bossTotalHp > 0);
			Assert.Equal("01 Rival", page.m_RankNameList[0].text);
			Assert.Equal(StaticData.worldBossData.bossModel.name, page.m_BossNameLabel.text);
		}

		[Fact]
		public void AutoFightWaitsWhileTheBossIsDeadAndAsksForATeamOnceItLives()
		{
			StaticData.worldBossData = new WorldBossData { state = WORLD_BOSS_STATE.OPEN, bossCurrentHp = 0 };
			StaticData.worldBossCamp = new List<int>();
			WorldBossAuto auto = new UnityEngine.GameObject("auto").AddComponent<WorldBossAuto>();
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NORMAL_AUTO;
			Tests.Selection.PagePrefab.GuideDone();
			PageManager.GetInstance();
			for (int i = 0; i < 10; i++)
			{
				UnityEngine.PlayerLoop.RunFrame();
			}
			Assert.NotEqual("SelectHero", PageManager.instance.m_currentPage == null ? null : PageManager.instance.m_currentPage.name);

			StaticData.worldBossData.bossCurrentHp = 100;
			Pump(() => PageManager.instance.m_currentPage != null && PageManager.instance.m_currentPage.name == "SelectHero", "the team selection");
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NONE;
			UnityEngine.Object.Destroy(auto.gameObject);
		}

		[Fact]
		public void EachBuffPaysItsRubyPriceAndTheServerKeepsTheBoughtBuff()
		{
			WorldBossPage page = Enter();
			int ruby = StaticData.myPlayerInfo.Ruby;

			Click(page, "m_normalBuyBuffButton");
			ClickConfirm();
			Pump(() => StaticData.worldBossData.buffState == BUFF_STATE.ONCE, "the normal buff");
			Click(page, "m_superBuyBuffButton");
			ClickConfirm();
			Pump(() => StaticData.worldBossData.buffState == BUFF_STATE.ALL, "the super buff");

			Assert.Equal(ruby - WorldBossData.m_NormalBuffDiamondPrice - WorldBossData.m_SuperBuffDiamondPrice, StaticData.myPlayerInfo.Ruby);
			// The server took the prices the page showed.
			Com.Cyvenex.H1.Communication.SCRefreshData server = null;
			NetManager.Instance.SendHttp(10196, new Com.Cyvenex.H1.Communication.CSRefreshData(), (p, ok) => server = (Com.Cyvenex.H1.Communication.SCRefreshData)p.csb, true);
			Pump(() => server != null, "the server's economy");
			Assert.Equal(StaticData.myPlayerInfo.Ruby, server.playerEconomy.Ruby);
			Enter();
			Assert.Equal(BUFF_STATE.ALL, StaticData.worldBossData.buffState);
		}

		[Fact]
		public void RefreshingShowsTheHpTheServerNowHolds()
		{
			WorldBossPage page = Enter();
			long hp = StaticData.worldBossData.bossCurrentHp;
			bool attacked = false;
			WorldBossData.GetWorldBossFightInfo(new List<int> { 1 }, (packet, ok) => attacked = ok);
			Pump(() => attacked, "the attack");

			page.OnRefreshButtonClick();
			Pump(() => StaticData.worldBossData.bossCurrentHp < hp, "the refresh");

			// The server's damage: 50 for each level of the hero.
			Assert.Equal(hp - 50 * UIHero.GetHeroById(1).Level, StaticData.worldBossData.bossCurrentHp);
			Assert.Equal(WORLD_BOSS_STATE.OPEN, StaticData.worldBossData.state);
		}

		[Fact]
		public void AfterAnAttackRubiesClearTheCooldownAndOpenTheTeamSelection()
		{
			Enter();
			bool attacked = false;
			WorldBossData.GetWorldBossFightInfo(new List<int> { 1 }, (packet, ok) => attacked = ok);
			Pump(() => attacked, "the attack");
			WorldBossPage page = Enter();
			Assert.False(StaticData.worldBossData.m_IsCanAttack);
			int ruby = StaticData.myPlayerInfo.Ruby;

			// The first clears cost 10 rubies (the config WorldBossKillCD).
			Click(page, "m_DeadInfo/RubyChallenge");
			Assert.Equal(string.Format(LanguageTools.GetText(4715), 10, 0), Tests.Start.StartHelper.BoxText("ConfirmBox"));
			ClickConfirm();
			Pump(() => PageManager.instance.m_currentPage.name == "SelectHero", "the team selection");

			Assert.Equal(1, StaticData.worldBossData.killCDTimes);
			Assert.Equal(ruby - 10, StaticData.myPlayerInfo.Ruby);
		}

		private static void Attack()
		{
			bool attacked = false;
			WorldBossData.GetWorldBossFightInfo(new List<int> { 1, 2 }, (packet, ok) => attacked = ok);
			Pump(() => attacked, "the attack");
		}

		// The page's ranking window lists the server's ranks; its reward waits until the boss is killed (two attacks of
		// 3800 on its 6000), is claimed once, and a second click sends nothing. The rules window opens and closes.
		[Fact]
		public void TheRankingWindowListsTheServersRanksAndItsRewardIsClaimedOnceTheBossIsKilled()
		{
			Enter();
			Attack();
			WorldBossPage page = Enter();
			Click(page, "RankButton");
			MyRankDetailWindow ranking = page.m_RankWindow.GetComponent<MyRankDetailWindow>();
			Pump(() => ranking.myDamageNum.text != string.Empty, "the ranking");
			Assert.Equal(new[] { "Rival", "Hero" }, StaticData.worldBossData.ranks.ConvertAll(r => r.nickName).ToArray());
			Assert.Equal("2", ranking.myDamageNum.text);
			Assert.Equal(0, StaticData.worldBossData.myRewardState);
			Click(page, "m_RankWindow/Close");
			Assert.False(page.m_RankWindow.activeSelf);

			bool cleared = false;
			WorldBossData.KillCDTime((packet, ok) => cleared = ok);
			Pump(() => cleared, "the cooldown's clearing");
			Attack();
			page = Enter();
			Assert.Equal(1, StaticData.worldBossData.myRewardState);
			Click(page, "RankButton");
			ranking = page.m_RankWindow.GetComponent<MyRankDetailWindow>();
			Pump(() => ranking.myDamageNum.text == "1", "the ranking");
			int ruby = StaticData.myPlayerInfo.Ruby;
			Click(page, "m_RankWindow/rewardsPanel/GetReward");
			Pump(() => StaticData.worldBossData.myRewardState == 2, "the claim");
			Assert.Equal(ruby + 500, StaticData.myPlayerInfo.Ruby);
			Assert.Equal(LanguageTools.GetText(4719), Tests.Start.StartHelper.BoxText("MessageBox"));
			Click(page, "m_RankWindow/rewardsPanel/GetReward");
			Settle();
			Assert.Equal(ruby + 500, StaticData.myPlayerInfo.Ruby);

			Click(page, "RuleButton");
			Assert.True(page.m_RuleWindow.activeSelf);
			Click(page, "m_RuleWindow/Close");
			Assert.False(page.m_RuleWindow.activeSelf);
		}

		// The hook fights the saved team from the page itself; the battle covers the page, which comes back refreshed: the
		// server's damage, the cooldown instead of the challenge.
		[Fact]
		public void AHookBattleBringsThePageBackWithTheDamageInItsCooldown()
		{
			WorldBossPage page = Enter();
			StaticData.worldBossCamp = new List<int> { 1, 2 };
			Click(page, "Hook");
			Click(page, "m_HookWindow/Normal");
			Pump(() => ManagerController.Instance.inBattle, "the hook's battle");
			Assert.False(page.gameObject.activeSelf);
			BattleManager manager = ManagerController.Instance.battleManager;
			Pump(() => manager._curFieldState != null && manager._curFieldState.mState == BattleStateType.RESULT && manager._battleUI.winPanel.activeSelf, "the result screen");
			UICamera.Click(manager._battleUI.winPanel);
			string damage = string.Format(LanguageTools.GetText(4714), 50 * (UIHero.GetHeroById(1).Level + UIHero.GetHeroById(2).Level));
			Pump(() => page.m_RankDamageList[1].text == damage, "the refreshed page");
			StaticData.Hook_Worldboss_Type = WorldBossAutoType.NONE;

			Assert.False(page.m_ChallengeButton.activeSelf);
			Assert.True(page.m_DeadInfo.activeSelf);
		}

		// The challenge button's team page, two of the player's heroes, the battle against the boss until its result, and the
		// page after it.
		[Fact]
		public void AChallengeTeamFightsTheBossAndThePageComesBackWithTheDamageInItsCooldown()
		{
			WorldBossPage page = Enter();
			long hp = StaticData.worldBossData.bossCurrentHp;
			// As after a stage's battle: the boss fight still gives no stage exp.
			StaticData.currentCopyId = 102;
			int exp = UIHero.GetHeroById(1).Exp;
			Click(page, "m_ChallengeButton");
			Assert.Equal("SelectHero", PageManager.instance.m_currentPage.name);
			SelectHeroNormalCtrl ctrl = (SelectHeroNormalCtrl)PageManager.instance.m_currentPage.GetComponent<SelectHeroNormalPage>().m_SelectHeroCtrl;
			Pump(() => ctrl.m_List.Count == 2 && ctrl.CouldSelectHero(), "the roster");
			Tests.Selection.PagePrefab.Click(ctrl, 1, 1);
			Tests.Selection.PagePrefab.Click(ctrl, 2, 2);
			Assert.Equal(new List<int> { 1, 2 }, StaticData.myWorldBossList);

			// Both of the player's heroes: the confirm saves the team and sends the attack.
			UICamera.Click(PageManager.instance.m_currentPage.transform.Find("RightBottomBtn").gameObject);
			Pump(() => ManagerController.Instance.inBattle, "the battle");
			BattleManager manager = ManagerController.Instance.battleManager;
			Assert.Equal(CopyType.WORLD_BOSS, manager.mBattleType);
			Pump(() => manager._curFieldState != null && manager._curFieldState.mState == BattleStateType.RESULT && manager._battleUI.winPanel.activeSelf, "the result screen");

			// The boss fight always ends on the win screen; leaving it and the team page shows the page again, refreshed.
			UICamera.Click(manager._battleUI.winPanel);
			Pump(() => !ManagerController.Instance.inBattle, "the way back to the pages");
			UICamera.Click(PageManager.instance.m_currentPage.transform.Find("Back").gameObject);
			Pump(() => StaticData.worldBossData.bossCurrentHp < hp, "the refresh");
			// The server's damage: 50 for each level of each hero, listed in the page's ranking.
			long damage = 50 * (UIHero.GetHeroById(1).Level + UIHero.GetHeroById(2).Level);
			Assert.Equal(hp - damage, StaticData.worldBossData.bossCurrentHp);
			Assert.Equal(string.Format(LanguageTools.GetText(4714), damage), page.m_RankDamageList[1].text);
			Assert.Equal("02 Hero", page.m_RankNameList[1].text);
			Assert.Equal(exp, UIHero.GetHeroById(1).Exp);
			// In the cooldown the page offers the ruby challenge instead of the challenge.
			Assert.False(StaticData.worldBossData.m_IsCanAttack);
			Assert.False(page.m_ChallengeButton.activeSelf);
			Assert.True(page.m_DeadInfo.activeSelf);
		}
	}
}
