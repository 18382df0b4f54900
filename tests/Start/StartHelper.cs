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
			string dir = Path.Combine(Path.GetTempPath(), "H1-start-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Application.persistentDataPath = dir;
			Resources.folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return dir;
		}

		public static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int p = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return p;
		}

		public static void Pump(Func<bool> done, string what)
		{
			for (int i = 0; i < 3000 && !done(); i++)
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
