/*
 * Holds UI skill data for heroes. SkillAddAttr computes an attribute bonus from a base plus a
 * per-level rate, and SkillAddDesc fills a level-description template with such a value.
 * UIHeroSkill is built from a dictionary skill row, and one of its SetData overloads, for the
 * model or the proto instance, then marks it owned for its hero. That call loads the level
 * descriptions and upgrade cost and, for before-battle skills, collects attribute bonuses keyed by
 * prop id. LevelUp charges the cost, raises the level, clears the cached summary, recomputes the
 * cost and bonuses, and notifies the owning hero. SkillLevelDesc builds the summary text lazily
 * from SkillDesc.
 */
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.DbModel;
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.Blo;
using UnityEngine;
using Com.Cyvenex.H1.Communication.DbModel;
using Battle;

namespace UI
{
    /// <summary>
    /// 技能等级对属性的影响
    /// </summary>
    public partial class SkillAddAttr
    {
        /// <summary>
        /// 基础加属性值
        /// </summary>
        public float AtrrBase;

        /// <summary>
        /// 基础属性加值对技能升级的影响 
        /// </summary>
        public float AttrPerLevel;

        /// <summary>
        /// 最终属性值
        /// </summary>
        public float AttrValue;

        public SkillAddAttr()
        {
        }

        /// <summary>
        /// Linear in level, e.g. base 10 with 2.5 per level at level 4 gives 20.
        /// </summary>
        public void SetAttrValueByLevel(int tLv)
        {
            AttrValue = AtrrBase + AttrPerLevel * tLv;
        }
    }

    /// <summary>
    /// 技能等级影响
    /// </summary>
    public class SkillAddDesc
    {
        public int Level;

        public string MainDesc;

        public float SkillAddValue;

        public float SkillAddRate;

        /// <summary>
        /// LARID is used as the description's level, and it decides the order in SkillLevelDesc.
        /// </summary>
        public SkillAddDesc(DictHeroSkilllevelInfo tDesc)
        {
            Level = tDesc.LARID.Value;
            MainDesc = tDesc.MainDesc;
            SkillAddValue = (float)tDesc.ParameterBase.Value;
            SkillAddRate = (float)tDesc.ParameterRate.Value;
        }

        /// <summary>
        /// Every lowercase "x" in MainDesc becomes the placeholder, e.g. "+x attack" with base 5,
        /// rate 1.5 and level 2 gives "+8 attack"; braces already in MainDesc would be read by
        /// string.Format as format items.
        /// </summary>
        public string GetAddSkillDesc(int level)
        {
            string str;

            str = MainDesc.Replace("x", "{0}");

            float value = SkillAddValue + SkillAddRate * level;

            return string.Format(str, value);
        }
    }

    /// <summary>
    /// 技能信息
    /// </summary>
    public partial class UIHeroSkill
    {

        /// <summary>
        /// 是否是通用技
        /// </summary>
        public bool IsCommonSkill;

        /// <summary>
        /// 技能编号
        /// </summary>
        public int SkillId;

        /// <summary>
        /// 英雄编号
        /// </summary>
        public int HeroId;

        /// <summary>
        /// 技能名
        /// </summary>
        public string Name;

        /// <summary>
        /// 该技能对应的天赋名
        /// </summary>
        public string TalentName;

        public int PlayerSkillSlot;

        /// <summary>
        /// 技能等级
        /// </summary>
        public int SLLevel;

        public int SLLevelMax;

        public string SLLevelDesc;

        public string SkillLevelDesc
        {
            get
            {
                // An empty cache triggers a rebuild, so the text is built on the first read and
                // again after LevelUp clears it; with no descriptions the result stays empty and
                // is rebuilt on every read.
                if(SkillLevelSummary == string.Empty)
                {
                    // Sorts SkillDesc in place by ascending Level, using the same
                    // swap-with-any-later-smaller scheme as GetEnemyHeros.
                    for (int i = 0; i < SkillDesc.Count; i++)
                    {
                        for(int j = i ; j < SkillDesc.Count; j++)
                        {
                            if(SkillDesc[i].Level > SkillDesc[j].Level)
                            {
                                var temp = SkillDesc[i];
                                SkillDesc[i] = SkillDesc[j];
                                SkillDesc[j] = temp;
                            }
                        }
                    }

                    string str = string.Empty;

                    // Joins each level's text at the current SLLevel with a full-width comma, with
                    // no separator after the last entry.
                    for(int i = 0; i < SkillDesc.Count; i++)
                    {
                        str += SkillDesc[i].GetAddSkillDesc(SLLevel);
                        if(i != SkillDesc.Count - 1)
                        {
                            str += "，";
                        }
                    }

                    SkillLevelSummary = str;
                }
                return SkillLevelSummary;
            }
        }

