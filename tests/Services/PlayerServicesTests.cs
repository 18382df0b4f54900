using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Services
{
	public class PlayerServicesTests : ModeTest
	{
		public PlayerServicesTests()
		{
			// GameObject.Find("MailBox") must meet this test's mail box.
			foreach (MailBox box in PageManager.GetInstance().gameObject.GetComponentsInChildren<MailBox>(true))
			{
				box.Close();
			}
			PlayerLoop.RunFrame();
		}

		private static T Open<T>(string page, string options = "") where T : Page
		{
			return (T)PageManager.GetInstance().OpenPage(page, options);
		}

		private static int mailRead = -1;

		private static void LoadGoods()
		{
			StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
			foreach (Com.Cyvenex.H1.DbModel.DictGoods goods in Com.Cyvenex.H1.Blo.DictGoodsBlo.GetAllGoods())
			{
				StaticData.equipments.Add(goods.GoodsId, new UIEquipment(goods));
			}
		}

		private static void LoadMails()
		{
			LoadGoods();
			StaticData.mailLoaded = false;
			UIMail.AskMail(null);
			Pump(() => StaticData.mailLoaded, "the mails");
		}

		[Fact]
		public void ClaimingAMailCreditsItsGoldAndTheServerMarksItRead()
		{
			LoadMails();
			MailBox box = Open<MailBox>("MailBox");
			box.GetComponentsInChildren<MailItem>().First(m => m.mail_data_id == 61).gameObject.SendMessage("OnClick");
			MailContent content = (MailContent)PageManager.GetInstance().m_currentPage.GetComponent<MailContent>();
			Assert.Equal("Welcome", content.name.text);

			content.OnGetAnnex();
			Pump(() => content == null, "the claimed mail to close");
			Assert.Equal(51000, StaticData.userData.Gold);
			Assert.DoesNotContain(box.GetComponentsInChildren<MailItem>(), m => m.mail_data_id == 61);
			mailRead = -1;
			NetManager.Instance.SendHttp(10070, new CSGetMail(), (p, ok) => mailRead = ((SCGetMail)p.csb).playerMailboxs.First(m => m.PMId == 61).ReadState, true);
			Pump(() => mailRead >= 0, "the server's mails");
			Assert.Equal(1, mailRead);
		}

		private static SignIn OpenSignIn()
		{
			List<Com.Cyvenex.H1.DbModel.DictSignInReward> month = new[] { 1, 2, 3, 4 }.Select(day => new Com.Cyvenex.H1.DbModel.DictSignInReward { DayNum = day, ClassId = 0, PropId = 2, ValNum = 20, VLId = 0, MultipleNum = 2 }).ToList();
			typeof(StaticData).GetMethod("InitSign", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { month });
			SignIn page = Open<SignIn>("SignIn");
			// The prefab keeps its dialogs hidden until asked.
			page.askGetWitget.SetActive(false);
			page.rubyMask.SetActive(false);
			Pump(() => page.dictSignl.Count == 4, "the month's day icons");
			return page;
		}

		[Fact]
		public void SigningInTodayCreditsTheDaysRubies()
		{
			SignIn page = OpenSignIn();
			Assert.Equal(2, page.lastSign);
			page.dictSignl[3].gameObject.SendMessage("OnClick");
			page.OnClickSendSignInToday();
			Pump(() => page.signState == 2, "the sign-in reply");
			Assert.Equal(320, StaticData.userData.Ruby);
			Assert.Equal(3, page.lastSign);
		}
			[Fact]
		public void AnUnpaidPurchaseCreditsNothingAndTheRefreshTakesTheServersEconomy()
		{
			ChargePage page = Open<ChargePage>("ChargePage", "type=0&istopbarshow=1&issildershow=1");
			Pump(() => page.GetComponentsInChildren<ChargeListItem>().Length == 1, "the package list");
			ChargeListItem row = page.GetComponentsInChildren<ChargeListItem>()[0];
			Assert.Equal("60 rubies", row.nameLabel.text);

			page.OnChargeListItemClick(row.gameObject);
			Settle();
			Assert.Equal(300, StaticData.userData.Ruby);

			StaticData.userData.Ruby = 0;
			page.OnRefreshButtonClick();
			Pump(() => StaticData.userData.Ruby == 300 && page.GetComponentsInChildren<ChargeListItem>().Length == 1, "the refreshed economy");
			Assert.Equal(0, StaticData.rechargeItemsInfo[0]._useCount);
		}

		[Fact]
		public void TheActivityPageListsTheServersActivitiesAndShowsTheFirst()
		{
			ActivityPage page = Open<ActivityPage>("ActivityPage");
			Pump(() => page.GetComponentsInChildren<Activity.ActivityTypeButn>().Length == 1, "the activity list");
			Assert.Equal("First charge", page.activityTitle.GetComponent<UILabel>().text);
			Assert.Equal("[000000]Charge once for 100 rubies.[-]", page.describe.GetComponent<UILabel>().text);
			Assert.Equal("0/1", page.scheduleText.GetComponent<UILabel>().text);
		}
			private static void InitTask(int id, int state)
		{
			StaticData.InitPlayerTasks(new List<Com.Cyvenex.H1.DbModel.InstPlayerTask> { new Com.Cyvenex.H1.DbModel.InstPlayerTask { TaskId = id, State = state } });
		}

		[Fact]
		public void ATaskRowShowsItsTaskAndTheRewardPopupNamesIt()
		{
			InitTask(1, (int)TaskStates.Finish);
			LoadGoods();
			MissionListItem row = PlayerLoop.Placeholder("MissionListItem").AddComponent<MissionListItem>();
			GameObject claimed = null;
			row.Init(StaticData.openTasks[1], go => claimed = go);
			Assert.Equal("通关小镇", row.name.text);
			row.OnMissionListItemClick();
			Assert.Same(row.gameObject, claimed);

			UITask.PreviousFinishedTask = StaticData.openTasks[1];
			FinishTaskResultWindow popup = PlayerLoop.Placeholder("FinishTaskResultWindow").AddComponent<FinishTaskResultWindow>();
			Assert.Equal(string.Format(LanguageTools.GetText(4075), "通关小镇"), popup.taskTitle.text);
		}

		[Fact]
		public void TheLunchTickOpensTheTimedTaskOnce()
		{
			InitTask(10, 0);
			System.DateTime noon = System.DateTime.Today.AddHours(12.5);
			ServerTimerTool.CorrectTime(new System.DateTimeOffset(noon).ToUnixTimeMilliseconds());
			try
			{
				PlayerLoop.Placeholder("StateTick").AddComponent<StateTick>();
				PlayerLoop.RunFrame();
				Assert.Equal((int)TaskStates.Finish, StaticData.openTasks[10].state);
			}
			finally
			{
				ServerTimerTool.CorrectTime(System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
			}
		}

		[Fact]
		public void AShopKeepsOnlyItsOwnGoodsFromTheReplyAndMarksASaleBought()
		{
			ShopData shop = new ShopData(Com.Cyvenex.H1.Blo.DictShopBlo.GetAllShops().First(s => s.Sid == 1));
			shop.Refresh(new SCAskShopItemList
			{
				itmes = { new InstShopItem { SIId = 7, GoodsId = 2001, Num = 1 }, new InstShopItem { SIId = 8, GoodsId = 999999, Num = 1 } },
				shopItem = { new ShopItem { instShopItem = new InstShopItem { SIId = 7 }, price = 40, rebate = 8, CostType = 1 } },
				refreshCost = 20,
			});
			Assert.Equal(new long[] { 7 }, shop.ItemDatas.Select(i => (long)i.ShopItemId).ToArray());
			Assert.Equal(40, shop.GetShopItem(7).Price);
			Assert.Equal(20, shop.RefreshCost);
			shop.SellItem(7);
			Assert.True(shop.GetShopItem(7).IsBought);
		}
		private static MailContent OpenMail(int id)
		{
			Open<MailBox>("MailBox");
			return Open<MailContent>("MailContent", "id=" + id);
		}

		[Fact]
		public void AClaimedMailCannotBeClaimedAgain()
		{
			LoadMails();
			MailContent content = OpenMail(61);
			content.OnGetAnnex();
			Pump(() => content == null, "the claimed mail to close");

			content = OpenMail(61);
			content.OnGetAnnex();
			Settle();
			Assert.NotNull(content);
			Assert.Equal(51000, StaticData.userData.Gold);
		}

		[Fact]
		public void EachCurrencyAttachmentCreditsItsOwnBalance()
		{
			LoadMails();
			StaticData.mail_box[61].accessory.Clear();
			foreach (int[] kind in new[] { new[] { 1, 1000 }, new[] { 2, 20 }, new[] { 24, 5 }, new[] { 27, 30 }, new[] { 103, 40 } })
			{
				StaticData.mail_box[61].accessory.Add(new UIAnnex(new InstPlayerMailAccessory { PMId = 61, ClassId = 0, PropId = kind[0], ValNum = kind[1] }));
			}
			MailContent content = OpenMail(61);
			Assert.True(content.getbutton.gameObject.activeSelf);
			content.OnGetAnnex();
			Pump(() => content == null, "the claimed mail to close");
			UserData p = StaticData.userData;
			Assert.Equal(new[] { 51000, 320, 65, 30, 40 }, new[] { p.Gold, p.Ruby, p.Power, p.PvpMoney, p.WorldBossMoney });
		}

		[Fact]
		public void AMailWithoutAttachmentsOffersOnlyClose()
		{
			LoadMails();
			MailContent content = OpenMail(62);
			Assert.False(content.getbutton.gameObject.activeSelf);
			Assert.True(content.submitbutton.gameObject.activeSelf);
		}

		private static T OpenRow<T>(MailBox box, int id) where T : Page
		{
			box.GetComponentsInChildren<MailItem>().First(m => m.mail_data_id == id).gameObject.SendMessage("OnClick");
			return PageManager.GetInstance().m_currentPage.GetComponent<T>();
		}

		// Type 1, a robbed chest: the report shows the robber, the three amounts and a portrait per hero id; closing reports it read.
		[Fact]
		public void ARobbedChestMailOpensItsReportAndClosingMarksItRead()
		{
			LoadMails();
			MailContentDefeated page = OpenRow<MailContentDefeated>(Open<MailBox>("MailBox"), 63);
			Assert.Contains("[dd9900]Bandit[-]", Program.Show());
			Assert.Equal(new[] { "300", "20", "1" }, new[] { page.goldGet, page.rubyGet, page.silverChestGet }.Select(a => a.numLabel.text).ToArray());
			Assert.Equal(2, page.grid.transform.childCount);
			page.OnClickSubmit();
			Pump(() => !StaticData.mail_box[63].isShowUINewRed, "the read state");
		}

		// Type 2, a won chest: the report shows the name and the first attachment's amount; claiming credits it and drops the row.
		[Fact]
		public void AWonChestMailShowsItsAwardAndClaimingCreditsIt()
		{
			LoadMails();
			MailBox box = Open<MailBox>("MailBox");
			MailContentSuccess page = OpenRow<MailContentSuccess>(box, 64);
			Assert.Contains("[994400]Bandit[-][010101]" + LanguageTools.GetText(1044) + "[-]", Program.Show());
			Assert.Equal("300", page.award_prefab.numLabel.text);
			Assert.Equal(1, page.heroGrid.transform.childCount);
			page.OnGetAnnex();
			Pump(() => page == null, "the claimed mail to close");
			Assert.Equal(50300, StaticData.userData.Gold);
			Assert.DoesNotContain(box.GetComponentsInChildren<MailItem>(), m => m.mail_data_id == 64);
		}

		[Fact]
		public void OnlyTheDayAfterTheLastSignedCanBeClaimedAndOnlyOnce()
		{
			SignIn page = OpenSignIn();
			page.dictSignl[4].gameObject.SendMessage("OnClick");
			Assert.False(page.askGetWitget.activeSelf);
			Assert.True(page.rubyMask.activeSelf);

			page.dictSignl[3].gameObject.SendMessage("OnClick");
			Assert.True(page.askGetWitget.activeSelf);
			page.OnClickSendSignInToday();
			Pump(() => page.signState == 2, "the sign-in reply");
			page.SendSignInToServer(3);
			Settle();
			Assert.Equal(320, StaticData.userData.Ruby);
			Assert.Equal(3, page.lastSign);
		}

		// Ten sweeps at once wait for the VIP level the data names; below it the box says which level.
		[Fact]
		public void SweepingTenTimesIsRefusedBelowItsVipLevel()
		{
			StaticData.sweepTenVipLevel = Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetSweepTenthFunOpenVIPLevel();
			Assert.True(StaticData.sweepTenVipLevel > 0);
			StaticData.userData.VipLevel = StaticData.sweepTenVipLevel - 1;
			new GameObject("BattleBefore").AddComponent<BattleBeforeCtrl>().SweepTenth();
			Assert.Equal(string.Format(LanguageTools.GetText(4121), StaticData.sweepTenVipLevel), Tests.Start.StartHelper.BoxText("ConfirmBox"));
			StaticData.sweepTenVipLevel = 0;
		}
	}
}
