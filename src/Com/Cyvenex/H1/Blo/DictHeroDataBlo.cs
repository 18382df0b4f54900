/*
 * Reads the hero tables: the hero row, its skills, its equipment at a quality, soul stone and
 * resource lookups, and the whole relation tables. Lookups filter rows in memory after each Dao
 * fetch. The single-value lookups return -1 or 0 when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Dao;

namespace Com.Cyvenex.H1.Blo
{
    public class DictHeroDataBlo
    {
        public static DictHero GetDictHeroByHeroId(int heroId)
        {
            return DictHeroDao.GetModel(heroId);
        }

        public static List<DictHeroSkill> GetDictHeroSkillsById(int heroId)
        {
            // Skills are fetched with "SkillSeq" as the sort argument before filtering, and the
            // filter keeps that order.
            return DictHeroSkillDao.GetList(string.Empty, "SkillSeq").Where(x => x.HeroId == heroId).ToList();
        }

        /// <summary>
        /// The equipment the hero wears at the quality, in slot order.
        /// </summary>
        public static List<DictGoods> GetDictHeroEquipmentsById(int heroId, int qualityId)
        {
            List<DictGoods> goods = new List<DictGoods>();
            // Each equipment row for the hero and quality becomes one goods from GetModel, in the
            // order fetched with "EquipLocation"; GetModel's result is added as it is.
            foreach (DictHeroQualityEquip equip in DictHeroQualityEquipDao.GetList(string.Empty, "EquipLocation").Where(x => x.HeroId == heroId && x.HQId == qualityId))
            {
                goods.Add(DictGoodsDao.GetModel(equip.GoodsId));
            }
            return goods;
        }

        /// <summary>
        /// The hero whose soul stone the goods is; -1 when it is no hero's.
        /// </summary>
        public static int GetHeroIdBySoulStone(int goodsId)
        {
            List<DictHero> heros = DictHeroDao.GetList(string.Empty, string.Empty).Where(x => x.StarGoodsId == goodsId).ToList();
            // -1 means no owner, unlike the 0 that the other lookups return; if several heroes
            // share one stone, the first is used.
            return heros.Count > 0 ? heros[0].HeroId : -1;
        }

        /// <summary>
        /// TypeClassId of the hero drawn with the resource; 0 when no hero uses it.
        /// </summary>
        public static int GetHeroTypeByResourcesName(string resourceName)
        {
            foreach (DictHero hero in DictHeroDao.GetList(string.Empty, string.Empty))
            {
                // The first hero whose name is exactly equal, case-sensitive, wins.
                if (hero.ResourceName == resourceName)
                {
                    return hero.TypeClassId;
                }
            }
            return 0;
        }

        public static List<DictHeroRelationType> GetAllRelationData()
        {
            return (List<DictHeroRelationType>)DictHeroRelationTypeDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictHeroRelation> GetAllRelationHeros()
        {
            return (List<DictHeroRelation>)DictHeroRelationDao.GetList(string.Empty, string.Empty);
        }

        public static List<DictHeroRelationAddProp> GetAllRelationProp()
        {
            return (List<DictHeroRelationAddProp>)DictHeroRelationAddPropDao.GetList(string.Empty, string.Empty);
        }
    }
}
