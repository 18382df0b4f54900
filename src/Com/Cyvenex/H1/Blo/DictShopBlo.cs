/*
 * Reads DictShop rows through DictShopDao by primary id, by ShopClassId, or with no filter.
 */
using System.Collections.Generic;

namespace Com.Cyvenex.H1.Blo
{
    public class DictShopBlo
    {
        /// <summary>
        /// 根据商店ID获取商店信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static Com.Cyvenex.H1.DbModel.DictShop GetShopById(int shopId)
        {
            Com.Cyvenex.H1.DbModel.DictShop dictShopModel = Com.Cyvenex.H1.Dao.DictShopDao.GetModel(shopId);
            return dictShopModel;
        }

        /// <summary>
        /// 根据商店类型获取商店信息
        /// </summary>
        /// <param name="shopClassId"></param>
        /// <returns></returns>
        public static Com.Cyvenex.H1.DbModel.DictShop GetShopByClassId(int shopClassId)
        {
            // Only the first shop of a class is returned; for example, shopClassId 2 queries
            // "ShopClassId = 2". Any other shops of that class are ignored, and null comes back
            // when none match.
            string strWhere = "ShopClassId = " + shopClassId;
            List<Com.Cyvenex.H1.DbModel.DictShop> dictShop = (List<Com.Cyvenex.H1.DbModel.DictShop>)Com.Cyvenex.H1.Dao.DictShopDao.GetList(strWhere, string.Empty);
            if (dictShop.Count > 0)
            {
                return dictShop[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取所有商店信息
        /// </summary>
        /// <returns></returns>
        public static List<Com.Cyvenex.H1.DbModel.DictShop> GetAllShops()
        {
            // Passes an empty filter and an empty order string, so no sort is requested.
            return (List<Com.Cyvenex.H1.DbModel.DictShop>)Com.Cyvenex.H1.Dao.DictShopDao.GetList(string.Empty, string.Empty);
        }
    }
}
