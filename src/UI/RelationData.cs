/*
 * Builds and queries hero relation data from dictionary tables. BuildHeroRelationData clears the
 * static RelationHeroCache and creates one RelationData per relation type, grouped in the cache
 * under its SummaryId. It then attaches each relation hero by HRTID and each attribute bonus by
 * HRID, and logs rows whose parent is missing. GetRelationNum counts how many cached relations a
 * given set of hero ids fully satisfies, so the cache must be built before it can return a
 * non-zero count.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Blo;

namespace UI
{
    /// <summary>
    /// 达成英雄聚合需要的英雄ID
    /// </summary>
    public partial class RelationData
    {
        /// <summary>
        /// 规则编号
        /// </summary>
        public int HeroRelationTypeId;

        public string SummaryDesc;

        public string ReachDesc;

        public int SummaryId;

        /// <summary>
        /// Filled by BuildHeroRelationData with one entry per matching relation-hero row.
        /// </summary>
        public List<RelationHero> NeedHero;

        /// <summary>
        /// Id fields start at -1 and the texts empty until BuildHeroRelationData fills them.
        /// </summary>
        public RelationData()
        {
            HeroRelationTypeId = -1;
            SummaryDesc = string.Empty;
            ReachDesc = string.Empty;
            SummaryId = -1;
            NeedHero = new List<RelationHero>();
        }

        /// <summary>
        /// 通过一个英雄查找英雄聚合关系
        /// </summary>
        public static Dictionary<int, List<RelationData>> RelationHeroCache = new Dictionary<int, List<RelationData>>();

        /// <summary>
        /// Returns a new list of the needed hero ids in NeedHero order, duplicates included.
        /// </summary>
        public List<int> GetAllNeedHeroId()
        {
            var tTempt = new List<int>();

            foreach(RelationHero tHero in NeedHero)
            {
                tTempt.Add(tHero.HeroId);

            }

            return tTempt;
        }

        /// <summary>
        /// For each id that is a cache key, every relation listed under it counts if all of its
        /// needed ids appear in ids. A relation with no needed heroes always counts, and a repeated
        /// id in ids counts its relations again, e.g. [1, 2, 1] counts a relation needing {1, 2}
        /// under key 1 twice.
        /// </summary>
        public static int GetRelationNum(List<int> ids)
        {
            int num = 0;
            foreach(int tHeroId in ids)
            {
                if (!RelationHeroCache.ContainsKey(tHeroId))
                {
                    continue;
                }

                foreach(var tRela in RelationHeroCache[tHeroId])
                {
                    var idTempt = tRela.GetAllNeedHeroId();
                    bool isReach = true;

                    foreach(var tIdTemp in idTempt)
                    {
                        if (!ids.Contains(tIdTemp))
                        {
                            isReach = false;
                            break;
                        }
                    }

                    if(isReach)
                    {
                        num++;
                    }
                }
            }

            return num;
        }

        public static void BuildHeroRelationData()
        {
            //英雄相关的聚合对象以英雄id为key的数据结构

            RelationHeroCache.Clear();

            // All three tables are read in one pass; relations must exist before heroes, and
            // heroes before attributes, because each later loop looks up the earlier cache.
            var relationTyps = DictHeroDataBlo.GetAllRelationData();
            var relationHeroes = DictHeroDataBlo.GetAllRelationHeros();
            var relationAttrs = DictHeroDataBlo.GetAllRelationProp();

            var relationCache = new Dictionary<int, RelationData>();
            foreach(var RelationTyp in relationTyps)
            {
                RelationData tRelation = new RelationData();
                tRelation.HeroRelationTypeId = RelationTyp.HRTID;
                tRelation.SummaryId = RelationTyp.SummaryID.Value;
                tRelation.ReachDesc = RelationTyp.ReachDesc;
                tRelation.SummaryDesc = RelationTyp.MainDesc;

                // Dictionary.Add throws if two relation types share an HRTID.
                relationCache.Add(tRelation.HeroRelationTypeId, tRelation);

                // Relations are grouped by SummaryId, and this is the key that GetRelationNum
                // looks up with each hero id.
                if (RelationHeroCache.ContainsKey(tRelation.SummaryId))
                {
                    RelationHeroCache[tRelation.SummaryId].Add(tRelation);
                }
                else
                {
                    List<RelationData> tTempts = new List<RelationData>();
                    tTempts.Add(tRelation);
                    RelationHeroCache.Add(tRelation.SummaryId,tTempts);
                }
            }

            var relationHeroesCache = new Dictionary<int, RelationHero>();

            foreach(var tHero in relationHeroes)
            {
                // A hero row whose relation type is unknown is logged and skipped; known ones are
                // also indexed by RelationId, where a duplicate id throws.
                if (relationCache.ContainsKey(tHero.HRTID.Value))
                {
                    var tRelation = relationCache[tHero.HRTID.Value];
                    RelationHero tRHero = new RelationHero(tHero);
                    tRelation.NeedHero.Add(tRHero);
                    relationHeroesCache.Add(tRHero.RelationId, tRHero);
                }
                else
                {
                    Debug.LogError("DictHeroRelation " + tHero.HRName + " the HRTID " + tHero.HRTID + " not exist");
                }
            }

            foreach(var AddAtrr in relationAttrs)
            {
                // An attribute row whose relation hero is unknown is logged and skipped.
                if (relationHeroesCache.ContainsKey(AddAtrr.HRID.Value))
                {
                    var tRHero = relationHeroesCache[AddAtrr.HRID.Value];

                    RelationAttr tattr = new RelationAttr(AddAtrr);
                    tRHero.RelationAttr.Add(tattr);
                }
                else
                {
                    Debug.LogError("DictHeroRelationAddProp " + AddAtrr.HRAPName + " the HRID " + AddAtrr.HRID + " not exist");
                }
            }
        }
    }
}
