/*
 * Unit tests for the login's unzip states: enter, end, check-app, ask-version and get-SQLite. Each
 * state works on a shared UnzipControl built over a LoginLogic and a placeholder LoginUI. Each
 * test runs in a fresh data folder, and the paths the control exposes point to the version,
 * database and zip files in it. A state is started with Enter, and CheckTransitions names the next
 * state; it returns the same state while a message box is waiting.
 */
using System;
using System.IO;
using Com.Cyvenex.H1.Login;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	public class UnzipTests : IDisposable
	{
		/// <summary>
		/// Field initializers run before the constructor, so the data folder is fresh before the
		/// control is built.
		/// </summary>
		private readonly string data = StartHelper.NewDataFolder();
		private readonly GameObject scene = PlayerLoop.Placeholder("LoginTest");
		private readonly UnzipControl control;

		public UnzipTests()
		{
			control = new UnzipControl(new LoginLogic(scene.AddComponent<LoginUI>()));
		}

		public void Dispose()
		{
			UnityEngine.Object.Destroy(scene);
			BoxManager.CleanAllBox();
			// Resets the audit flag that the check-app flags can set.
			AppStoreCtrl.SetIsAudit(false);
			PlayerLoop.RunFrame();
		}

		private string Enter(string fileVersion)
		{
			// The version file is written only when a version is given; null means there is no
			// file. A dummy database and zip are always written.
			if (fileVersion != null) File.WriteAllText(control.VersionFilePath, fileVersion);
			File.WriteAllText(control.DBPath, "db");
			File.WriteAllText(control.ZipPath, "zip");
			new UnzipEnter(StateID.LOGIN_UNZIP_ENTER, control).Enter();
			return control.LocalVersion;
		}

		[Fact]
		public void EnterFollowsTheVersionRules()
		{
			// With no version file, LocalVersion is StaticData.Version and the database is kept.
			Assert.Equal(StaticData.Version, Enter(null));
			Assert.True(File.Exists(control.DBPath));
			Assert.Equal("2.4.13.5.1", Enter("2.4.13.5.1"));
			Assert.True(File.Exists(control.DBPath));
			// The version 2.4.13 is too short: LocalVersion stays 2.4.13.5.1, and the database and
			// zip are deleted.
			Assert.Equal("2.4.13.5.1", Enter("2.4.13"));
			Assert.False(File.Exists(control.DBPath));
			Assert.False(File.Exists(control.ZipPath));
			Assert.Equal("2.4.14.5.1", Enter("9.9.14.2.7"));
			Assert.True(File.Exists(control.DBPath));
			Assert.Equal("2.4.13.9.1", Enter("2.4.12.9.7"));
			Assert.False(File.Exists(control.DBPath));
		}

		[Fact]
		public void EndWritesTheServerVersionAndMergesItsResourceParts()
		{
			control.LocalVersion = "2.4.13.5.1";
			control.ServerVersion = "3.0.14.6.9";
			new UnzipEnd(StateID.LOGIN_UNZIP_END, control).Enter();
			// The version file receives the server version as it is.
			Assert.Equal("3.0.14.6.9", File.ReadAllText(control.VersionFilePath));
			// 2.4.13.5.1 with server 3.0.14.6.9 gives 2.4.14.6.1: the first two parts and the last
			// come from the local version, the middle two from the server's.
			Assert.Equal("2.4.14.6.1", control.LocalVersion);
			Assert.True(control.m_bUnzipDone);
			Assert.Equal("2.4.14.6.1", scene.GetComponent<LoginUI>().m_versionLabel.text);

			control.ServerVersion = "3.0";
			new UnzipEnd(StateID.LOGIN_UNZIP_END, control).Enter();
			// A two-part server version is taken over unchanged.
			Assert.Equal("3.0", control.LocalVersion);
		}

		private StateID CheckApp(string downloadData, bool withBigDatabase)
		{
			control.m_sDownloadData = downloadData;
			// A database of 1 MB plus one byte counts as a large database.
			if (withBigDatabase) File.WriteAllBytes(control.DBPath, new byte[1024 * 1024 + 1]);
			var state = new UnzipCheckApp(StateID.LOGIN_UNZIP_CHECK_APP, control);
			state.Enter();
			return state.CheckTransitions();
		}

		[Fact]
		public void CheckAppFollowsTheUpdateFlags()
		{
			// Flag 1 leads to the SQLite download, an empty flag to the password prompt, flag 2
			// with a large database to the resource download, and flag 6 to the end state.
			Assert.Equal(StateID.LOGIN_UNZIP_DOWN_SQLITE, CheckApp("1", false));
			Assert.Equal(StateID.LOGIN_UNZIP_ASK_PWD, CheckApp("", false));
			Assert.Equal(StateID.LOGIN_UNZIP_DOWN_RES, CheckApp("2", true));
			Assert.Equal(StateID.LOGIN_UNZIP_END, CheckApp("6", true));
			// Flag 6 also turns on debug mode and the audit flag.
			Assert.True(control.m_bDebugMode);
			Assert.True(AppStoreCtrl.IS_AUDIT_VERSION);
		}

		[Fact]
		public void CheckAppWaitsOnTheMustUpdateBox()
		{
			// With 3|1 the state waits on its own state and shows text 2806 in a MessageBox.
			Assert.Equal(StateID.LOGIN_UNZIP_CHECK_APP, CheckApp("3|1", true));
			Assert.True(control.m_bNeedNewApp);
			Assert.Equal(LanguageTools.GetText(2806), StartHelper.BoxText("MessageBox"));
		}

		[Fact]
		public void CheckAppGoesOnWhenTheMayUpdateBoxIsCancelled()
		{
			control.m_sDownloadData = "4";
			File.WriteAllBytes(control.DBPath, new byte[1024 * 1024 + 1]);
			var state = new UnzipCheckApp(StateID.LOGIN_UNZIP_CHECK_APP, control);
			state.Enter();
			// Flag 4 waits until the ConfirmBox is cancelled, then goes on to the end state.
			Assert.Equal(StateID.LOGIN_UNZIP_CHECK_APP, state.CheckTransitions());
			UICamera.Click(StartHelper.Box("ConfirmBox").transform.Find("Cancel").gameObject);
			Assert.Equal(StateID.LOGIN_UNZIP_END, state.CheckTransitions());
		}

		[Fact]
		public void AFailedVersionRequestShowsARetryBoxThatAsksAgain()
		{
			// Nothing listens on the fresh port, so the version request fails. The finally block
			// restores the connection.
			NetManager.Instance.ReconnectHttp("http://" + System.Net.IPAddress.Loopback + ":" + StartHelper.FreePort() + "/");
			try
			{
				control.LocalVersion = StaticData.Version;
				var state = new UnzipAskVer(StateID.LOGIN_UNZIP_ASK_VERSION, control);
				state.Enter();
				StartHelper.Pump(() => StartHelper.Box("MessageBox") != null, "the retry box");
				Assert.Equal(LanguageTools.GetText(2808), StartHelper.BoxText("MessageBox"));
				Assert.Equal(StateID.LOGIN_UNZIP_ASK_VERSION, state.CheckTransitions());

				// Confirming asks again; that request fails too, and a second retry box appears.
				UICamera.Click(StartHelper.Box("MessageBox").transform.Find("Confirm").gameObject);
				PlayerLoop.RunFrame();
				StartHelper.Pump(() => StartHelper.Box("MessageBox") != null, "the second retry box");
			}
			finally
			{
				NetManager.Instance.ReconnectHttp(null);
			}
		}

		[Fact]
		public void AFailedUnzipWaitsForTheRetryBox()
		{
			File.WriteAllText(control.ZipPath, "not a zip");
			var state = new UnzipGetSql(StateID.LOGIN_UNZIP_GET_SQLITE, control);
			state.Enter();
			Assert.Equal(StateID.LOGIN_UNZIP_GET_SQLITE, state.CheckTransitions());
			// A file that is not a zip is deleted, and the state waits for the MessageBox to be
			// confirmed before it goes on to check-app.
			Assert.False(File.Exists(control.ZipPath));
			UICamera.Click(StartHelper.Box("MessageBox").transform.Find("Confirm").gameObject);
			Assert.Equal(StateID.LOGIN_UNZIP_CHECK_APP, state.CheckTransitions());
		}
	}
}
