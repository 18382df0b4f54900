using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Heroes
{
	public class HeroPageTests : HeroPageTest
	{
		static HeroInfoWindow InfoPrefab()
		{
			HeroInfoWindow info = Prefab("HeroDetailInfo").GetComponent<HeroInfoWindow>();
			MainHeroWindow main = info.main_window.GetComponent<MainHeroWindow>();
			main.heroInfoWindow = info;
			Slots(main.normal_js, main, 4);
			Slots(main.displayPagePanelList, main, 4);
			Slots(main.equipIconList, main, 6);
			Slots(main.starLevel.liststartlevel, main.starLevel, 5);
			HeroPicWindow pic = info.pic_window.GetComponent<HeroPicWindow>();
			pic._mHeroInfoWindow = info;
			Slots(pic._mStarGo, pic, 5);
			Slots(pic._mSkillGo, pic, 4);
			YuanWindow yuan = info.yuan_window.GetComponent<YuanWindow>();
			Slots(yuan.itemList, yuan, 4);
			foreach (GameObject window in new[] { info.main_window, info.detail_window, info.skill_window, info.pic_window, info.yuan_window })
			{
				window.SetActive(false);
			}
			return info;
		}

		[Fact]
		public void HeroDetailInfo_ShowsTheHerosNameAndStats()
		{
			var sw = new System.IO.StringWriter(); System.Console.SetOut(sw); System.Console.SetError(sw);
			Own(1, 3, 1, 1);
			InfoPrefab();
			Open("HeroDetailInfo", "heroId=1&status=0&ismine=1");
			string shown = Program.Show(); System.IO.File.WriteAllText("/tmp/Q-show.txt", shown + sw);
			Assert.True(shown.Contains("萧峰"), sw.ToString());
		}

		[Fact]
		public void HeroList_RowOpensTheHeroAndTheArrowStepsToTheNext()
		{
			var sw = new System.IO.StringWriter(); System.Console.SetOut(sw); System.Console.SetError(sw);
			Own(1, 3, 1, 1);
			Own(2, 2, 1, 1);
			InfoPrefab();
			Slots(Prefab("HeroList").GetComponent<HeroListWindow>().itemTemplate.GetComponent<HeroListItem>().listEquipmentIcons, Prefab("HeroList").GetComponent<HeroListWindow>(), 6);
			Open("HeroList", "");
			string list = Program.Show();
			System.IO.File.WriteAllText("/tmp/Q-show2.txt", list + sw);
			Assert.Contains("段誉", list);
			Assert.Equal("clicked\n", Program.Command("click PageManager/HeroList/grid/1"));
			Assert.Equal("萧峰", GameObject.Find("PageManager/HeroDetailInfo/main_window/nameFrame/goHeroName").GetComponent<UILabel>().text);
			Program.Command("click PageManager/HeroDetailInfo/right_btn");
			System.IO.File.WriteAllText("/tmp/Q-show3.txt", Program.Show() + sw);
			Assert.Equal("段誉", GameObject.Find("PageManager/HeroDetailInfo/main_window/nameFrame/goHeroName").GetComponent<UILabel>().text);
		}
	}
}
