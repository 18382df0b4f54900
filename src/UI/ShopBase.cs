using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using UnityEngine;

namespace UI
{
    // The shops the expedition and world boss pages open.
    public enum ShopType { YUANZHENG_SHOP = Constant.YZ_SHOP_ID }

    // The page of one shop ("Shop_Yuanzheng", "Shop_WorldBoss"): the shop's goods from the server (10042), one row per
    // item with its name, price and whether it is sold; a row's click buys it (10046), the refresh button (its cost on
    // it) draws new goods (10044). The player's holding of the shop's coin is shown beside them.
    public class ShopBase : Page
    {
        public UIGrid grid;
        public GameObject itemTemplate;
        public UILabel coin;
        public UILabel refreshCost;
        private ShopData shop;
        private List<GameObject> rows = new List<GameObject>();

        // The options a shop page is opened with: which shop it shows.
        public static string GetOption(int shopType)
        {
            return "ShopType=" + shopType;
        }

        protected override void DoOpen()
        {
            shop = StaticData.shops[int.Parse(opt["ShopType"])];
            AskItems();
        }

        private void AskItems()
        {
            NetManager.Instance.SendHttp(10042, new CSAskShopItemList { shopId = shop.Id }, new HttpHandler(OnItemList), true);
        }

        private void OnItemList(Packet packet, bool success)
        {
            if (!success)
            {
                return;
            }
            shop.Refresh((SCAskShopItemList)packet.csb);
            Show();
        }

        private void Show()
        {
            foreach (GameObject row in rows)
            {
                Destroy(row);
            }
            rows.Clear();
            foreach (ShopItemData item in shop.ItemDatas)
            {
                GameObject row = NGUITools.AddChild(grid.gameObject, itemTemplate);
                row.SetActive(true);
                row.name = item.Grid.ToString();
                row.transform.Find("name").GetComponent<UILabel>().text = UIEquipment.GetEquipById(item.ItemId).name;
                row.transform.Find("price").GetComponent<UILabel>().text = item.Price.ToString();
                row.transform.Find("sold").gameObject.SetActive(item.IsBought);
                rows.Add(row);
            }
            grid.repositionNow = true;
            UserData u = StaticData.userData;
            int c = shop.CoinId;
            coin.text = (c == 1 ? u.Gold : c == 2 ? u.Ruby : c == 24 ? u.Power : c == 27 ? u.PvpMoney : c == 103 ? u.WorldBossMoney : 0).ToString();
            refreshCost.text = shop.RefreshCost.ToString();
        }

        public void OnBuyClick(GameObject row)
        {
            ShopItemData item = shop.ItemDatas.Find(i => i.Grid.ToString() == row.name);
            NetManager.Instance.SendHttp(10046, new CSBuyItemInShop { shopId = shop.Id, SIId = item.ShopItemId }, (packet, success) =>
            {
                if (success)
                {
                    shop.SellItem(item.ShopItemId);
                    ObjHelper.AddObject(new List<ObjCondition> { new ObjCondition(0, 0, item.CoinType, -item.Price), new ObjCondition(2, item.ItemId, 0, item.Num) });
                    Show();
                }
            }, true);
        }

        public void OnRefreshClick()
        {
            NetManager.Instance.SendHttp(10044, new CSRefreshShop { shopId = shop.Id }, new HttpHandler(OnRefreshed), true);
        }

        // The refresh is paid at the cost the shop gave; the list is asked again for the next refresh's cost.
        private void OnRefreshed(Packet packet, bool success)
        {
            if (success)
            {
                shop.Refresh((SCRefreshShop)packet.csb);
                ObjHelper.AddObject(new List<ObjCondition> { new ObjCondition(0, 0, shop.CoinId, -shop.RefreshCost) });
                AskItems();
            }
        }
    }
}
