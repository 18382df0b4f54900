/*
 * Keeps one shop's state for the UI. The constructor copies base values from a DictShop row and
 * loads the seller talk lines for its DialogId. Each server reply goes through a Refresh overload.
 * It converts the message's items to InstShopItem models and rebuilds ItemDatas, keeping only
 * items that have a shop-item dictionary row for this shop. It then copies price, discount and
 * cost type from the message's shopItem entries, matched by instance id. SellItem and GetShopItem
 * find items by ShopItemId with a linear scan.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.DbModel;
using UnityEngine;
using InstShopItem = Com.Cyvenex.H1.DbModel.InstShopItem;

namespace UI
{
    public partial class ShopData
    {
        /// <summary>
        ///  商店编号
        /// </summary>
        public int Id;

        /// <summary>
        /// 类型
        /// </summary>
        public int Type;

        /// <summary>
        /// 等级
        /// </summary>
        public int Level;

        /// <summary>
        /// 币制
        /// </summary>
        public int CoinId;

        /// <summary>
        /// 对话ID
        /// </summary>
        public int DialogId;

        /// <summary>
        /// 商店商品
        /// </summary>
        public List<ShopItemData> ItemDatas = new List<ShopItemData>();

        /// <summary>
        /// 刷新间隔
        /// </summary>
        public int RefreshInterval;

        /// <summary>
        /// 购买Id
        /// </summary>
        public long BuyId;

        /// <summary>
        /// 下一次刷新
        /// </summary>
        public string NextRefreshStr;

        public int RefreshCount;

        /// <summary>
        /// 手动刷新  -1  表示不能手动刷了
        /// </summary>
        public float RefreshRate;

        /// <summary>
        /// 手动刷新应钱
        /// </summary>
        public int RefreshCost;

        /// <summary>
        /// 刷新时间
        /// </summary>
        public DateTime? RefreshTime;

        /// <summary>
        /// 服务器刷新时间
        /// </summary>
        public DateTime ServerRefreshTime;

        /// <summary>
        /// Replaced in InitShopBaseData by the lines looked up for DialogId.
        /// </summary>
        public List<DictSellerTalk> ShopTalk = new List<DictSellerTalk>();

        public ShopData(DictShop dict)
        {
            if (ItemDatas == null)
            {
                ItemDatas = new List<ShopItemData>();
            }
            ItemDatas.Clear();
            // Must run before any Refresh, because the item filter in Refresh looks rows up by
            // this shop's Id.
            InitShopBaseData(dict);
        }

        public void Refresh(SCRefreshShop poshop)
        {
            // This overload leaves NextRefreshStr, RefreshRate and RefreshCost unchanged; only the
            // item-list reply updates them.
            List<InstShopItem> items = ProtoToModel.toInstShopItems(poshop.itmes);
            Refresh(items);
            ShopActivityData(poshop.shopItem);
        }

        public void Refresh(SCAskShopItemList poshop)
        {
            List<InstShopItem> items = ProtoToModel.toInstShopItems(poshop.itmes);
            NextRefreshStr = poshop.nextAutoStr;
            RefreshRate = poshop.refreshRate;
            RefreshCost = poshop.refreshCost;
            Refresh(items);
            ShopActivityData(poshop.shopItem);
        }

        private void Refresh(List<InstShopItem> items)
        {
            // Records when the list was last rebuilt, replacing the fixed placeholder set in
            // InitShopBaseData.
            ServerRefreshTime = ServerTimerTool.CurrentServerTime;
            // Every refresh builds new item objects, so IsBought marks from SellItem and prices
            // from earlier replies are dropped.
            ItemDatas.Clear();
            foreach (InstShopItem item in items)
            {
                ShopItemData itemData = new ShopItemData();
                itemData.ShopItemId = item.SIId;
                itemData.Grid = item.SIGrid;
                itemData.ItemId = item.ItemId;
                itemData.Num = item.ItmeNum;
                // Only a server value of 1 counts as bought; for example 0 or 2 both give false.
                itemData.IsBought = item.IsBought == 1;
                // An item with no DictShopItem row for its ItemId in this shop is skipped, so
                // ItemDatas can hold fewer entries than the server sent.
                DictShopItem type = DictShopItemBlo.GetShopItemById(item.ItemId, Id);
                if (type == null)
                {
                    continue;
                }
                ItemDatas.Add(itemData);
            }
        }

        private void ShopActivityData(List<ShopItem> shopItem)
        {
            // Nested scan over items and entries. If two entries share an SIId, the later one
            // wins. An item with no matching entry keeps Price 0, Discount 0 and CoinType 0 from
            // its fresh object.
            foreach (var item in ItemDatas)
            {
                foreach (var item2 in shopItem)
                {
                    if (item.ShopItemId == item2.instShopItem.SIId)
                    {
                        item.Price = item2.price;
                        item.Discount = item2.rebate;
                        item.CoinType = item2.CostType;
                    }
                }
            }
        }

        private void InitShopBaseData(DictShop dict)
        {
            Id = dict.Id;
            Type = dict.Type;
            Level = dict.Level;
            CoinId = dict.CoinId;
            DialogId = dict.DialogId;
            RefreshInterval = dict.Refresh;
            BuyId = dict.BuyId;
            NextRefreshStr = string.Empty;
            RefreshCount = 0;
            // Placeholder until the first Refresh sets the real server time.
            ServerRefreshTime = new DateTime(2000, 1, 1);
            RefreshTime = null;
            ShopTalk = DictSellerTalkBlo.GetSellerTalksById(DialogId);
        }

        public void SellItem(long id)
        {
            // Marks only the first item whose ShopItemId matches; an unknown id changes nothing.
            foreach (var item in ItemDatas)
            {
                if (item.ShopItemId == id)
                {
                    item.IsBought = true;
                    break;
                }
            }
        }

        public ShopItemData GetShopItem(long iid)
        {
            foreach (var item in ItemDatas)
            {
                if (item.ShopItemId == iid)
                {
                    return item;
                }
            }
            // Null means no item in the current list has this id, which includes items dropped by
            // the dictionary filter in Refresh.
            return null;
        }

        public string GetRandomTalk(int type)
        {
            // The matching lines are gathered again on every call, keeping their order in
            // ShopTalk.
            List<string> talks = new List<string>();
            foreach (var item in ShopTalk)
            {
                if (item.Type == type)
                {
                    talks.Add(item.Talk);
                }
            }
            if (talks.Count == 0)
            {
                return string.Empty;
            }
            // The int overload excludes the upper bound, so with 3 matching lines the index is 0,
            // 1 or 2.
            int index = UnityEngine.Random.Range(0, talks.Count);
            // A null line text also gives an empty string, so callers never receive null.
            if (talks[index] == null)
            {
                return string.Empty;
            }
            else
            {
                return talks[index];
            }
        }
    }
}
