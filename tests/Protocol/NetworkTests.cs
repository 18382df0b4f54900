/*
 * Starts a fresh HTTP server on a free loopback port for each test and stops it on disposal. The
 * tests then drive HTTPManager directly, waiting on each send by ticking OrderTick until the
 * callback fires, and check the packet and success flag it receives.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using Tests.Start;
using Xunit;

namespace Tests.Protocol
{
	/// <summary>Runs the server stand-in on a free loopback port for each test.</summary>
	public abstract class ServerTestBase : IDisposable
	{
		private readonly int port = StartHelper.FreePort();
		private readonly Microsoft.AspNetCore.Builder.WebApplication server;
		protected readonly string url;

		protected ServerTestBase()
		{
			// xUnit builds one instance per test, so each test starts its own server on the
			// player.json copied beside the test binaries.
			server = ServerProgram.Start(port, Path.Combine(AppContext.BaseDirectory, "player.json"));
			url = "http://" + IPAddress.Loopback + ":" + port + "/h1webserver/api";
		}

		public void Dispose()
		{
			server.StopAsync().Wait();
		}

		internal static void Await(Func<bool> done, Action tick)
		{
			// Polls up to 1000 times with 10 ms sleeps, about ten seconds plus tick time, and runs
			// tick before each check; if done is still false at the end, the assert fails with "no
			// reply".
			for (int i = 0; i < 1000 && !done(); i++) { tick(); Thread.Sleep(10); }
			Assert.True(done(), "no reply");
		}
	}

	public class NetworkTests : ServerTestBase
	{
		private static (Packet, bool) Send(HTTPManager http, int code, object msg)
		{
			Packet reply = null;
			bool success = false, got = false;
			Assert.True(http.Send(code, msg, (p, ok) => { reply = p; success = ok; got = true; }));
			// The wait ends on got rather than on reply, so a callback that delivers a null packet
			// still finishes the wait.
			Await(() => got, http.OrderTick);
			return (reply, success);
		}

		[Fact]
		public void ClaimedMailRewardIsGoneAndSecondClaimFails()
		{
			var http = new HTTPManager();
			http.SetServerUrl(url);
			var (first, ok) = Send(http, 10074, new CSGetMailAccessory { PMId = 61 });
			Assert.True(ok);
			Assert.IsType<SCGetMailAccessory>(first.csb);

			var (second, ok2) = Send(http, 10074, new CSGetMailAccessory { PMId = 61 });
			Assert.False(ok2);
			Assert.Equal(10001, second.opCode);
			Assert.IsType<ErrorMessage>(second.csb);
		}

		[Fact]
		public void UnreachableServerReachesHandlerWithFailure()
		{
			var http = new HTTPManager();
			// Takes a fresh free port with no server listening on it, so the request cannot
			// connect.
			http.SetServerUrl("http://" + IPAddress.Loopback + ":" + StartHelper.FreePort() + "/h1webserver/api");
			var (reply, ok) = Send(http, 10196, new CSRefreshData());
			Assert.False(ok);
			Assert.Null(reply.csb);
		}
	}
}