        /// <summary>
        /// LevelUp resets this to empty so the next read reflects the new level.
        /// </summary>
        protected string SkillLevelSummary = string.Empty;

        /// <summary>
        /// 英雄解清后等级
        /// </summary>
        public int levelLockHero
        {
            get
            {
                // Hero level minus the skill's opening level, e.g. 30 and 10 give 20; the result
                // is negative while the hero is below OpenLevel.
                return UIHero.GetHeroById(HeroId).HeroLevel - OpenLevel;
            }
        }

        /// <summary>
        /// 技能效果表
        /// </summary>
        public List<SkillAddDesc> SkillDesc = new List<SkillAddDesc>();

        /// <summary>
        /// 开启需要的等级
        /// </summary>
        public int OpenLevel;

        /// <summary>
        /// 技能相关图标
        /// </summary>
        public string IconStr;

        /// <summary>
        /// 技能描述
        /// </summary>
        public string SkillIntro;

        public int IsAOE;

        public int AttackType;

        public float AttackGroup;

        public int MaxAttackGroup;

        public string ActionAniName;

        public int AttackHint;

        public float AttackEffect;

        public float TotalAttackEffect;


        public float AttackParameter;

        public float BaseAttackValue;

        public float AttackRate;


        public SkillClassId SkillArttibute;

        public int SkillLogic;

        public float MPCost;

        public float MPBack;

        public BufferPositionType BuffPosition;

        public bool IsAdvance;

        public bool IsBattleSkill;

        public int BattleSkillSort;

        /// <summary>
        /// 增加属性是字典，key为属性ID，value为增加的属性信息
        /// </summary>
        public Dictionary<int, SkillAddAttr> addAttr = new Dictionary<int, SkillAddAttr>();

        /// <summary>
        /// HeroId comes from BSTID, and both PlayerSkillSlot and BattleSkillSort come from
        /// UnKnownType. The skill starts unowned at level 0 with PlayerSkillId -1 until SetData
        /// runs.
        /// </summary>
        public UIHeroSkill(Com.Cyvenex.H1.DbModel.DictHeroSkill tHeroSkill)
        {
            SkillId = tHeroSkill.SkillId;
            HeroId = tHeroSkill.BSTID;
            Name = tHeroSkill.SkillName;
            TalentName = tHeroSkill.SkillQuality;
            PlayerSkillSlot = tHeroSkill.UnKnownType;
            SLLevel = 0;
            ActionAniName = tHeroSkill.ActionAniName;
            SkillLevelSummary = string.Empty;
            IsGetSkill = false;
            SLLevelUpGold = 0;
            SkillLogic = 0;
            PlayerSkillId = -1;
            OpenLevel = tHeroSkill.HeroOpenLevel;
            SLLevelMax = tHeroSkill.SkillLevelMax;
            SLLevelDesc = tHeroSkill.LSTID;
            BaseAttackValue = (float)tHeroSkill.AttackRateBase;
            AttackRate = (float)tHeroSkill.AttackRatePerLevel;
            AttackEffect = (float)tHeroSkill.MaxLevel;
            AttackParameter = (float)tHeroSkill.AttackParameter;
            AttackGroup = (float)tHeroSkill.AttackNum;
            TotalAttackEffect = (float)tHeroSkill.ClassStar;
            AttackHint = tHeroSkill.AttackHint;
            SkillArttibute = (SkillClassId)tHeroSkill.SkillType;
            MPCost = (float)tHeroSkill.SpecialAttackSP;
            MPBack = (float)tHeroSkill.SpecialAttackBuff;

            // Both optional flags default to false when the row has no value.
            if (tHeroSkill.BStop.HasValue)
            {
                IsAdvance = tHeroSkill.BStop.Value;
            }
            else
            {
                IsAdvance = false;
            }
            if(tHeroSkill.InheritPro.HasValue)
            {
                IsBattleSkill = tHeroSkill.InheritPro.Value;
            }
            else
            {
                IsBattleSkill = false;
            }
            
            BattleSkillSort = tHeroSkill.UnKnownType;
            IconStr = tHeroSkill.SkillIcon;
            SkillIntro = tHeroSkill.SkillIntro;
        }

