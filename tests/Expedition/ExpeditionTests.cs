using System.Collections.Generic;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Expedition
{
	public class ExpeditionTests : ModeTest
	{
		private static readonly GameObject Prefab = Resources.Load<GameObject>("UI/Pages/YuanZhengPage");

		// The map's stage, chest, map and cloud objects stand in the page prefab, named as the page reads them.
		private static List<GameObject> Slots(string name, int first, int count)
		{
			var list = new List<GameObject>();
			for (int i = first; i < first + count; i++)
			{
				list.Add(Prefab.transform.Find(name + i).gameObject);
			}
			return list;
		}

		private static GameObject Slot(string name)
		{
			return PageManager.instance.m_currentPage.transform.Find(name).gameObject;
		}

		private static YuanZhengPage OpenMap()
		{
			YuanZhengPage map = Prefab.GetComponent<YuanZhengPage>();
			map.candleObjArray = Slots("Copy", 1, 15);
			map.treasureObjArray = Slots("Treasure", 1, 15);
			map.mapObjArray = Slots("Map", 0, 3);
			map.cloudObjArray = Slots("Cloud", 0, 11);
			// The bag the chest's goods go to (the start's bag build stops at a table keyed by an obfuscated member).
			StaticData.equipments = new OrderDictionary<int, UIEquipment>(UIEquipment.Comparetor);
			StaticData.expeditionInfo = null;
			ExpeditionInfo.AskExpeditionInfo();
			Pump(() => StaticData.expeditionInfo != null && StaticData.expeditionInfo.IsComplete, "the expedition map");
			return PageManager.instance.m_currentPage.GetComponent<YuanZhengPage>();
		}

		[Fact]
		public void TheMapOpensAtTheServersStageWithItsChestStillClosed()
		{
			OpenMap();

			Assert.Equal(1, StaticData.expeditionInfo.curIndex);
			Assert.True(StaticData.expeditionInfo.idToCopyDict[1].IsOpened);
			Assert.Equal("UI_xz_baoxiang_1_bankai", Slot("Treasure1").GetComponent<UISprite>().spriteName);
			Assert.Equal("UI_xz_baoxiang_1_close", Slot("Treasure2").GetComponent<UISprite>().spriteName);
			Assert.False(Slot("Copy2").GetComponent<BoxCollider>().enabled);
		}

		[Fact]
		public void ClaimingTheChestPaysItsGoldAndOpensTheNextStageOnTheServer()
		{
			YuanZhengPage map = OpenMap();
			int gold = StaticData.userData.Gold;

			UICamera.Click(Slot("Treasure1"));
			Pump(() => StaticData.expeditionInfo.curIndex == 2, "the chest's result");

			Assert.Equal(gold + 1000, StaticData.userData.Gold);
			Assert.Equal(2, StaticData.expeditionInfo.curIndex);
			OpenMap();
			Assert.Equal(2, StaticData.expeditionInfo.curIndex);
			Assert.True(StaticData.expeditionInfo.idToCopyDict[1].IsTreasureOpend);
		}

		[Fact]
		public void ALockedStagesChestOnlyPreviewsItsGold()
		{
			YuanZhengPage map = OpenMap();

			UICamera.Click(Slot("Treasure2"));

			Assert.Equal(ExpeditionInfo.GetTreasureMoneyByIndex(1).ToString(), map.preTreasureObj.GetComponent<PreTreasureWindow>().m_TopRight.GetComponent<UILabel>().text);
			OpenMap();
			Assert.False(StaticData.expeditionInfo.idToCopyDict[1].IsTreasureOpend);
		}

		[Fact]
		public void ResettingStartsOverAtStageOneWhoseInfoIsThenAskedOfTheServer()
		{
			YuanZhengPage map = OpenMap();
			map.OnResetButtonClick();
			ClickConfirm();
			Pump(() => !StaticData.expeditionInfo.idToCopyDict.ContainsKey(1), "the reset");
			Assert.Equal(1, StaticData.expeditionInfo.curIndex);

			UICamera.Click(Slot("Copy1"));
			Pump(() => StaticData.expeditionInfo.idToCopyDict.ContainsKey(1), "the stage's info");
			Assert.True(map.copyInfoWindowObj.activeSelf);

			Assert.False(StaticData.expeditionInfo.idToCopyDict[1].IsOpened);
		}
	}
}
