/*
 * Sends a chat request through the NetManager singleton and checks that its decoded reply reaches
 * the callback only while player-loop frames are run; the reply comes back under a different op
 * code and carries the sent parId.
 */
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using Xunit;

namespace Tests.Protocol
{
	public class NetManagerTests : ServerTestBase
	{
		[Fact]
		public void NetManagerDeliversTheDecodedReplyInThePlayerLoop()
		{
			Packet reply = null;
			bool success = false;
			NetManager.Instance.ReconnectHttp(url);
			NetManager.Instance.SendHttp(10234, new CSChatSend { baseInfo = new ChatBaseInfo { chatTitle = "arena", parId = 5 } }, (p, ok) => { reply = p; success = ok; });
			Await(() => reply != null, () => UnityEngine.PlayerLoop.RunFrame());

			Assert.True(success);
			Assert.Equal(10236, reply.opCode);
			ChatListItem item = Assert.Single(((SCChatGet)reply.csb).chatList);
			Assert.Equal(5, item.baseInfo.parId);
		}
	}
}
