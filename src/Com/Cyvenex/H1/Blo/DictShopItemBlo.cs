/*
 * Reads DictShopItem rows through DictShopItemDao in three ways: by row id, by a shop and goods
 * number, or as the unfiltered list.
 */
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Blo
{
    public class DictShopItemBlo
    {
        /// <summary>
        /// 根据商品ID获取商品详细内容
        /// </summary>
        /// <param name="shopItemId"></param>
        /// <returns></returns>
        public static Com.Cyvenex.H1.DbModel.DictShopItem GetShopItemById(int shopItemId)
        {
            Com.Cyvenex.H1.DbModel.DictShopItem dictShopItemModel = Com.Cyvenex.H1.Dao.DictShopItemDao.GetModel(shopItemId);
            return dictShopItemModel;
        }

        /// <summary>
        /// 根据商店ID和商品编号获取商品详细内容
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="goodsId"></param>
        /// <returns></returns>
        public static Com.Cyvenex.H1.DbModel.DictShopItem GetShopItemById(int goodsId, int shopId)
        {
            // The first argument is the goods number and the second the shop, so (9, 2) builds
            // "Sid = 2 and GoodsId = 9". The first match is returned, or null when none.
            string strWhere = "Sid = " + shopId + " and GoodsId = " + goodsId;
            List<Com.Cyvenex.H1.DbModel.DictShopItem> dictShopItemList = (List<Com.Cyvenex.H1.DbModel.DictShopItem>)Com.Cyvenex.H1.Dao.DictShopItemDao.GetList(strWhere, string.Empty);
            if (dictShopItemList.Count > 0)
            {
                return dictShopItemList[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 获取所有商品内容
        /// </summary>
        /// <returns></returns>
        public static List<Com.Cyvenex.H1.DbModel.DictShopItem> GetAllShopItems()
        {
            // Passes an empty filter and an empty order string.
            return (List<Com.Cyvenex.H1.DbModel.DictShopItem>)Com.Cyvenex.H1.Dao.DictShopItemDao.GetList(string.Empty, string.Empty);
        }

    }
}
