using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.DbModel;
using UI;
using UnityEngine;

namespace Tests.Heroes
{
	// The mode fixture with the goods, a finished guide and the player's ids, for the hero and equipment pages.
	// StaticData.InitEquips keys by obfuscated members, so the goods are put in under their plain ids.
	public class HeroPageTest : Tests.Mineral.ModeTest
	{
		public HeroPageTest()
		{
			StaticData.userData.PId = 10001;
			StaticData.userData.PLId = 10;
			StaticData.InitHeros();
			for (int i = 0; i < StaticData.userData.guideInfo.isShowed.Length; i++) StaticData.userData.guideInfo.isShowed[i] = true;
			StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
			foreach (DictGoods goods in DictGoodsBlo.GetAllGoods())
			{
				StaticData.equipments.Add(goods.GoodsId, new UIEquipment(goods));
			}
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

		protected static UIHero Own(int heroId, int level, int quality, int star)
		{
			UIHero hero = UIHero.GetHeroById(heroId);
			hero.SetHeroData(new InstPlayerHero { Id = heroId * 100, HeroId = heroId, LevelId = level, HQId = quality, StartId = star });
			hero.RefreshEqupmentsState();
			hero.RefreshHeroAttribute();
			return hero;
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
	}
}
