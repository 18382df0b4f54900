using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading.Tasks;
using Com.Cyvenex.H1.Communication;

namespace NetWork.Layer
{
	/// <summary>
	/// Posts packets to one server address. Replies arrive on a worker thread and wait in a queue
	/// until OrderTick hands them to their handlers on the caller's (main) thread.
	/// </summary>
	public class HTTPManager
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		private readonly ConcurrentQueue<Action> replies = new ConcurrentQueue<Action>();
		private string serverUrl;

		public void SetServerUrl(string url)
		{
			serverUrl = url;
		}

		public bool Send(int code, object msg, HttpHandler handler)
		{
			if (string.IsNullOrEmpty(serverUrl))
				return false;
			byte[] data = new Packet(code, msg).ToBytes();
			Task.Run(() => Post(serverUrl, code, data, handler));
			return true;
		}

		private async Task Post(string url, int code, byte[] data, HttpHandler handler)
		{
			Packet reply = new Packet(code, null);
			bool success = false;
			try
			{
				using (HttpResponseMessage response = await client.PostAsync(url, new ByteArrayContent(data)))
				{
					response.EnsureSuccessStatusCode();
					byte[] bytes = await response.Content.ReadAsByteArrayAsync();
					reply = Packet.FromBytes(bytes);
					success = reply.csb != null && !(reply.csb is ErrorMessage);
				}
			}
			catch (Exception)
			{
				success = false;
			}
			replies.Enqueue(() => handler(reply, success));
		}

		public void OrderTick()
		{
			Action reply;
			while (replies.TryDequeue(out reply))
				reply();
		}
	}
}
