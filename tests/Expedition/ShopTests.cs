/*
 * Buys and refreshes in the world boss shop: the page is opened either directly or through the
 * boss page's Shop button, the tests wait until its grid shows four rows, and each row is found by
 * its item's grid number.
 */
using System.Linq;
using Tests.Mineral;
using UI;
using UnityEngine;
using Xunit;

namespace Tests.Expedition
{
	// The world boss shop (Dict_Shop 27): four of its six goods, each priced 160 to 300 rubies; the player holds 300, so past
	// the cheapest of four (at most 200) a refresh (10) can be paid.
	public class ShopTests : ModeTest
	{
		private static ShopBase Open()
		{
			ShopBase page = (ShopBase)PageManager.GetInstance().OpenPage("Shop_WorldBoss", ShopBase.GetOption(Constant.WORLD_BOSS_SHOP_ID));
			Pump(() => page.grid.transform.childCount == 4, "the shop's goods");
			return page;
		}

		private static GameObject Row(ShopBase page, ShopItemData item)
		{
			return page.grid.transform.Find(item.Grid.ToString()).gameObject;
		}

		[Fact]
		public void TheBossPagesShopSellsAnItemForItsPriceAndARefreshDrawsNewGoodsForItsCost()
		{
			StaticData.worldBossData = new WorldBossData();
			WorldBossPage boss = (WorldBossPage)PageManager.GetInstance().OpenPage("WorldBossPage", string.Empty);
			Pump(() => StaticData.worldBossData.state != WORLD_BOSS_STATE.NONE, "the world boss reply");
			UICamera.Click(boss.transform.Find("Shop").gameObject);
			ShopBase page = PageManager.instance.m_currentPage.GetComponent<ShopBase>();
			Pump(() => page.grid.transform.childCount == 4, "the shop's goods");
			ShopData shop = StaticData.shops[Constant.WORLD_BOSS_SHOP_ID];
			// The cheapest item is taken so the player's rubies are sure to cover it.
			ShopItemData item = shop.ItemDatas.OrderBy(i => i.Price).First();
			int ruby = StaticData.userData.Ruby;
			Assert.Equal(UIEquipment.GetEquipById(item.ItemId).name, Row(page, item).transform.Find("name").GetComponent<UILabel>().text);
			// The first refresh costs 10; after it the label must read 20.
			Assert.Equal("10", page.refreshCost.text);

			UICamera.Click(Row(page, item));
			Pump(() => item.IsBought, "the purchase");
			Assert.Equal(ruby - item.Price, StaticData.userData.Ruby);
			Assert.Equal((ruby - item.Price).ToString(), page.coin.text);
			// The whole stack is added: the held count equals the item's Num.
			Assert.Equal(item.Num, UIEquipment.GetEquipById(item.ItemId).Count);
			Assert.True(Row(page, item).transform.Find("sold").gameObject.activeSelf);

			UICamera.Click(page.refreshCost.gameObject);
			Pump(() => page.refreshCost.text == "20", "the refresh");
			Assert.Equal(ruby - item.Price - 10, StaticData.userData.Ruby);
			Assert.Equal(4, shop.ItemDatas.Count);
			// The refresh replaces all four goods: none is the bought one or marked bought.
			Assert.DoesNotContain(shop.ItemDatas, i => i.ShopItemId == item.ShopItemId || i.IsBought);
		}

		// Past the first purchase the player holds at most 140 rubies: the next item is refused, and so is the sold one.
		[Fact]
		public void AnItemThePlayerCannotPayForOrOneAlreadySoldIsRefused()
		{
			ShopBase page = Open();
			ShopData shop = StaticData.shops[Constant.WORLD_BOSS_SHOP_ID];
			ShopItemData sold = shop.ItemDatas[0], dear = shop.ItemDatas[1];
			UICamera.Click(Row(page, sold));
			Pump(() => sold.IsBought, "the purchase");
			int ruby = StaticData.userData.Ruby;

			UICamera.Click(Row(page, dear));
			UICamera.Click(Row(page, sold));
			// Settle lets any reply to the two clicks arrive before checking that nothing changed.
			Settle();

			Assert.False(dear.IsBought);
			Assert.False(Row(page, dear).transform.Find("sold").gameObject.activeSelf);
			Assert.Equal(ruby, StaticData.userData.Ruby);
			Assert.Equal(ruby.ToString(), page.coin.text);
			Assert.Equal(0, UIEquipment.GetEquipById(dear.ItemId).Count);
			// The sold good's count is still one stack, so the second click on it bought nothing.
			Assert.Equal(sold.Num, UIEquipment.GetEquipById(sold.ItemId).Count);
		}
	}
}
