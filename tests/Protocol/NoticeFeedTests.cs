/*
 * Loads a notice feed through ActDataKit's coroutine, hosted on a placeholder's NoticeItem, and
 * runs frames until the kit leaves LOADING; an unreachable URL must end in LOAD_FAIL with no data.
 */
using System.Net;
using UnityEngine;
using Xunit;

namespace Tests.Protocol
{
	public class NoticeFeedTests : ServerTestBase
	{
		private ActDataKit Load(string feed)
		{
			var kit = new ActDataKit();
			PlayerLoop.Placeholder("Publisher").AddComponent<NoticeItem>().StartCoroutine(kit.GetXmlData(feed));
			Await(() => kit.m_state != ActDataState.LOADING, () => PlayerLoop.RunFrame());
			return kit;
		}

		[Fact]
		public void UnreachableFeedFails()
		{
			ActDataKit kit = Load("http://" + IPAddress.Loopback + ":" + Tests.Start.StartHelper.FreePort() + "/notice.xml");
			Assert.Equal(ActDataState.LOAD_FAIL, kit.m_state);
			Assert.Null(kit.datum);
		}
	}
}
