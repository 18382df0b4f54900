using System.Collections.Generic;
using System.Text.RegularExpressions;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictGoodsBlo
    {
        public static List<DictGoods> GetAllGoods()
        {
            return (List<DictGoods>)DictGoodsDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictGoodsDesc> GetAllGoodsDescs()
        {
            return (List<DictGoodsDesc>)DictGoodsDescDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictGoodsCompoundRule> GetAllCompoundGoodsNeedGoods()
        {
            return (List<DictGoodsCompoundRule>)DictGoodsCompoundRuleDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictGoodsProp> GetAllGoodsProps(string ids)
        {
            return (List<DictGoodsProp>)DictGoodsPropDao.GetList(
                "GoodsId in (" + Regex.Replace(ids ?? string.Empty, @"[^0-9,\s\-]", string.Empty) + ")", string.Empty);
        }

        /// <summary>
        /// The drops of the given copies.
        /// </summary>
        public static List<DictCopyDrop> getAllCopyDrops(List<int> copyIds)
        {
            return (List<DictCopyDrop>)DictCopyDropDao.GetList("Cid in (" + string.Join(",", copyIds) + ")", string.Empty);
        }

        /// <summary>
        /// What it takes to compound the goods: one row per needed goods.
        /// </summary>
        public static List<DictGoodsCompoundRule> GetCompoundGoodsByGoodsId(int goodsId)
        {
            return (List<DictGoodsCompoundRule>)DictGoodsCompoundRuleDao.GetList("GoodsId=" + goodsId, string.Empty);
        }

        public static DictGoods GetGoodById(int goodsId)
        {
            return DictGoodsDao.GetModel(goodsId);
        }

        /// <summary>
        /// The hero quality slots that take the goods as equipment.
        /// </summary>
        public static List<DictHeroQualityEquip> GetHeroEquipByGoodsId(int goodsId)
        {
            return (List<DictHeroQualityEquip>)DictHeroQualityEquipDao.GetList("GoodsId=" + goodsId, string.Empty);
        }
    }
}
