/*
 * Gives each test a new data folder, the full dictionary database, a begun game and its own HTTP
 * server on a free local port, reading a fresh copy of player.json, so no test sees another's
 * server changes. Dispose stops and disposes the server.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using Tests.Start;
using UnityEngine;
using Xunit;

namespace Tests.Mineral
{
	// A fresh server stand-in, dictionary database and begun game for each test of the modes.
	public class ModeTest : IDisposable
	{
		private readonly Microsoft.AspNetCore.Builder.WebApplication server;
		protected readonly string serverUrl;

		public ModeTest()
		{
			StartHelper.NewDataFolder();
			Tests.Data.DataDb.UseFull();
			int port = StartHelper.FreePort();
			// A per-test copy keeps the server's writes away from the shipped player.json.
			string state = Path.Combine(Path.GetTempPath(), "H1-player-" + Guid.NewGuid().ToString("N") + ".json");
			File.Copy(Path.Combine(AppContext.BaseDirectory, "player.json"), state);
			server = ServerProgram.Start(port, state);
			serverUrl = "http://" + IPAddress.Loopback + ":" + port + "/h1webserver/api";
			NetManager.Instance.ReconnectHttp(serverUrl);
			StartHelper.BeginGame();
			// Boxes opened while the game began are closed before the test starts.
			BoxManager.CleanAllBox();
		}

		public virtual void Dispose()
		{
			server.StopAsync().Wait();
			server.DisposeAsync().AsTask().Wait();
		}

		protected static void Pump(Func<bool> done, string what)
		{
			StartHelper.Pump(done, what);
		}

		// Lets a reply that changes nothing (a refusal) arrive.
		protected static void Settle()
		{
			// Sixty frames with 5 ms sleeps, at least 0.3 s, leave time for a reply that changes
			// no state a test could wait on.
			for (int i = 0; i < 60; i++)
			{
				PlayerLoop.RunFrame();
				Thread.Sleep(5);
			}
		}

		protected static void ClickConfirm()
		{
			GameObject.Find("BoxRoot/ConfirmBox/Confirm").SendMessage("OnClick");
		}
	}
}
