/*
 * Reads the goods tables. Some methods return whole lists of goods, descriptions or compound
 * rules; others filter in memory by goods id or copy id. Each filtering method fetches through its
 * Dao on every call and keeps the matches in the order GetList returns them.
 */
using System.Collections.Generic;
using System.Linq;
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
            HashSet<int> set = new HashSet<int>();
            // Parses ids the same way as the other Blo id lists: split on commas, trimmed,
            // non-integers dropped, and null treated as empty.
            foreach (string s in (ids ?? string.Empty).Split(',')) { int id; if (int.TryParse(s.Trim(), out id)) set.Add(id); }
            return DictGoodsPropDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.GoodsId)).ToList();
        }

        /// <summary>
        /// The drops of the given copies.
        /// </summary>
        public static List<DictCopyDrop> getAllCopyDrops(List<int> copyIds)
        {
            // copyIds must not be null, because the HashSet constructor throws on a null
            // collection; duplicate ids collapse into one.
            HashSet<int> set = new HashSet<int>(copyIds);
            return DictCopyDropDao.GetList(string.Empty, string.Empty).Where(x => set.Contains(x.CId)).ToList();
        }

        /// <summary>
        /// What it takes to compound the goods: one row per needed goods.
        /// </summary>
        public static List<DictGoodsCompoundRule> GetCompoundGoodsByGoodsId(int goodsId)
        {
            // An empty result means the goods has no compound rule.
            return DictGoodsCompoundRuleDao.GetList(string.Empty, string.Empty).Where(x => x.GoodsId == goodsId).ToList();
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
            // Several rows can match when more than one hero or quality uses the same goods.
            return DictHeroQualityEquipDao.GetList(string.Empty, string.Empty).Where(x => x.GoodsId == goodsId).ToList();
        }
    }
}
