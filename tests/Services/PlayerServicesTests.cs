/*
 * Tests that drive the player's pages through Program.Command text commands and read the results
 * back from Program.Show scene dumps: mail, sign-in, charge, activities, tasks, lottery, shop and
 * sweeping. Each test checks the client's StaticData and, where it matters, asks the server
 * directly over NetManager.SendHttp. Pump repeats frames until a condition holds, and Settle runs
 * the loop on when nothing specific is awaited. The mail tests share mails 61 to 64, and the gold
 * results assume a balance of 50000 before any claim.
 */
using System.Linq;
using Com.Cyvenex.H1.Communication;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Services
{
	public class PlayerServicesTests : ModeTest
	{
		/// <summary>
		/// Closes every MailBox under PageManager, inactive ones included because of the true
		/// argument, then runs a frame so the closing has gone through before a test opens its own
		/// box.
		/// </summary>
		public PlayerServicesTests()
		{
			// GameObject.Find("MailBox") must meet this test's mail box.
			foreach (MailBox box in PageManager.GetInstance().gameObject.GetComponentsInChildren<MailBox>(true))
			{
				box.Close();
			}
			PlayerLoop.RunFrame();
		}

		/// <summary>
		/// The cast throws if the page OpenPage returns is not a T. The options use a query form
		/// such as "type=0&amp;istopbarshow=1".
		/// </summary>
		private static T Open<T>(string page, string options = "") where T : Page
		{
			return (T)PageManager.GetInstance().OpenPage(page, options);
		}

		private static string Do(string line)
		{
			// Returns the command's text reply, for example "clicked\n" for a click.
			return Program.Command(line);
		}

		// The server's copy of a mail, and how many attachments it still holds.
		private static InstPlayerMailbox ServerMail(long id, out int annexes)
		{
			SCGetMail reply = null;
			// The callback stores the reply, and Pump waits until it is set, so the method blocks
			// until the server answers or the wait times out.
			NetManager.Instance.SendHttp(10070, new CSGetMail(), (p, ok) => reply = (SCGetMail)p.csb, true);
			Pump(() => reply != null, "the server's mails");
			// Counts the attachments the server still holds for this mail; 0 means every one was
			// claimed.
			annexes = reply.playerMailAccessorys.Count(a => a.PMId == id);
			// First throws if the server no longer lists the mail.
			return reply.playerMailboxs.First(m => m.PMId == id);
		}

		[Fact]
		public void TheMailPageListsThePlayersMailsAndClaimingOneAddsItsAttachments()
		{
			Do("open MailBox");
			string list = Program.Show();
			// Rows are named by mail id under grid, and each title is text 1250 followed by the
			// subject.
			Assert.Contains("MailBox/grid/61/Title  label=\"" + LanguageTools.GetText(1250) + "[b23230]Welcome[-]\"", list);
			Assert.Contains("MailBox/grid/62/Title  label=\"" + LanguageTools.GetText(1250) + "[b23230]Notice[-]\"", list);
			Do("click PageManager/MailBox/grid/61");
			// Opening mail 61 shows its attachment, an equipment item drawn with sprite mat_4002.
			Assert.Contains("MailContent/grid/equip_item(Clone)/icon  sprite=mat_4002", Program.Show());
			Assert.Equal("clicked\n", Do("click PageManager/MailContent/getbutton"));
			// The claimed mail's row is removed from the list.
			Pump(() => GameObject.Find("PageManager/MailBox/grid/61") == null, "the claimed mail's row to go");
			// 51000 is the 50000 starting gold plus the mail's gold.
			Assert.Equal(51000, StaticData.userData.Gold);
			Assert.Equal(2, UIEquipment.GetEquipById(4002).Count);
			int annexes;
			// The server marks the mail read (ReadState 1) and holds none of its attachments.
			Assert.Equal(1, ServerMail(61, out annexes).ReadState);
			Assert.Equal(0, annexes);
		}

		private static SignIn OpenSignIn()
		{
			Do("open SignIn");
			SignIn page = PageManager.GetInstance().m_currentPage.GetComponent<SignIn>();
			// The page's day icons load after the page opens, so the helper waits for all three
			// entries in dictSignl.
			Pump(() => page.dictSignl.Count == 3, "the month's day icons");
			return page;
		}

		// player.json's month: two days signed, the third gives a sword, once.
		[Fact]
		public void SigningInMarksTheDayAndPaysItsRewardOnce()
		{
			SignIn page = OpenSignIn();
			string month = Program.Show();
			// Day 2 shows the mask of a signed day and day 3 the mask of a day that can be
			// claimed.
			Assert.Contains("Grid_SignIn/2/maskBack", month);
			Assert.Contains("Grid_SignIn/3/maskYellow", month);
			Do("click PageManager/SignIn/Grid_SignIn/3");
			Do("click PageManager/SignIn/askGetWitget");
			// signState reaches 2 only after the server answers the claim.
			Pump(() => page.signState == 2, "the sign-in reply");
			Assert.Contains("Grid_SignIn/3/maskBack", Program.Show());
			Assert.Equal(1, UIEquipment.GetEquipById(2001).Count);
			// Sends the same day again without going through the page. The sword count stays 1 and
			// lastSign stays 3, so the reward is paid once.
			page.SendSignInToServer(3);
			Settle();
			Assert.Equal(1, UIEquipment.GetEquipById(2001).Count);
			Assert.Equal(3, page.lastSign);
			// The server keeps the day done, as the page reads it when opened again.
			SCAskSignInPlayerInfo today = null;
			// The state is compared as the string "2".
			NetManager.Instance.SendHttp(10066, new CSAskSignInPlayerInfo(), (p, ok) => today = (SCAskSignInPlayerInfo)p.csb, true);
			Pump(() => today != null, "the server's sign-in state");
			Assert.Equal("2", today.info.State);
		}

		// Before a day is chosen the claim dialog is hidden: its button claims nothing. The count reads the days signed.
		[Fact]
		public void TheClaimBeforeADayIsChosenIsNotThere()
		{
			SignIn page = OpenSignIn();
			// The count label includes the two days already signed.
			Assert.Equal("[febc27]T1052  [ffffff]2[-] [-]", page.txt_sign_count.text);
			Assert.False(page.askGetWitget.activeSelf);
			// The click reaches a hidden dialog, so signState stays 0 and no sword arrives.
			Do("click PageManager/SignIn/askGetWitget");
			Settle();
			Assert.Equal(0, page.signState);
			Assert.Equal(0, UIEquipment.GetEquipById(2001).Count);
		}

		// Only the day after the last signed one asks to be claimed; a signed ruby day shows its ruby tip.
		[Fact]
		public void ASignedDayShowsItsRewardInsteadOfTheClaim()
		{
			SignIn page = OpenSignIn();
			// Choosing a day that is already signed keeps the claim dialog hidden and shows
			// rubyMask.
			Do("click PageManager/SignIn/Grid_SignIn/2");
			Assert.False(page.askGetWitget.activeSelf);
			Assert.True(page.rubyMask.activeSelf);
			// Day 3 follows the last signed day, so it opens the claim dialog.
			Do("click PageManager/SignIn/Grid_SignIn/3");
			Assert.True(page.askGetWitget.activeSelf);
		}

		[Fact]
		public void AnUnpaidPurchaseCreditsNothingAndTheRefreshTakesTheServersEconomy()
		{
			ChargePage page = Open<ChargePage>("ChargePage", "type=0&istopbarshow=1&issildershow=1");
			Pump(() => GameObject.Find("PageManager/ChargePage/simpleGrid/1") != null, "the package list");
			Assert.Contains("simpleGrid/1/nameLabel  label=\"60 rubies\"", Program.Show());

			// The server's order goes to the billing stand-in, which answers unpaid.
			System.IO.TextWriter console = System.Console.Error;
			// Console.Error is swapped for a StringWriter so the test can wait for the billing
			// message. The finally block puts the old writer back even when Pump's assertion
			// fails.
			System.IO.StringWriter log = new System.IO.StringWriter();
			System.Console.SetError(log);
			try
			{
				Do("click PageManager/ChargePage/simpleGrid/1");
				Pump(() => log.ToString().Contains("SDK call generateOrder ignored: not signed in"), "the billing stand-in's answer");
			}
			finally
			{
				System.Console.SetError(console);
			}
			Settle();
			// The unpaid order leaves the rubies at their starting 300.
			Assert.Equal(300, StaticData.userData.Ruby);

			// Clearing the local rubies first shows that the refresh reloads them: Pump waits
			// until the server's 300 is back and the list holds one item again.
			StaticData.userData.Ruby = 0;
			page.OnRefreshButtonClick();
			Pump(() => StaticData.userData.Ruby == 300 && page.GetComponentsInChildren<ChargeListItem>().Length == 1, "the refreshed economy");
			// The package's use count stays 0, so the unpaid order was not counted.
			Assert.Equal(0, StaticData.rechargeItemsInfo[0]._useCount);
		}

		[Fact]
		public void TheActivityPageListsTheServersActivitiesAndShowsTheFirst()
		{
			ActivityPage page = Open<ActivityPage>("ActivityPage");
			// A single type button means the server sent one activity.
			Pump(() => page.GetComponentsInChildren<Activity.ActivityTypeButn>().Length == 1, "the activity list");
			Assert.Equal("First charge", page.activityTitle.GetComponent<UILabel>().text);
			Assert.Equal("[000000]Charge once for 100 rubies and a 铁剑.[-]", page.describe.GetComponent<UILabel>().text);
			// The progress label reads 0 done out of 1.
			Assert.Equal("0/1", page.scheduleText.GetComponent<UILabel>().text);
			// Its rewards: the rubies as a currency, the sword as goods with its icon.
			Assert.Equal("UI_yuanbao_little", page.moneyGrid.GetComponentInChildren<MoneyItem>().icon.GetComponent<UISprite>().spriteName);
			Assert.Equal("equip_2001", page.goodGrid.GetComponentInChildren<GoodItem>().icon.spriteName);
		}

		// player.json's tasks: 3 finished (3000 gold and ten of 虚竹's soul stones), 1 not.
		[Fact]
		public void TheTaskPageClaimsAFinishedTaskAndShowsItsRewards()
		{
			Do("open Mission");
			int gold = StaticData.userData.Gold;
			// Clicks the grid entry first, then the _3 entry for task 3.
			Do("click PageManager/Mission/grid/1");
			Do("click PageManager/Mission/grid/_3");
			// The _3 entry is gone once the claim is answered.
			Pump(() => GameObject.Find("PageManager/Mission/grid/_3") == null, "the claim");
			string popup = Program.Show();
			// The result window's title is text 4075 with the task's name filled in.
			Assert.Contains("finishTaskResultWindow/taskTitle  label=\"" + string.Format(LanguageTools.GetText(4075), "初入江湖") + "\"", popup);
			Assert.Contains("finishTaskResultWindow/rewardListContainer/rewardItemSoul(Clone)/numLabel  label=\"x10\"", popup);
			// Gold is compared with the balance read before the claim, so it does not depend on
			// earlier tests.
			Assert.Equal(gold + 3000, StaticData.userData.Gold);
			Assert.Equal(10, UIEquipment.GetEquipById(3004).Count);
			Assert.NotNull(GameObject.Find("PageManager/Mission/grid/1"));
			// The server paid it once: the refreshed list (10050) no longer holds it, and neither it nor the unfinished task is claimed again.
			Pump(() => !StaticData.openTasks.ContainsKey(3), "the refreshed task list");
			// The nullable flag stays null until the callback runs, so Pump can tell a false
			// answer from no answer. Task 3 has been paid and task 1 is unfinished, so the server
			// refuses both.
			foreach (int id in new[] { 3, 1 })
			{
				bool? ok = null;
				NetManager.Instance.SendHttp(10048, new CSFinishTask { taskId = id }, (p, success) => ok = success, true);
				Pump(() => ok != null, "the server's answer");
				Assert.False(ok.Value);
			}
		}

		// player.json's boxes: the copper box with 3 of its 5 free draws left, the gold box's free draw an hour away.
		[Fact]
		public void TheLotteryShowsEachBoxsFreeDrawsCooldownAndCost()
		{
			// Sets up the lobby before the lottery page opens.
			Tests.Selection.PagePrefab.Lobby();
			Do("open LotteryUI");
			Pump(() => GameObject.Find("PageManager/LotteryUI/grid/2") != null, "the player's boxes");
			Do("wait 1");
			string boxes = Program.Show();
			// The copper box's count label is text 2403 with 3 of 5 free draws, and its cost label
			// is text 2404.
			Assert.Contains("grid/1/count  label=\"" + string.Format(LanguageTools.GetText(2403), 3, 5) + "\"", boxes);
			Assert.Contains("grid/1/cost  label=\"" + LanguageTools.GetText(2404) + "\"", boxes);
			// The expected text has no closing quote, so the gold box's label may go on after this
			// text.
			Assert.Contains("grid/2/count  label=\"" + string.Format(LanguageTools.GetText(2402), ""), boxes);
			// The gold box shows a price of 280, since its free draw is not ready.
			Assert.Contains("grid/2/cost  label=\"280\"", boxes);
		}

		[Fact]
		public void TheLunchTickOpensTheTimedTaskOnce()
		{
			// 12:30 local time today. CorrectTime receives it as Unix milliseconds.
			System.DateTime noon = System.DateTime.Today.AddHours(12.5);
			ServerTimerTool.CorrectTime(new System.DateTimeOffset(noon).ToUnixTimeMilliseconds());
			try
			{
				// The StateTick component checks the time when the frame runs, which sets task 10
				// to Finish.
				PlayerLoop.Placeholder("StateTick").AddComponent<StateTick>();
				PlayerLoop.RunFrame();
				Assert.Equal((int)TaskStates.Finish, StaticData.openTasks[10].state);
			}
			finally
			{
				// Restores the current time so later tests do not run at 12:30.
				ServerTimerTool.CorrectTime(System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
			}
		}

		[Fact]
		public void AShopKeepsOnlyItsOwnGoodsFromTheReplyAndMarksASaleBought()
		{
			ShopData shop = StaticData.shops[1];
			// The reply lists goods 7 and 8, but only 7 also has a shopItem entry.
			shop.Refresh(new SCAskShopItemList
			{
				itmes = { new InstShopItem { SIId = 7, GoodsId = 2001, Num = 1 }, new InstShopItem { SIId = 8, GoodsId = 999999, Num = 1 } },
				shopItem = { new ShopItem { instShopItem = new InstShopItem { SIId = 7 }, price = 40, rebate = 8, CostType = 1 } },
				refreshCost = 20,
			});
			// Only SIId 7 is kept; entry 8, whose goods id is 999999, is dropped.
			Assert.Equal(new long[] { 7 }, shop.ItemDatas.Select(i => (long)i.ShopItemId).ToArray());
			// The price, 40, comes from the shopItem entry. The rebate of 8 does not change it.
			Assert.Equal(40, shop.GetShopItem(7).Price);
			Assert.Equal(20, shop.RefreshCost);
			shop.SellItem(7);
			Assert.True(shop.GetShopItem(7).IsBought);
		}

		private static MailContent OpenMail(int id)
		{
			// The mail box is opened before the mail itself, which is opened with the options
			// "id=61".
			Open<MailBox>("MailBox");
			return Open<MailContent>("MailContent", "id=" + id);
		}

		[Fact]
		public void AClaimedMailCannotBeClaimedAgain()
		{
			MailContent content = OpenMail(61);
			content.OnGetAnnex();
			// Unity's == reports a destroyed component as null, so this waits for the page to
			// close.
			Pump(() => content == null, "the claimed mail to close");

			content = OpenMail(61);
			content.OnGetAnnex();
			Settle();
			// This time the page stays open and the gold is still 51000: the second claim paid
			// nothing.
			Assert.NotNull(content);
			Assert.Equal(51000, StaticData.userData.Gold);
		}

		[Fact]
		public void EachCurrencyAttachmentCreditsItsOwnBalance()
		{
			// Replaces mail 61's attachments with five currency attachments, each a PropId paired
			// with an amount.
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
			// Each balance rises by its own amount. For example, gold goes from 50000 to 51000
			// with the 1000, rubies from 300 to 320 with the 20, and power from 60 to 65 with the
			// 5.
			Assert.Equal(new[] { 51000, 320, 65, 30, 40 }, new[] { p.Gold, p.Ruby, p.Power, p.PvpMoney, p.WorldBossMoney });
		}

		[Fact]
		public void AMailWithoutAttachmentsOffersOnlyClose()
		{
			MailContent content = OpenMail(62);
			// Mail 62 has no attachments, so the claim button is hidden and only the submit button
			// shows.
			Assert.False(content.getbutton.gameObject.activeSelf);
			Assert.True(content.submitbutton.gameObject.activeSelf);
		}

		private static T OpenRow<T>(int id) where T : Page
		{
			Do("open MailBox");
			Do("click PageManager/MailBox/grid/" + id);
			// GetComponent returns null when the page the row opened has no T.
			return PageManager.GetInstance().m_currentPage.GetComponent<T>();
		}

		// Type 1, a robbed chest: the report shows the robber, the three amounts and a portrait per hero id; closing reports it read.
		[Fact]
		public void ARobbedChestMailOpensItsReportAndClosingMarksItRead()
		{
			MailContentDefeated page = OpenRow<MailContentDefeated>(63);
			Assert.Contains("[dd9900]Bandit[-]", Program.Show());
			// The three amounts on the report are 300 gold, 20 rubies and 1 silver chest.
			Assert.Equal(new[] { "300", "20", "1" }, new[] { page.goldGet, page.rubyGet, page.silverChestGet }.Select(a => a.numLabel.text).ToArray());
			// Two portraits, one for each hero id in the report.
			Assert.Equal(2, page.grid.transform.childCount);
			page.OnClickSubmit();
			// Submitting clears the mail's new-mail red mark once the read state is processed.
			Pump(() => !StaticData.mail_box[63].isShowUINewRed, "the read state");
		}

		// Type 2, a won chest: the report shows the name and the first attachment's amount; claiming credits it and drops the row.
		[Fact]
		public void AWonChestMailShowsItsAwardAndClaimingCreditsIt()
		{
			MailContentSuccess page = OpenRow<MailContentSuccess>(64);
			// The report shows the name followed by text 1044.
			Assert.Contains("[994400]Bandit[-][010101]" + LanguageTools.GetText(1044) + "[-]", Program.Show());
			Assert.Equal("300", page.award_prefab.numLabel.text);
			Assert.Equal(1, page.heroGrid.transform.childCount);
			Do("click PageManager/MailContentSuccess/buttok");
			Pump(() => page == null, "the claimed mail to close");
			// 50000 plus the 300 award.
			Assert.Equal(50300, StaticData.userData.Gold);
			Assert.Null(GameObject.Find("PageManager/MailBox/grid/64"));
		}

		// Ten sweeps at once wait for the VIP level the data names; below it the box says which level.
		[Fact]
		public void SweepingTenTimesIsRefusedBelowItsVipLevel()
		{
			// The required level must be above 0, so one level below it is still a valid VIP
			// level.
			Assert.True(StaticData.sweepTenVipLevel > 0);
			StaticData.userData.VipLevel = StaticData.sweepTenVipLevel - 1;
			new GameObject("BattleBefore").AddComponent<BattleBeforeCtrl>().SweepTenth();
			// The confirm box's text is text 4121 with the required level filled in.
			Assert.Equal(string.Format(LanguageTools.GetText(4121), StaticData.sweepTenVipLevel), Tests.Start.StartHelper.BoxText("ConfirmBox"));
		}
	}
}
