// Stand-in for the game server: a loopback HTTP server that answers the client's packets.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Com.Cyvenex.H1.DataSQLite;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using NetWork.Layer;

public static class ServerProgram
{
	public static int Main(string[] args)
	{
		if (args.Length < 1) { Console.Error.WriteLine("usage: H1Server PORT"); return 1; }
		WebApplication app = Start(int.Parse(args[0]), Path.Combine(AppContext.BaseDirectory, "player.json"));
		Console.WriteLine("H1 server listening on loopback port " + args[0]);
		app.WaitForShutdown();
		return 0;
	}

	/// <summary>
	/// Listens on the loopback interface. POST (any path): one packet in, one packet out. GET /H1.zip: the
	/// zipped dictionary database. GET /notice.xml: the notice board.
	/// </summary>
	public static WebApplication Start(int port, string statePath)
	{
		var game = new GameServer(PlayerState.Load(statePath), new Rules(Path.Combine(AppContext.BaseDirectory, "Resources", "DB")));
		byte[] zip = null;
		var builder = WebApplication.CreateSlimBuilder(new[] { "--hostBuilder:reloadConfigOnChange=false" });
		builder.Logging.ClearProviders();
		builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
		WebApplication app = builder.Build();
		app.MapGet("/H1.zip", () => Results.File(zip ?? (zip = BuildDatabaseZip()), "application/zip"));
		app.MapGet("/notice.xml", () => { lock (game) return Results.Text(game.NoticeXml(), "text/xml"); });
		app.MapPost("/{**path}", async (HttpContext ctx) =>
		{
			var body = new MemoryStream();
			await ctx.Request.Body.CopyToAsync(body);
			string site = ctx.Request.Scheme + "://" + ctx.Request.Host;
			byte[] reply;
			lock (game)
			{
				game.dbUrl = site + "/H1.zip";
				game.appUrl = site + ctx.Request.Path;
				Packet request = Packet.FromBytes(body.ToArray());
				var answer = game.Handle(request.opCode, request.csb);
				reply = new Packet(answer.Key, answer.Value).ToBytes();
			}
			return Results.Bytes(reply, "application/octet-stream");
		});
		app.Start();
		return app;
	}

	/// <summary>The database built from the SQL under Resources/DB, zipped as the single entry "H1".</summary>
	public static byte[] BuildDatabaseZip()
	{
		string zip = Path.Combine(Path.GetTempPath(), "H1-server-" + Guid.NewGuid().ToString("N") + ".zip");
		SqliteBuilder.BuildZip(Path.Combine(AppContext.BaseDirectory, "Resources", "DB"), zip);
		byte[] bytes = File.ReadAllBytes(zip);
		File.Delete(zip);
		return bytes;
	}
}
