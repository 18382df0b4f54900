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
		public void NoticeBoardLoadsFromServerIntoItems()
		{
			ActDataKit kit = Load(url.Replace("/h1webserver/api", "/notice.xml"));

			Assert.Equal(ActDataState.LOAD_SUCCESS, kit.m_state);
			Assert.Equal("Notices", kit.datum.title);
			Assert.Equal(2, kit.datum.actDataList.Count);
			NoticeItem item = PlayerLoop.Placeholder("Item").AddComponent<NoticeItem>();
			item.Init(kit.datum.actDataList[0]);
			Assert.Equal("Server opened", item.lbl_title.text);
			Assert.Equal("News", item.lbl_tag.text);
			Assert.Equal("The stand-in server is open.\nHave fun.", item.lbl_content.text);
			Assert.True(item.m_height > 20);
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
