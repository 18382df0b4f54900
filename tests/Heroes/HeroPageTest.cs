using System.Collections.Generic;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Heroes
{
	// The mode fixture with the lobby's guide, for the hero and equipment pages as the host shows and clicks them.
	public class HeroPageTest : Tests.Mineral.ModeTest
	{
		public HeroPageTest()
		{
			if (GameObject.FindGameObjectWithTag("GuideManager") == null)
			{
				GameObject guide = PlayerLoop.Placeholder("GuideManager");
				guide.tag = "GuideManager";
				guide.AddComponent<GuideManager>();
			}
		}

		public override void Dispose()
		{
			foreach (Transform page in new List<Transform>(Children("PageManager")))
			{
				UnityEngine.Object.Destroy(page.gameObject);
			}
			BoxManager.CleanAllBox();
			PlayerLoop.RunFrame();
			base.Dispose();
		}

		static IEnumerable<Transform> Children(string path)
		{
			GameObject root = GameObject.Find(path);
			for (int i = 0; root != null && i < root.transform.childCount; i++) yield return root.transform.GetChild(i);
		}

		protected static void Click(string path)
		{
			Assert.Equal("clicked\n", Program.Command("click " + path));
		}

		protected static string Label(string path)
		{
			return GameObject.Find(path).GetComponent<UILabel>().text;
		}

		protected static bool IsOpen(string page)
		{
			return PageManager.GetInstance().m_currentPage.name == page;
		}

		// The hero list's row of that hero opens its info page.
		protected static void OpenHero(int row)
		{
			Assert.Equal("opened HeroList\n", Program.Command("open HeroList"));
			Click("PageManager/HeroList/grid/" + row);
		}

		// The server's own record of the player, as a new login receives it.
		protected static Com.Cyvenex.H1.Communication.SCBeginGame Saved()
		{
			Com.Cyvenex.H1.Communication.SCBeginGame reply = null;
			NetManager.Instance.SendHttp(10010, new Com.Cyvenex.H1.Communication.CSBeginGame { accountId = 1, zoneId = 1 }, (p, ok) => reply = (Com.Cyvenex.H1.Communication.SCBeginGame)p.csb);
			Pump(() => reply != null, "the server's record");
			return reply;
		}

		protected static Page Open(string page, string options)
		{
			Page opened = PageManager.GetInstance().OpenPage(page, options);
			PlayerLoop.RunFrame();
			return opened;
		}
	}
}
