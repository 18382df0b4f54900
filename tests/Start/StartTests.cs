/*
 * An end-to-end start test. It runs the ASP.NET server on a free loopback port with player.json,
 * then starts the client in a fresh data folder and follows it from the login screen through quick
 * login and zone choice to a built base data set. Each step waits with StartHelper.Pump for a
 * scene object or a StaticData value to appear.
 */
using System;
using System.IO;
using Com.Cyvenex.H1.Login;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	public class StartTests : IDisposable
	{
		/// <summary>
		/// Each test instance gets its own free port, read before the constructor starts the server
		/// on it.
		/// </summary>
		private readonly int port = StartHelper.FreePort();
		private readonly Microsoft.AspNetCore.Builder.WebApplication server;

		public StartTests()
		{
			server = ServerProgram.Start(port, Path.Combine(AppContext.BaseDirectory, "player.json"));
		}

		public void Dispose()
		{
			// Removes the login scene and any open boxes, runs a frame so they are destroyed, then
			// stops the server.
			UnityEngine.Object.Destroy(GameObject.Find("Login"));
			BoxManager.CleanAllBox();
			PlayerLoop.RunFrame();
			server.StopAsync().Wait();
		}

		[Fact]
		public void FreshDataFolderLogsInAndBuildsTheBaseData()
		{
			string data = StartHelper.NewDataFolder();
			NetManager.Instance.ReconnectHttp(null);
			// Clears the user data and the build progress left by earlier tests.
			StaticData.ResetUserdata();
			StaticData.ResetSdyncInit();
			Program.Start(new[] { "--data", data, "--server", System.Net.IPAddress.Loopback + ":" + port });

			StartHelper.Pump(() => GameObject.Find("Login/m_loginTypeUI") != null, "the login type screen");
			// The first start writes the version file and a database file H1, and leaves no H1.xx.
			Assert.Equal("2.4.13.6.1", File.ReadAllText(Path.Combine(data, "version.txt")));
			Assert.True(new FileInfo(Path.Combine(data, "H1")).Length > 0);
			Assert.False(File.Exists(Path.Combine(data, "H1.xx")));
			Assert.Null(GameObject.Find("Login/m_sliderUI"));

			Assert.Equal("clicked\n", Program.Command("click Login/m_loginTypeUI/Quick"));
			StartHelper.Pump(() => GameObject.Find("Login/m_serverListUI/m_serverGrid/Zone2") != null, "the zone list");
			Assert.Equal(LoginManager.LoginType.LOGIN_TYPE_QUICK, LoginManager.GetLoginType());
			// Quick login creates an account with an ID and saves it as the saved account.
			Assert.True(LoginManager.instance.accountInfo.ID > 0);
			Assert.Equal(LoginManager.instance.accountInfo.account, LoginManager.GetSavedAccount());
			Assert.Contains("Zone One", Program.Show());
			// The login scene's notice board lists the served notices.
			StartHelper.Pump(() => Program.Show().Contains("lbl_title  label=\"Double gold\""), "the notice board");
			Assert.Contains("m_publisher  label=\"Notices\"", Program.Show());
			Assert.Contains("lbl_content  label=\"The stand-in server is open.\nHave fun.\"", Program.Show());

			Program.Command("click Login/m_serverListUI/Enter");
			// An initProgress of 0 means the base data build after Enter has finished.
			StartHelper.Pump(() => StaticData.initProgress == 0, "the begin-game data build");
			Assert.Equal("Hero", StaticData.userData.NickName);
			Assert.Equal(1, StaticData.userData.VipLevel);
			Assert.Equal(10001, StaticData.userData.PlayerId);
			Assert.Equal(50000, StaticData.userData.Money);
			// The heroes and goods of the server's player.json.
			Assert.Equal(new[] { 1, 2 }, StaticData.ActivedHeroList.ConvertAll(h => h.heroId));
			Assert.Equal(40, UI.UIHero.GetHeroById(1).Level);
			Assert.Equal(12, UI.UIEquipment.GetEquipById(3003).Count);
			// The server's player data holds four mails.
			Assert.Equal(4, StaticData.mails.Count);
			Assert.Null(GameObject.Find("Login/m_serverListUI"));
			// Opening a page works once the login has finished.
			Assert.Equal("opened GoldHand\n", Program.Command("open GoldHand istopbarshow=0"));
		}
	}
}
