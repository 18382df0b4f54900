using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using Tests.Start;
using UI;
using UnityEngine;

namespace Tests.Heroes
{
	// A fresh server stand-in, dictionary database and player for each test of the hero and equipment pages.
	// StaticData.InitHeros/InitEquips key by obfuscated members, so the heroes and goods are put in under their plain ids.
	public class HeroPageTest : IDisposable
	{
		private readonly Microsoft.AspNetCore.Builder.WebApplication server;

		public HeroPageTest()
		{
			StartHelper.NewDataFolder();
			Tests.Data.DataDb.UseFull();
			int port = StartHelper.FreePort();
			string state = Path.Combine(Path.GetTempPath(), "H1-player-" + Guid.NewGuid().ToString("N") + ".json");
			File.Copy(Path.Combine(AppContext.BaseDirectory, "player.json"), state);
			server = ServerProgram.Start(port, state);
			NetManager.Instance.ReconnectHttp("http://" + IPAddress.Loopback + ":" + port + "/h1webserver/api");
			StaticData.userData = new UserData { PId = 10001, PLId = 10, VipLevel = 1, Gold = 50000, Ruby = 1000, guideInfo = new UIUserGuide(0, 0, 0, false) };
			for (int i = 0; i < StaticData.userData.guideInfo.isShowed.Length; i++) StaticData.userData.guideInfo.isShowed[i] = true;
			StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
			foreach (DictGoods goods in DictGoodsBlo.GetAllGoods())
			{
				StaticData.equipments.Add(goods.GoodsId, new UIEquipment(goods));
			}
			StaticData.HeroDict = new OrderDictionary<int, UIHero>(UIHero.Comparetor);
			foreach (DictHero data in DictHerosBlo.GetAllHeros())
			{
				UIHero hero = new UIHero(data);
				StaticData.HeroDict.Add(hero.HeroId, hero);
			}
			if (GameObject.FindGameObjectWithTag("GuideManager") == null)
			{
				GameObject guide = PlayerLoop.Placeholder("GuideManager");
				guide.tag = "GuideManager";
				guide.AddComponent<GuideManager>();
			}
			BoxManager.CleanAllBox();
		}

		public void Dispose()
		{
			foreach (Transform page in new List<Transform>(Children("PageManager")))
			{
				UnityEngine.Object.Destroy(page.gameObject);
			}
			BoxManager.CleanAllBox();
			PlayerLoop.RunFrame();
			server.StopAsync().Wait();
			server.DisposeAsync().AsTask().Wait();
		}

		static IEnumerable<Transform> Children(string path)
		{
			GameObject root = GameObject.Find(path);
			for (int i = 0; root != null && i < root.transform.childCount; i++) yield return root.transform.GetChild(i);
		}

		protected static UIHero Own(int heroId, int level, int quality, int star)
		{
			UIHero hero = UIHero.GetHeroById(heroId);
			hero.SetHeroData(new InstPlayerHero { Id = heroId * 100, HeroId = heroId, LevelId = level, HQId = quality, StartId = star });
			hero.RefreshEqupmentsState();
			hero.RefreshHeroAttribute();
			return hero;
		}

		// The missing prefab's list fields: n placeholder slots under the owner.
		protected static void Slots(List<GameObject> list, Component owner, int n)
		{
			for (int i = list.Count; i < n; i++)
			{
				GameObject slot = PlayerLoop.Placeholder(owner.name + i);
				slot.transform.parent = owner.transform;
				list.Add(slot);
			}
		}

		protected static GameObject Prefab(string page)
		{
			return (GameObject)Resources.Load("UI/Pages/" + page);
		}

		protected static Page Open(string page, string options)
		{
			Page opened = PageManager.GetInstance().OpenPage(page, options);
			PlayerLoop.RunFrame();
			return opened;
		}

		protected static void Pump(Func<bool> done, string what)
		{
			StartHelper.Pump(done, what);
		}
	}
}
