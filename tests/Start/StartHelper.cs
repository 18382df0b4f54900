using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	internal static class StartHelper
	{
		public static string NewDataFolder()
		{
			FreshScene();
			string dir = Path.Combine(Path.GetTempPath(), "H1-start-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Application.persistentDataPath = dir;
			Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return dir;
		}

		// What an earlier test left behind: its battle (and its slow motion), its page stack and its unanswered requests (a new
		// NetManager has its own reply queue, so a late reply cannot reach this test's state).
		private static void FreshScene()
		{
			ManagerController battle = ManagerController.Instance;
			foreach (GameObject go in new[] { GameObject.Find("NetManager"), GameObject.Find("PageManager"), GameObject.FindWithTag("BattleManager"), battle.battleManager == null ? null : battle.battleManager.gameObject })
			{
				if (go == null) continue;
				go.SetActive(false);
				UnityEngine.Object.Destroy(go);
			}
			battle.battleManager = null;
			battle.inBattle = false;
			Time.timeScale = 1f;
			PlayerLoop.RunFrame();
		}

		// What the login does once a zone is chosen (LoginLogic.BeginGame and EnterGame): 10010, the base data build, the saved teams.
		public static void BeginGame(long accountId = 1)
		{
			Com.Cyvenex.H1.Communication.SCBeginGame reply = null;
			NetManager.Instance.SendHttp(10010, new Com.Cyvenex.H1.Communication.CSBeginGame { accountId = accountId, zoneId = 1 }, (p, ok) => reply = (Com.Cyvenex.H1.Communication.SCBeginGame)p.csb);
			Pump(() => reply != null, "the begin-game reply");
			StaticData.ResetSdyncInit();
			NetManager.Instance.StartCoroutine(StaticData.AsycInitBaseData(reply));
			Pump(() => StaticData.initProgress == 0, "the base data build");
			StaticData.LoadCamp();
		}

		public static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		// At least 3000 frames and 60 s, so a reply from a loaded machine still arrives.
		public static void Pump(Func<bool> done, string what)
		{
			var clock = System.Diagnostics.Stopwatch.StartNew();
			for (int i = 0; (i < 3000 || clock.Elapsed.TotalSeconds < 60) && !done(); i++)
			{
				PlayerLoop.RunFrame();
				Thread.Sleep(2);
			}
			Assert.True(done(), "timed out waiting for " + what);
		}

		public static GameObject Box(string name)
		{
			GameObject root = GameObject.Find("BoxRoot");
			for (int i = root == null ? -1 : root.transform.childCount - 1; i >= 0; i--)
			{
				Transform box = root.transform.GetChild(i);
				if (box.name == name && box.gameObject.activeInHierarchy) return box.gameObject;
			}
			return null;
		}

		public static string BoxText(string name)
		{
			return Box(name).transform.Find("Label").GetComponent<UILabel>().text;
		}
	}
}