        /// <summary>
        /// Buff factors with no listed mapping fall back to DictPropEnum.Exp; SetData skips any
        /// factor whose mapped id converts to 0.
        /// </summary>
        public static DictPropEnum GetPropIdFromBFId(DictBuffFactorEnum tBfId)
        {
            switch (tBfId)
            {
                case DictBuffFactorEnum.ARMOR:
                    return DictPropEnum.PhyDEF;
                case DictBuffFactorEnum.MAX_BLOOD:
                    return DictPropEnum.HP;
                case DictBuffFactorEnum.PHYSICS_POWER:
                    return DictPropEnum.PhyATK;
                case DictBuffFactorEnum.MAGIC_POWER:
                    return DictPropEnum.MagATK;
                case DictBuffFactorEnum.MAGIC_CRIT:
                    return DictPropEnum.MagCrit;
                case DictBuffFactorEnum.PHYSICS_CRIT:
                    return DictPropEnum.PhyCrit;
                case DictBuffFactorEnum.MAGIC_DEFENCE:
                    return DictPropEnum.MagDEF;
                case DictBuffFactorEnum.DODGE:
                    return DictPropEnum.EVA;
                case DictBuffFactorEnum.AGILITY:
                    return DictPropEnum.AGI;
                case DictBuffFactorEnum.INTELLIGENCE:
                    return DictPropEnum.INT;
                case DictBuffFactorEnum.STRENGTH:
                    return DictPropEnum.STR;
                case DictBuffFactorEnum.BLOOD_SUCK:
                    return DictPropEnum.VamprieLevel;
                case DictBuffFactorEnum.PHYSICS_PIERCE:
                    return DictPropEnum.PhyDEFIgnore;
                case DictBuffFactorEnum.MAGIC_PIERCE:
                    return DictPropEnum.MagDEFIgnore;
                default:
                    return DictPropEnum.Exp;
            }
        }

