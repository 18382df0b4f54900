/*
 * Turns hero skill table rows into cached SkillData. LoadSkill fills a skill from its row, then
 * builds one OnceCast per release row. Each OnceCast scans the target, export, projectile and
 * buffer tables for its release id. Buffers and their influences are rebuilt on every call, while
 * skills are cached by id for the life of the process, and BattleDataTool walks the whole skill
 * table once to fill that cache.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Dao;
using Com.Cyvenex.H1.DbModel;
using UI;

namespace Battle
{
    // Builds the battle's skill and buffer configuration from the Dict_Hero_Skill* tables:
    // skill -> releases (one OnceCast each; a release without a target selection picks no one and
    // is left out) -> target selection, exports (base value plus growth per level), projectile,
    // buffers -> buffer factors (influences).
    public static class SkillLoader
    {
        /// <summary>
        /// Every caller gets the same SkillData instance for an id; ids with no row are not cached
        /// and are looked up again each time.
        /// </summary>
        private static Dictionary<int, SkillData> skillCache = new Dictionary<int, SkillData>();

        // The hero's skills, the ultimate first and the normal attack last, which is the order a
        // unit tries them in.
        public static List<CharactorData.SkillEntry> LoadHeroSkills(UIHero hero)
        {
            List<CharactorData.SkillEntry> entries = new List<CharactorData.SkillEntry>();
            foreach (UIHeroSkill heroSkill in hero.Skills)
            {
                // Empty slots and skills missing from the table are left out rather than failing.
                if (heroSkill == null)
                    continue;
                SkillData data = LoadSkill(heroSkill.SkillId);
                if (data == null)
                    continue;
                entries.Add(new CharactorData.SkillEntry { type = (int)heroSkill.SkillArttibute, level = heroSkill.SLLevel, data = data });
            }
            // List.Sort is not stable, so two skills of the same rank may swap places.
            entries.Sort((a, b) => Order(a.type).CompareTo(Order(b.type)));
            return entries;
        }

        /// <summary>
        /// Rank 0 for type 0, 2 for type 1 and 1 for any other type: types [1, 0, 2] sort to [0, 2,
        /// 1].
        /// </summary>
        private static int Order(int type)
        {
            return type == 0 ? 0 : (type == 1 ? 2 : 1);
        }

        public static SkillData LoadSkill(int skillId)
        {
            SkillData data;
            if (skillCache.TryGetValue(skillId, out data))
                return data;
            DictHeroSkill dict = DictHeroSkillDao.GetModel(skillId);
            if (dict == null)
                return null;
            data = new SkillData();
            data.SetDictData(dict);
            data.skillName = dict.SkillName;
            data.Range = (float)dict.SelectTargetRange;
            data.frontTime = (float)dict.BeforeCDTime;
            data.afterTime = (float)dict.AfterCDTime;
            data.firstCooldown = (float)dict.StartCDTime;
            // divideTime takes CastTime as it stands after SetDictData, and every skill starts
            // with a single combo.
            data.divideTime = data.CastTime;
            data.comboCount = 1;
            data.soundName = dict.SkillAudio;
            data.SetExtraTrigger(DictHeroSkillTriggerBlo.GetSkillExtra(skillId));
            List<DictHeroSkillRelease> releases = DictHeroSkillReleaseBlo.GetReleasesBySkillId(skillId);
            if (releases != null)
            {
                foreach (DictHeroSkillRelease release in releases)
                {
                    OnceCast once = LoadOnceCast(release);
                    if (once.Selector != null)
                        data.AddOnceCast(once);
                }
            }
            // The filled skill is stored even when none of its releases were kept.
            skillCache[skillId] = data;
            return data;
        }

        private static OnceCast LoadOnceCast(DictHeroSkillRelease release)
        {
            OnceCast once = new OnceCast();
            once.SetOnceCastDict(release);
            once.baseRate = (float)release.BuffHitPercent;
            once.levelFactor = release.BuffHitPercentCorrect;
            once.causeInterrupt = release.IsBreak;
            // The whole target table is scanned for each release, and the first row with a
            // matching HSRId wins; with none, SetSelector is not called.
            foreach (DictHeroSkillSelectTarget select in DictHeroSkillSelectTargetDao.GetList(string.Empty, string.Empty))
            {
                if (select.HSRId == release.HSRId)
                {
                    once.SetSelector(select);
                    break;
                }
            }
            List<DictHeroSkillExport> exports = DictHeroSkillExportBlo.GetSkillExportOfRelease(release.HSRId);
            if (exports != null)
            {
                foreach (DictHeroSkillExport export in exports)
                {
                    once.SetExport(export);
                    // Each export overwrites HPDamageppr, so the last export's DefaultNum stands,
                    // while each export appends its own growth cell.
                    once.HPDamageppr = (float)export.DefaultNum;
                    if (once.TransData == null)
                        once.TransData = new List<TransCell>();
                    once.TransData.Add(new TransCell(0, 0f, (float)export.GrowUpNum));
                    List<DictHeroSkillExprotTransform> transList = DictHeroSkillExportTransformBlo.GetExportTrans(export.HSEId);
                    if (transList != null)
                    {
                        foreach (DictHeroSkillExprotTransform trans in transList)
                            once.AddExportTrans(trans);
                    }
                }
            }
            DictHeroSkillProjectile projectile = DictHeroSkillProjectileBlo.GetProjectileBySkillReleaseId(release.HSRId);
            if (projectile != null)
                once.SetProjectData(projectile);
            // Every buff row carrying this release's id becomes a new BufferData, in table order.
            foreach (DictHeroSkillBuff buff in DictHeroSkillBuffDao.GetList(string.Empty, string.Empty))
            {
                if (buff.HSRId == release.HSRId)
                    once.AddBufferData(BuildBuffer(buff));
            }
            return once;
        }

        /// <summary>
        /// Not cached: each call builds a new BufferData, and an unknown id gives null.
        /// </summary>
        public static BufferData LoadBuffer(int bufferId)
        {
            DictHeroSkillBuff buff = DictHeroSkillBuffDao.GetModel(bufferId);
            return buff == null ? null : BuildBuffer(buff);
        }

        private static BufferData BuildBuffer(DictHeroSkillBuff buff)
        {
            BufferData data = new BufferData();
            data.bufferId = buff.HSBId;
            data.bufferClass = (BufferClassId)buff.BCId;
            data.particlePath = buff.BuffAnimation;
            data.delayTime = (float)buff.DefaultBuffTime;
            data.extendProperties = (float)buff.GrowUpBuffTime;
            data.bufferPosition = (BufferPositionType)buff.BALId;
            // TickTime fills both activeCycle and valInterval, and MaxTickNum fills both
            // activeTimes and potCount.
            data.activeCycle = (float)buff.TickTime;
            data.activeTimes = buff.MaxTickNum;
            data.valInterval = (float)buff.TickTime;
            data.potCount = buff.MaxTickNum;
            // Influences keep the factor table's order, and each one gets its own transform cells.
            foreach (DictHeroSkillBuffFactor factor in DictHeroSkillBuffFactorDao.GetList(string.Empty, string.Empty))
            {
                if (factor.HSBId != buff.HSBId)
                    continue;
                Influence influence = new Influence();
                influence.SetData(factor);
                List<DictHeroSkillBuffFactorTransform> transList = DictHeroSkillBuffFactorTransformBlo.GetFactorTransformByFactorId(factor.HSBFId);
                if (transList != null)
                {
                    foreach (DictHeroSkillBuffFactorTransform trans in transList)
                        influence.AddTransCell(trans);
                }
                data.influences.Add(influence);
            }
            // vs_Inf is the same list object as influences, not a copy, so a change through one
            // shows through the other.
            data.vs_Inf = data.influences;
            return data;
        }
    }
}

namespace Battle
{
    public static class BattleDataTool
    {
        // Reads every hero skill's battle configuration once at game start.
        public static void InitBattleSkillData()
        {
            // Each LoadSkill stores its result in the cache, so later battle setup reads skills
            // without touching the tables.
            foreach (Com.Cyvenex.H1.DbModel.DictHeroSkill skill in Com.Cyvenex.H1.Dao.DictHeroSkillDao.GetList(string.Empty, string.Empty))
                SkillLoader.LoadSkill(skill.HSId);
        }
    }
}
