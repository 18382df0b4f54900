using System;
using System.Linq;
using Chat;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Services
{
	public class CommunityTests : ModeTest
	{
		private static ChatPage OpenChat(string url)
		{
			StaticChatCtrl.serverUrl = url;
			StaticChatCtrl.comingNetMgr = null;
			StaticChatCtrl.worldChatList.Clear();
			StaticChatCtrl.sendToWorldTimes = 0;
			StaticChatCtrl.oldUpTime = new DateTime(2000, 1, 1);
			StaticChatCtrl.playerSendChatType = ChatType.CHAT_WORLD;
			// The lobby's chat panel, as the host places it (an earlier test's panel goes first, so paths find this one).
			UnityEngine.Object.Destroy(GameObject.Find("ChatPage"));
			PlayerLoop.RunFrame();
			ChatPage page = PlayerLoop.Placeholder("ChatPage").AddComponent<ChatPage>();
			PlayerLoop.RunFrame();
			return page;
		}

		[Fact]
		public void AChatMessageSentIsListedBackFromTheServer()
		{
			ChatPage page = OpenChat(serverUrl);
			Program.Command("type ChatPage/nativeMessageInput hello");
			Program.Command("click ChatPage/sendBtn");
			Pump(() => StaticChatCtrl.worldChatList.Any(c => c.baseInfo.chatContent == "hello"), "the sent message");
			Assert.Equal(1, StaticChatCtrl.sendToWorldTimes);
			Assert.Equal(string.Empty, page.nativeMessageInput.value);
			Assert.Contains(page.tipLabel.GetComponentsInChildren<UILabel>(), l => l.text == "Hero: hello");
			Assert.Equal("UI_button_03_an", page.sendBtn.normalSprite);
		}

		[Fact]
		public void AnArenaBattleSharedToChatIsListedAsABattle()
		{
			ChatPage page = OpenChat(serverUrl);
			StaticChatCtrl.ChatSharePVP(ChatType.CHAT_WORLD, "Hero vs Rival", 501);
			ChatSharePVPBox box = SharedBox();
			Assert.Equal(ChatType.CHAT_WORLD, StaticChatCtrl.sharePVPChatType);
			box.content.value = "gg";
			box.Share();
			Pump(() => StaticChatCtrl.worldChatList.Any(c => c.baseInfo.contentType == 1 && c.baseInfo.parId == 501), "the shared battle");
			Assert.Equal(1, StaticChatCtrl.sendToWorldTimes);
			Assert.Equal(300, StaticData.userData.Ruby);
			// The battle card opened from the message shows both sides of the shared report.
			page.OpenPVPView(StaticChatCtrl.worldChatList.Last(c => c.baseInfo.parId == 501));
			Assert.Equal("Rival", page.pvpCtrl.defenceNameLabel.text);
			Assert.Equal("14", page.pvpCtrl.defenceLvLabel.text);
			Assert.Equal("UI_lunjian_win", page.pvpCtrl.attackResultSpr.spriteName);
		}

		// The worship window shows the server's tribute count; claiming shows the reward, and with nothing left a claim is refused here.
		[Fact]
		public void TheWorshipWindowShowsTheServersTributesAndClaimsThem()
		{
			Program.Command("open GroupPage");
			Program.Command("click PageManager/GroupPage/worshipWindow/titleLabel");
			Pump(() => Program.Show().Contains("worshipWindow/worshipCountLabel  label=\"2\""), "the tribute count");
			Program.Command("click PageManager/GroupPage/worshipWindow/receiveButtonLabel");
			Pump(() => Program.Show().Contains("worshipWindow/rewardWindow/countLabel  label=\"2\""), "the tribute reward");
			Assert.Contains("worshipWindow/worshipCountLabel  label=\"0\"", Program.Show());
			Program.Command("click PageManager/GroupPage/worshipWindow/receiveButtonLabel");
			Assert.Equal(LanguageTools.GetText(0x10a4), Tests.Start.StartHelper.BoxText("PopupText"));
		}

		// A player in no union reaches the group page as the task row does (10164); its list shows the server's unions, a row's
		// apply is answered, and the server holds the application: a second one is refused and the player stays in no union.
		[Fact]
		public void APlayerInNoUnionSeesTheServersUnionsAndAppliesToOne()
		{
			UnionData.AskMyUnionInfo(Town.AskMyUnionInfoCallBack);
			Pump(() => Program.Show().Contains("UnionListItem(Clone)/nameLabel  label=\"Blue Lake\""), "the union list");
			Assert.Contains("UnionListItem(Clone)/memberCountLabel  label=\"" + string.Format(LanguageTools.GetText(0x106e), 12) + "\"", Program.Show());
			Program.Command("click PageManager/GroupPage/partInGroupWindow/unionGrid/UnionListItem(Clone)/applyButtonLabel");
			Pump(() => Tests.Start.StartHelper.Box("PopupText") != null, "the application's reply");
			Assert.Equal(LanguageTools.GetText(0x108b), Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.False(StaticData.cho.cpw);
			bool? again = null;
			UnionData.AskUnionApply(7, (packet, ok) => again = ok);
			Pump(() => again != null, "the second application's reply");
			Assert.False(again.Value);
		}

		// The lobby's user centre shows the buttons of the SDK stand-in's type: type 2 all three, whose share button opens the share
		// box; a type it does not know hides them.
		[Fact]
		public void TheUserCentreShowsTheButtonsOfTheSdksType()
		{
			SDKTools.sdkType = 2;
			UserCenterCtrl centre = PlayerLoop.Placeholder("UserCenterCtrl").AddComponent<UserCenterCtrl>();
			Assert.Equal(LanguageTools.GetText(2861), centre.labelUserCenter.text);
			Assert.True(centre.userCenterBtn.activeSelf && centre.feedbackBtn.activeSelf && centre.socialBtn.activeSelf);
			UICamera.Click(centre.socialBtn);
			Assert.NotNull(Tests.Start.StartHelper.Box("ShareBox(Clone)"));

			SDKTools.sdkType = 0;
			centre.gameObject.SetActive(false);
			centre.gameObject.SetActive(true);
			Assert.False(centre.userCenterBtn.activeSelf || centre.feedbackBtn.activeSelf || centre.socialBtn.activeSelf);
		}

		private static ChatSharePVPBox SharedBox()
		{
			return GameObject.Find("BoxRoot").GetComponentsInChildren<ChatSharePVPBox>().Last();
		}

		private static GuideManager Guide()
		{
			for (GameObject old = GameObject.FindGameObjectWithTag("GuideManager"); old != null; old = GameObject.FindGameObjectWithTag("GuideManager"))
			{
				old.tag = "Untagged";
				UnityEngine.Object.Destroy(old);
			}
			GameObject go = PlayerLoop.Placeholder("GuideManager");
			go.tag = "GuideManager";
			return go.AddComponent<GuideManager>();
		}

		// A newly registered account begins with its guide not done: opening the town reports its first action, then each opening
		// of the town and the lottery shows the next action's step with the guide's portrait and line, until that action is
		// reported too and the server holds it.
		[Fact]
		public void ANewAccountIsLedThroughTheGuidesFirstStepsAsTheTownAndTheLotteryOpen()
		{
			Com.Cyvenex.H1.Communication.SCRegister account = null;
			NetManager.Instance.SendHttp(10006, new Com.Cyvenex.H1.Communication.CSRegister { account = "newcomer", password = "pw" }, (packet, ok) => account = (Com.Cyvenex.H1.Communication.SCRegister)packet.csb);
			Pump(() => account != null, "the registration");
			Tests.Start.StartHelper.BeginGame(account.accountId);
			Assert.Equal(0, StaticData.userData.guideInfo.actionId);
			GuideManager guide = Guide();
			Program.Command("open Town");
			Pump(() => StaticData.userData.guideInfo.actionId == 1, "the first action's report");
			NewHandGuideGirl girl = guide.LocalGuide.GetComponent<NewHandGuideGirl>();
			foreach (var step in new[] { Tuple.Create("Town", 1201), Tuple.Create("LotteryUI", 1202), Tuple.Create("LotteryUI", 0), Tuple.Create("LotteryUI", 1203) })
			{
				Program.Command("open " + step.Item1);
				Assert.Equal(step.Item2 != 0, guide.LocalGuide.activeSelf);
				if (step.Item2 != 0)
					Assert.Equal(LanguageTools.GetText(step.Item2), girl.Text.text);
			}
			Program.Command("open LotteryUI");
			Pump(() => StaticData.userData.guideInfo.actionId == 2, "the second action's report");
			Com.Cyvenex.H1.Communication.SCBeginGame again = null;
			NetManager.Instance.SendHttp(10010, new Com.Cyvenex.H1.Communication.CSBeginGame { accountId = account.accountId, zoneId = 1 }, (packet, ok) => again = (Com.Cyvenex.H1.Communication.SCBeginGame)packet.csb);
			Pump(() => again != null, "the account's game");
			Assert.Equal(2, again.guide.ActionId);
		}

		[Fact]
		public void TheGuidesProgressReachesTheServerAndStartsTheNextActionAtStepZero()
		{
			GuideManager guide = Guide();
			StaticData.userData.guideInfo = new UIUserGuide(0, 0, 0, false);
			guide.LocalGuideStep = 3;
			guide.ActionGuide();
			Pump(() => StaticData.userData.guideInfo.actionId == 1, "the server's guide reply");
			Assert.Equal(0, guide.LocalGuideStep);
		}

		[Fact]
		public void PastTenWorldMessagesAPlayerBelowVipFiveIsRefused()
		{
			ChatPage page = OpenChat(serverUrl);
			StaticChatCtrl.sendToWorldTimes = 10;
			page.nativeMessageInput.value = "again";
			page.Send();
			Assert.Equal(LanguageTools.GetText(2710), Tests.Start.StartHelper.BoxText("PopupText"));
			Assert.Equal("again", page.nativeMessageInput.value);
		}

		[Fact]
		public void TheCollegeGuideWalksItsStepsInOrderThenReportsTheAction()
		{
			// A lobby page that is neither the town nor the lottery: each step advances without a target.
			PageManager.GetInstance().m_currentPage = new GameObject("Lobby");
			StaticData.userData.guideInfo = new UIUserGuide(1, 0, 0, false);
			GuideManager guide = Guide();
			for (int step = 1; step <= 4; step++)
			{
				guide.ActionGuide();
				Assert.Equal(step, guide.LocalGuideStep);
				Assert.Equal(step == 3, guide.LocalCover.activeSelf);
			}
			guide.ActionGuide();
			Pump(() => StaticData.userData.guideInfo.actionId == 2, "the server's guide reply");
			Assert.Equal(0, guide.LocalGuideStep);
		}
		[Fact]
		public void TheMarqueeRollsTheServersNewNoticesThreeTimes()
		{
			StaticData.ServerMeaageURL = serverUrl;
			Marquee marquee = PlayerLoop.Placeholder("Marquee").AddComponent<Marquee>();
			marquee.interval = 0.1f;
			PlayerLoop.RunFrame();
			Assert.False(marquee.rollpanel.activeSelf);
			Pump(() => marquee.rollpanel.activeSelf, "the rolling notice");
			Assert.Equal("Welcome to the server stand-in.    ", marquee.text.text);
			Assert.Equal(3, marquee.hitTime);
		}
		[Fact]
		public void TheNewPlayerGuideTakesTheServersActionAndRestartsTheSteps()
		{
			GuideManager guide = Guide();
			guide.LocalGuideStep = 2;
			NewHandGuideProtocolInteractiveModel model = PlayerLoop.Placeholder("NewHandGuide").AddComponent<NewHandGuideProtocolInteractiveModel>();
			model.SendUserGuide(3);
			Pump(() => StaticData.userData.guideInfo.actionId == 3, "the server's guide reply");
			Assert.True(StaticData.userData.guideInfo.isCompleteAction);
			Assert.Equal(0, guide.LocalGuideStep);
		}
	}
}