        public void SetData(Com.Cyvenex.H1.DbModel.InstHeroSkill tipletTemp)
        {
            // Applies only to an instance of this skill's hero; any other instance is ignored.
            if (HeroId == tipletTemp.HeroId.Value)
            {
                IsGetSkill = true;
                
                SLLevel = tipletTemp.Level.Value;
                PlayerSkillId = tipletTemp.PlayerSkillId;
                var clTemp = DictHeroSkillLevelBlo.GetSkillLevelInfo(SkillId);
                
                // Descriptions are appended, so calling SetData twice adds the level entries
                // twice.
                foreach (DictHeroSkilllevelInfo dticiSkill in clTemp)
                {
                    var cTempt = new SkillAddDesc(dticiSkill);
                    SkillDesc.Add(cTempt);
                }
                // The cost is looked up at OpenLevel + SLLevel, not at the skill level alone.
                SLLevelUpGold = DictHeroSkillLevelBlo.GetSkillLevelUpCostGold(OpenLevel + SLLevel);

                // Only before-battle skills collect attribute bonuses, from every factor of every
                // buff of this skill.
                if (SkillArttibute == SkillClassId.BEFORE_BATTLE_SKILL)
                {
                    var cBuffs = DictHeroSkillBuffBlo.GetBuffsByHeroSkillId(SkillId);
                    foreach (var key in cBuffs)
                    {
                        var cFactors = DictHeroSkillBuffFactorBlo.GetFactors(key.BuffFactor);

                        foreach (var factor in cFactors)
                        {
                            var intPropId = (int)UIHeroSkill.GetPropIdFromBFId((DictBuffFactorEnum)factor.BuffFactor);
                            // Current bonus, e.g. base 100 and rate 5 at level 3 give 115.
                            var curVal = (float)(factor.ParamBase + SLLevel * factor.ParamRate);
                            if (intPropId != 0)
                            {
                                var att = new SkillAddAttr();
                                att.AtrrBase = (float)factor.ParamBase;
                                att.AttrPerLevel = (float)factor.ParamRate;
                                att.AttrValue = curVal;
                                // When two factors map to the same prop, the later one replaces
                                // the earlier bonus.
                                if (addAttr.ContainsKey(intPropId))
                                {
                                    addAttr[intPropId] = att;
                                }
                                else
                                {
                                    addAttr.Add(intPropId, att);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void SetData(Com.Cyvenex.H1.Communication.InstHeroSkill tipletTemp)
        {
            // Same steps as the model overload, reading the level from HSLevel and the instance id
            // from IHSId.
            if (HeroId == tipletTemp.HeroId)
            {
                IsGetSkill = true;
                SLLevel = tipletTemp.HSLevel;
                PlayerSkillId = tipletTemp.IHSId;
                var clTemp = DictHeroSkillLevelBlo.GetSkillLevelInfo(SkillId);
                foreach (DictHeroSkilllevelInfo dticiSkill in clTemp)
                {
                    var cTempt = new SkillAddDesc(dticiSkill);
                    SkillDesc.Add(cTempt);
                }
                SLLevelUpGold = DictHeroSkillLevelBlo.GetSkillLevelUpCostGold(OpenLevel + SLLevel);

                if (SkillArttibute == SkillClassId.BEFORE_BATTLE_SKILL)
                {
                    var cBuffs = DictHeroSkillBuffBlo.GetBuffsByHeroSkillId(SkillId);
                    foreach (var key in cBuffs)
                    {
                        var cFactors = DictHeroSkillBuffFactorBlo.GetFactors(key.BuffFactor);

                        foreach (var factor in cFactors)
                        {
                            var intPropId = (int)UIHeroSkill.GetPropIdFromBFId((DictBuffFactorEnum)factor.BuffFactor);
                            var curVal = (float)(factor.ParamBase + SLLevel * factor.ParamRate);
                            if (intPropId != 0)
                            {
                                var att = new SkillAddAttr();
                                att.AtrrBase = (float)factor.ParamBase;
                                att.AttrPerLevel = (float)factor.ParamRate;
                                att.AttrValue = curVal;
                                if (addAttr.ContainsKey(intPropId))
                                {
                                    addAttr[intPropId] = att;
                                }
                                else
                                {
                                    addAttr.Add(intPropId, att);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void SetEnemySkillLevel(int tint)
        {
            // A level of 0 leaves the skill unowned and unchanged.
            if (tint == 0)
            {
                return;
            }
            SLLevel = tint;
            IsGetSkill = true;
        }

        /// <summary>
        /// Does nothing unless the skill is owned.
        /// </summary>
        public void LevelUp()
        {
            if (IsGetSkill)
            {
                // The current cost is charged before the level rises; the cost is then recomputed
                // for the next upgrade.
                StaticData.vipData.AddMoney(-SLLevelUpGold);
                SLLevel += 1;
                StaticData.vipData.SkillUpgrade();
                SkillLevelSummary = string.Empty;
                SLLevelUpGold = DictHeroSkillLevelBlo.GetSkillLevelUpCostGold(OpenLevel + SLLevel);

                // Every stored bonus is recomputed from its base and rate at the new level.
                foreach (var attr in addAttr)
                {
                    var skattr = attr.Value;
                    skattr.SetAttrValueByLevel(SLLevel);
                }

                // Tells the owning hero which slot was upgraded, through PlayerSkillSlot.
                UIHero.GetHeroById(HeroId).ATTR_SkillUpgrae(PlayerSkillSlot);
            }
        }

        /// <summary>
        /// 技能升级需要金币
        /// </summary>
        public int SLLevelUpGold;

        /// <summary>
        /// 玩家身上技能持有ID 用于技能升级接口
        /// </summary>
        public long PlayerSkillId;

        /// <summary>
        /// 当前技能是否已被玩家英雄持有
        /// </summary>
        public bool IsGetSkill;


    }
}
