using Com.Cyvenex.H1.Blo;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.DictEnum;
using NetWork.Layer;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// UIHero的逻辑由StaticData来管理
    /// </summary>
    public partial class UIHero
    {
        #region 常量
        /// <summary>
        /// Conversion rates from a primary stat to its derived stats. AddStrength, AddAgility,
        /// AddInteligence, AddAttrChange, RefreshFullBaseAttrs and RefreshFullAddAttrs all read the
        /// same constants, so the incremental and the full recalculation stay consistent only while
        /// every path uses them. Example: 10 strength gives 10 × 18 = 180 HP and 10 × 0.14285715 ≈
        /// 1.43 physical defense.
        /// </summary>
        private const float HpPerStrength = 18f;
        /// <summary>
        /// Agility feeds physical attack at 0.39 per point for every hero. An agility-type hero
        /// also gets the main-stat bonus of 1 per point on top of that.
        /// </summary>
        private const float AttackPerAgility = 0.39f;
        private const float MagicAttackPerIntelligence = 2.4f;
        /// <summary>
        /// Physical defense comes from both strength and agility, so RefreshFullBaseAttrs and
        /// RefreshFullAddAttrs add two terms for it.
        /// </summary>
        private const float DefensePerStrength = 0.14285715f;
        private const float DefensePerAgility = 0.083333336f;
        private const float MagicDefensePerIntelligence = 0.1f;
        private const float CritPerAgility = 0.4f;
        #endregion

        #region 数据
        /// <summary>
        /// heroid
        /// </summary>
        public int heroId;
        /// <summary>
        /// 知名度
        /// </summary>
        protected string summary;
        /// <summary>
        /// 属性
        /// </summary>
        protected AttributeType attributeType;
        /// <summary>
        /// 定位
        /// </summary>
        public PositionType position;
        /// <summary>
        /// 排序
        /// </summary>
        protected int order;
        /// <summary>
        /// 名字
        /// </summary>
        public string Name;
        /// <summary>
        /// 是否是男性英雄
        /// </summary>
        public bool IsMale;
        /// <summary>
        /// 等级id
        /// </summary>
        protected int levelId;
        /// <summary>
        /// 品质id
        /// </summary>
        protected int qualityId;
        /// <summary>
        /// 最高品质
        /// </summary>
        protected int maxQuality;
        /// <summary>
        /// 怪物质量倍数
        /// </summary>
        public float MonsterQualityScale;
        /// <summary>
        /// 配置的初始星级id
        /// </summary>
        public int InitStarId;
        /// <summary>
        /// 重复获得时返还的碎片数量
        /// </summary>
        public int ReturnChipCount;
        /// <summary>
        /// 星级
        /// </summary>
        protected int starLevel;
        /// <summary>
        /// 0:乖巧，50调皮捣蛋
        /// </summary>
        public bool IsNaughty;
        /// <summary>
        /// 最高星级
        /// </summary>
        public int MaxStarLevel;
        /// <summary>
        /// 经验值
        /// </summary>
        protected int exp;
        /// <summary>
        /// 升级所需要的经验
        /// </summary>
        public int LevelUpExp;
        /// <summary>
        /// 是否拥有此英雄
        /// </summary>
        protected bool haveHero;
        /// <summary>
        /// 升星需要的碎片数量
        /// </summary>
        public int EvolveChipCost;
        /// <summary>
        /// 升星需要的金币数量
        /// </summary>
        public int EvolveCost;
        /// <summary>
        /// 召唤需要的碎片数量
        /// </summary>
        public int SummonChipCount;
        /// <summary>
        /// 召唤消耗的金币数量
        /// </summary>
        public int SummonCost;
        /// <summary>
        /// 碎片id
        /// </summary>
        public int ChipId;
        /// <summary>
        /// 实例id【副本怪物时为怪物id】
        /// </summary>
        public long InstId;
        /// <summary>
        /// Copied from the hero table's same-named values by both table-based constructors.
        /// </summary>
        public float ParamA;
        public float ParamC;
        /// <summary>模型名</summary>
        public string ModelName;
        public bool IsResource;
        /// <summary>
        /// 头像
        /// </summary>
        public string Avatar;
        /// <summary>
        /// 立绘
        /// </summary>
        public string Picture;
        /// <summary>
        /// 品质奖励属性
        /// </summary>
        private Dictionary<DictPropEnum, DictHeroQualityProp> qualityAwards;
        /// <summary>
        /// 初始力量
        /// </summary>
        public float StrengthBase;
        /// <summary>
        /// 力量的成长值
        /// </summary>
        public float StrengthGrowth;
        /// <summary>
        /// 初始智力
        /// </summary>
        public float IntelligenceBase;
        /// <summary>
        /// 智力的成长值
        /// </summary>
        public float IntelligenceGrowth;
        /// <summary>
        /// 初始敏捷
        /// </summary>
        public float AgilityBase;
        /// <summary>
        /// 敏捷的成长值
        /// </summary>
        public float AgilityGrowth;
        /// <summary>
        /// 初始物理攻击
        /// </summary>
        public float PhysicalAttackBase;
        /// <summary>
        /// 初始魔法攻击
        /// </summary>
        public float MagicAttackBase;
        /// <summary>
        /// 初始物理防御
        /// </summary>
        public float PhysicmiraVioseBase;
        /// <summary>
        /// 初始魔法防御
        /// </summary>
        public float MagicDefenseBase;
        /// <summary>
        /// 初始生命
        /// </summary>
        public float HpBase;
        /// <summary>
        /// 初始物理暴击
        /// </summary>
        public float PhysicalCritBase;
        /// <summary>
        /// 战斗力
        /// </summary>
        public int FightScore;
        /// <summary>
        /// 是否是boss
        /// </summary>
        public bool IsBoss;
        /// <summary>
        /// 英雄等级经验
        /// </summary>
        private static List<int> levelUpExpList;
        /// <summary>
        /// Starts false in both table-based constructors. RefreshAllHeroEquipmentState skips heroes
        /// that have this flag set.
        /// </summary>
        public bool IsUseLeadingRole;
        /// <summary>
        /// Taken from StaticData.PlayerInfo at construction, so the player info must already exist
        /// when a hero is built from table data.
        /// </summary>
        public long UID;
        /// <summary>
        /// The 220 default survives only with the parameterless constructor, because both
        /// table-based constructors overwrite it from the table.
        /// </summary>
        public float ParamB = 220f;
        /// <summary>
        /// 属性变化字典
        /// </summary>
        public Dictionary<int, float> AttrChanges = new Dictionary<int, float>();
        /// <summary>
        /// Per-property attribute store keyed by DictPropEnum. It stays empty until
        /// InitheroAttributes fills it with 19 entries; before that, every stat property throws
        /// KeyNotFoundException because it indexes this dictionary directly.
        /// </summary>
        private Dictionary<DictPropEnum, HeroAttr> attrs = new Dictionary<DictPropEnum, HeroAttr>();
        /// <summary>
        /// 技能
        /// </summary>
        public UIHeroSkill[] Skills = new UIHeroSkill[5];
        /// <summary>
        /// 装备
        /// </summary>
        public UIHeroEquipment[] Equipments = new UIHeroEquipment[6];
        /// <summary>
        /// 进阶时返还的附魔材料
        /// </summary>
        public Dictionary<int, int> AddEquipCount = new Dictionary<int, int>();
        #endregion

        #region 构造函数
        /// <summary>
        /// Builds a hero from preloaded star and quality lists instead of the Blo lookups used by
        /// the other constructor. DictStarList must be ordered so that entry StarID - 1 is the
        /// configured initial star. The hero starts unowned, with level and quality at -1.
        /// </summary>
        public UIHero(DictHero data, List<DictStar> DictStarList, List<DictHeroQuality> vDictHeroQualityList)
        {
            // Nullable .Value throws InvalidOperationException when the table leaves ParamB,
            // ParamA, ParamC, RecruitCost or Cute empty, so these columns must be filled.
            ParamB = (float)data.ParamB.Value;
            ParamA = (float)data.ParamA.Value;
            ParamC = (float)data.ParamC.Value;
            heroId = data.HeroID;
            summary = data.Summary;
            this.attributeType = (AttributeType)data.Attributes;
            Name = data.Name;
            // Only the exact lowercase string "m" marks a male hero. Any other value, including
            // "M", gives false.
            IsMale = data.Sex.Equals("m");
            ModelName = data.ModelName;
            Avatar = data.Avatar;
            Picture = data.Picture;
            ChipId = data.ChipID;
            position = (PositionType)data.Position;
            order = data.DoorID;
            // Indexed by position rather than by ID, so this relies on list entry k holding star
            // ID k + 1.
            DictStar starini = DictStarList[data.StarID - 1];
            int totalcost = 0;
            // Summon cost in chips is the running sum of ChipCount over stars up to and including
            // the initial star, in list order. Example: chip counts 10, 20, 30 with StarID 2 give
            // 30. If no entry has that ID, every entry is summed.
            foreach (DictStar item in DictStarList)
            {
                totalcost += item.ChipCount;
                if (item.ID == data.StarID)
                {
                    break;
                }
            }
            SummonChipCount = totalcost;
            SummonCost = data.RecruitCost.Value;
            StrengthBase = (float)data.Strength;
            IntelligenceBase = (float)data.Intelligence;
            AgilityBase = (float)data.Agility;
            PhysicalAttackBase = (float)data.PhysicalAttack;
            MagicAttackBase = (float)data.MagicAttack;
            PhysicmiraVioseBase = (float)data.PhysicalResistance;
            MagicDefenseBase = (float)data.MagicResistance;
            HpBase = (float)data.Hp;
            PhysicalCritBase = (float)data.PhysicalCrit;
            // True only when Cute is exactly 50. Any other value, including 0, gives false.
            IsNaughty = data.Cute.Value == 50;
            InitStarId = data.StarID;
            ReturnChipCount = starini.ReturnChipCount;
            // The maximum quality and star level are the counts of the passed lists, so those
            // lists must hold exactly one entry per tier.
            maxQuality = vDictHeroQualityList.Count;
            MaxStarLevel = DictStarList.Count;
            // Instance state starts as "not owned". Level and quality stay -1 until SetHeroData or
            // SetMineralEnemyData replaces them; with quality -1, CircleFrame falls back to the
            // first frame name.
            levelId = -1;
            qualityId = -1;
            starLevel = 0;
            exp = 0;
            haveHero = false;
            EvolveCost = 0;
            LevelUpExp = 0;
            IsUseLeadingRole = false;
            UID = StaticData.PlayerInfo.PlayerId;
        }

        /// <summary>
        /// Leaves every field at its default, with attrs empty and qualityAwards null. Attribute
        /// calculations need InitheroAttributes and a quality-award map before they can run on such
        /// an object.
        /// </summary>
        public UIHero()
        {
        }

        /// <summary>
        /// Table-based constructor that reads star, quality and return-chip data through the Blo
        /// lookups instead of passed lists. GetHeroInfo uses it to build dungeon monsters.
        /// </summary>
        public UIHero(DictHero data)
        {
            ParamB = (float)data.ParamB.Value;
            ParamA = (float)data.ParamA.Value;
            ParamC = (float)data.ParamC.Value;
            heroId = data.HeroID;
            summary = data.Summary;
            this.attributeType = (AttributeType)data.Attributes;
            Name = data.Name;
            IsMale = data.Sex.Equals("m");
            ModelName = data.ModelName;
            Avatar = data.Avatar;
            Picture = data.Picture;
            ChipId = data.ChipID;
            position = (PositionType)data.Position;
            order = data.DoorID;

            int totalcost = 0;
            // Sums the chip requirement of star IDs 1 through StarID. Example: StarID 3 adds the
            // values for IDs 1, 2 and 3.
            for (int i = 0; i < data.StarID; i++)
            {
                totalcost += DictStarDataBlo.GetDictHeroStarExpMaxById(i + 1);
            }
            SummonChipCount = totalcost;
            SummonCost = data.RecruitCost.Value;
            StrengthBase = (float)data.Strength;
            IntelligenceBase = (float)data.Intelligence;
            AgilityBase = (float)data.Agility;
            PhysicalAttackBase = (float)data.PhysicalAttack;
            MagicAttackBase = (float)data.MagicAttack;
            PhysicmiraVioseBase = (float)data.PhysicalResistance;
            MagicDefenseBase = (float)data.MagicResistance;
            HpBase = (float)data.Hp;
            PhysicalCritBase = (float)data.PhysicalCrit;
            IsNaughty = data.Cute.Value == 50;
            InitStarId = data.StarID;
            ReturnChipCount = DictStarDataBlo.GetHeroReturnSpNum(InitStarId);

            maxQuality = DictHeroQualityBlo.GetHeorQualityMax();
            MaxStarLevel = DictStarDataBlo.GetHeroMaxStarLevel();

            levelId = -1;
            qualityId = -1;
            starLevel = 0;
            exp = 0;
            haveHero = false;
            EvolveCost = 0;
            LevelUpExp = 0;
            IsUseLeadingRole = false;
            UID = StaticData.PlayerInfo.PlayerId;
        }

        #endregion
        #region 属性
        /// <summary>
        /// 返回可以召唤的英雄id list
        /// </summary>
        /// <returns></returns>
        public static List<int> HeroCanSummonIdList()
        {
            // Collects ids of unowned heroes whose chip count and the player's money both meet the
            // summon cost, in the registry's iteration order. An empty list means nothing can be
            // summoned.
            List<int> vIds = new List<int>();
            foreach (UIHero thisData in GetAllHeroData())
            {
                if (thisData.HaveHero == false && thisData.IsCanSummon)
                {
                    vIds.Add(thisData.HeroId);
                }
            }
            return vIds;
        }

        /// <summary>
        /// 根据英雄id查找英雄
        /// </summary>
        /// <param name="vHeroId"></param>
        /// <returns></returns>
        public static UIHero GetHeroById(int vHeroId)
        {
            // Returns null for an unknown id. Unlike GetAllHeroData, it reads StaticData.HeroDict
            // directly and does not create the registry, so the registry must already exist.
            if (StaticData.HeroDict.ContainsKey(vHeroId))
            {
                return StaticData.HeroDict[vHeroId];
            }
            return null;
        }
        /// <summary>
        /// 取得所有的英雄信息
        /// </summary>
        /// <returns></returns>
        public static OrderDictionary<int, UIHero> GetAllHeroData()
        {
            // Lazily creates an empty registry, so callers always get a non-null collection to
            // iterate.
            if (StaticData.HeroDict == null)
            {
                StaticData.HeroDict = new OrderDictionary<int, UIHero>();
            }
            return StaticData.HeroDict;
        }
        /// <summary>
        /// 查找英雄自身某个位置的装备
        /// </summary>
        /// <param name="vHeroId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static UIHeroEquipment GetHeroEquip(int vHeroId, int type)
        {
            // A slot index outside 0–5 yields null through GetHeroEquipByIndex.
            return GetAllHeroData()[vHeroId].GetHeroEquipByIndex(type);
        }
        /// <summary>
        /// 刷新所有英雄的装备状态
        /// </summary>
        public static void RefreshAllHeroEquipmentState()
        {
            // Only owned heroes without IsUseLeadingRole have their slot states refreshed. Unowned
            // heroes keep whatever state they last had.
            foreach (UIHero thisData in GetAllHeroData())
            {
                if (thisData.HaveHero && !thisData.IsUseLeadingRole)
                {
                    thisData.RefreshEqupmentsState();
                }
            }
        }
        /// <summary>
        /// 是否有可以穿戴的装备或可以召唤的英雄
        /// </summary>
        public static bool IsNeedTip
        {
            get
            {
                // Returns true at the first owned hero with any slot in HAVE_CAN_DRESS state, and
                // only then checks for summonable heroes. It assumes every slot of an owned hero
                // is filled, since a null slot would throw here.
                foreach (UIHero thisData in GetAllHeroData())
                {
                    if (thisData.HaveHero)
                    {
                        for (int i = 0; i < thisData.Equipments.Length; i++)
                        {
                            if (thisData.Equipments[i].State == EquipmentState.HAVE_CAN_DRESS)
                            {
                                return true;
                            }
                        }
                    }

                }

                if (HeroCanSummonIdList().Count > 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 英雄id
        /// </summary>
        public int HeroId
        {
            set
            {
                heroId = value;
            }
            get
            {
                return heroId;
            }
        }
        /// <summary>
        /// 英雄知名度
        /// </summary>
        public string Summary
        {
            set
            {
                summary = value;
            }
            get
            {
                return summary;
            }
        }
        /// <summary>
        /// 英雄属性
        /// </summary>
        public AttributeType Attributes
        {
            set
            {
                attributeType = value;
            }
            get
            {
                return attributeType;
            }
        }
        /// <summary>
        /// 英雄定位
        /// </summary>
        public PositionType Position
        {
            set
            {
                position = value;
            }
            get
            {
                return position;
            }
        }
        /// <summary>
        /// 英雄排序
        /// </summary>
        public int Order
        {
            set
            {
                order = value;
            }
            get
            {
                return order;
            }
        }
        /// <summary>
        /// 英雄头像边框
        /// </summary>
        public string CircleFrame
        {
            get
            {
                // The frame name is derived from the quality id alone. Ids of 0 or below,
                // including the unowned -1, map to the first frame.
                return HeroFrameName(qualityId);
            }
        }
        /// <summary>
        /// 等级id
        /// </summary>
        public int LevelId
        {
            set
            {
                levelId = value;
            }
            get
            {
                return levelId;
            }
        }
        /// <summary>
        /// 英雄能达到的最高等级
        /// </summary>
        public int MaxLevel
        {
            get
            {
                // Hero level is capped by the player's level value; AddHeroExp stops levelling
                // once LevelId reaches it.
                return StaticData.PlayerInfo.MaxLevel;
            }
        }
        /// <summary>
        /// 品质id
        /// </summary>
        public int QualityId
        {
            set
            {
                qualityId = value;
            }
            get
            {
                return qualityId;
            }
        }
        /// <summary>
        /// 星级
        /// </summary>
        public int StarLevel
        {
            set
            {
                starLevel = value;
            }
            get
            {
                return starLevel;
            }
        }
        /// <summary>
        /// 经验
        /// </summary>
        public int Exp
        {
            set
            {
                exp = value;
            }
            get
            {
                return exp;
            }
        }
        /// <summary>
        /// 拥有的碎片数量
        /// </summary>
        public int ChipCount
        {
            get
            {
                // Chips are stored as an inventory item whose id is ChipId. If no such item
                // exists, the count is 0.
                if (UIEquipment.GetEquipById(ChipId) != null)
                {
                    return UIEquipment.GetEquipById(ChipId).Count;
                }
                return 0;
            }
        }
        /// <summary>
        /// 是否有此英雄
        /// </summary>
        public bool HaveHero
        {
            set
            {
                haveHero = value;
            }
            get
            {
                return haveHero;
            }
        }
        /// <summary>
        /// 是否所有装备都已穿戴
        /// </summary>
        public bool IsComplete
        {
            get
            {
                // Null slots are skipped, so a hero whose six slots are all null counts as
                // complete. The first filled slot that is not DRESSED makes the result false.
                if (Equipments == null)
                {
                    return false;
                }
                bool flag = true;
                foreach (UIHeroEquipment vHeroEq in Equipments)
                {
                    if (vHeroEq == null)
                    {
                        continue;
                    }
                    if (vHeroEq.State != EquipmentState.DRESSED)
                    {
                        flag = false;
                        break;
                    }
                }
                return flag;
            }
        }
        /// <summary>
        /// 是否可以进阶品质
        /// </summary>
        public bool IsCanAdvance
        {
            get
            {
                // Advancing needs a quality below maxQuality and all filled slots dressed.
                // Example: with maxQuality 10, quality 10 is final even when fully dressed.
                if (QualityId < maxQuality && IsComplete)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        ///是否可以升星
        /// </summary>
        public bool IsCanEvolve
        {
            get
            {
                // The star cap of 5 is written here and does not use MaxStarLevel. A negative star
                // level also blocks evolving.
                if (StarLevel >= 5 || StarLevel < 0)
                {
                    return false;
                }
                // A missing chip item counts as zero chips, as in ChipCount.
                if (ChipCount >= EvolveChipCost && StaticData.PlayerInfo.Money >= EvolveCost)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 是否可以召唤
        /// </summary>
        public bool IsCanSummon
        {
            get
            {
                // An owned hero can never be summoned again, whatever its chip count.
                if (haveHero) return false;
                if (ChipCount >= SummonChipCount && StaticData.PlayerInfo.Money >= SummonCost)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 玩家等级
        /// </summary>
        public int PlayerLevel
        {
            get
            {
                // Returns the same player value as MaxLevel.
                return StaticData.PlayerInfo.MaxLevel;
            }
        }

        /// <summary>
        /// 依照英雄的属性类型返回相应的攻击值
        /// </summary>
        public float AttackModel
        {
            get
            {
                // Returns the current base value of the hero's main stat. A type other than
                // agility, strength or intelligence yields 0. RefreshFullBaseAttrs adds this to
                // physical attack; example: a strength hero with Strength 100 gains 100 physical
                // attack.
                float attack = 0;
                if (attributeType == AttributeType.AGILITY)
                {
                    attack = Agility;
                }
                else if (attributeType == AttributeType.STRENGTH)
                {
                    attack = Strength;
                }
                else if (attributeType == AttributeType.INTELLIGENCE)
                {
                    attack = Intelligence;
                }
                return attack;
            }
        }


        /// <summary>
        /// 依照英雄属性返回相应攻击值的增加值
        /// </summary>
        public float AttackModelAdd
        {
            get
            {
                // Bonus-part counterpart of AttackModel. RefreshFullAddAttrs adds it to
                // PhysicalAttackAdd.
                float attack = 0;
                if (attributeType == AttributeType.AGILITY)
                {
                    attack = AgilityAdd;
                }
                else if (attributeType == AttributeType.STRENGTH)
                {
                    attack = StrengthAdd;
                }
                else if (attributeType == AttributeType.INTELLIGENCE)
                {
                    attack = IntelligenceAdd;
                }
                return attack;
            }
        }

        #endregion
        #region 方法
        #region 修改英雄属性的方法
        /// <summary>
        /// 增加属性
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        private void AddValue(int type, float value)
        {
            // Accumulates into AttrChanges, so repeated calls for the same key sum. Example: +3.9
            // then +10 on key 6 leaves 13.9.
            if (AttrChanges.ContainsKey(type))
            {
                AttrChanges[type] += value;
            }
            else
            {
                AttrChanges.Add(type, value);
            }
        }
        /// <summary>
        /// 添加属性变化.当ishas为true的时候添加到基础属性上，否则添加到附加属性
        /// </summary>
        /// <param name="ishas"></param>
        private void AddChangeValues(bool ishas)
        {
            // Applies every pending change to the base part (ishas true) or the bonus part
            // (false). Keys with no attrs entry are skipped silently, and AttrChanges itself is
            // left intact for the next caller to clear.
            foreach (KeyValuePair<int, float> kv in AttrChanges)
            {
                if (attrs.ContainsKey((DictPropEnum)kv.Key))
                {
                    if (ishas)
                    {
                        attrs[(DictPropEnum)kv.Key].ATTR += kv.Value;
                    }
                    else
                    {
                        attrs[(DictPropEnum)kv.Key].AddATTR += kv.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Replaces the whole award map. When two rows share a PropTypeID, the later row wins.
        /// </summary>
        public void InitQualityAward(List<DictHeroQualityProp> thisData)
        {
            qualityAwards = new Dictionary<DictPropEnum, DictHeroQualityProp>();
            foreach (DictHeroQualityProp dictHeroQualityProp in thisData)
            {
                qualityAwards[(DictPropEnum)dictHeroQualityProp.PropTypeID] = dictHeroQualityProp;
            }
        }
        /// <summary>
        /// 添加力量属性
        /// </summary>
        /// <param name="value"></param>
        /// <param name="ishas"></param>
        public void AddStrength(float value, bool ishas)
        {
            // Same spread as AddAttrChange for code 3, but written straight into attrs: each point
            // of strength adds 18 HP, about 0.143 physical defense and, for a strength hero, 1
            // physical attack. ishas picks the base part or the bonus part.
            if (ishas)
            {
                Strength += value;
                Hp += value * HpPerStrength;
                PhysicmiraViose += value * DefensePerStrength;
                if (attributeType == AttributeType.STRENGTH)
                {
                    PhysicalAttack += value;
                }
            }
            else
            {
                StrengthAdd += value;
                HpAdd += value * HpPerStrength;
                PhysicmiraVioseAdd += value * DefensePerStrength;
                if (attributeType == AttributeType.STRENGTH)
                {
                    PhysicalAttackAdd += value;
                }
            }
        }
        /// <summary>
        /// 添加敏捷属性
        /// </summary>
        /// <param name="value"></param>
        /// <param name="ishas"></param>
        public void AddAgility(float value, bool ishas)
        {
            if (ishas)
            {
                // Example for an agility hero with value 10: Agility +10, physical attack +3.9
                // from the rate plus +10 as main stat = 13.9, physical defense ≈ +0.83, physical
                // crit +4.
                Agility += value;
                PhysicalAttack += value * AttackPerAgility;
                PhysicmiraViose += value * DefensePerAgility;
                PhysicalCrit += value * CritPerAgility;
                if (attributeType == AttributeType.AGILITY)
                {
                    PhysicalAttack += value;
                }
            }
            else
            {
                AgilityAdd += value;
                PhysicalAttackAdd += value * AttackPerAgility;
                PhysicmiraVioseAdd += value * DefensePerAgility;
                PhysicalCritAdd += value * CritPerAgility;
                if (attributeType == AttributeType.AGILITY)
                {
                    PhysicalAttackAdd += value;
                }
            }
        }

        /// <summary>
        /// 添加智力
        /// </summary>
        /// <param name="value"></param>
        /// <param name="ishas"></param>
        public void AddInteligence(float value, bool ishas)
        {
            if (ishas)
            {
                // Intelligence raises magic attack (2.4 per point) and magic defense (0.1 per
                // point). For an intelligence hero the main-stat bonus still goes to physical
                // attack, not magic attack.
                Intelligence += value;
                MagicAttack += value * MagicAttackPerIntelligence;
                MagicDefense += value * MagicDefensePerIntelligence;
                if (attributeType == AttributeType.INTELLIGENCE)
                {
                    PhysicalAttack += value;
                }
            }
            else
            {
                IntelligenceAdd += value;
                MagicAttackAdd += value * MagicAttackPerIntelligence;
                MagicDefenseAdd += value * MagicDefensePerIntelligence;
                if (attributeType == AttributeType.INTELLIGENCE)
                {
                    PhysicalAttackAdd += value;
                }
            }
        }

        /// <summary>
        /// 添加装备/技能卡属性变化
        /// </summary>
        /// <param name="attribute"></param>
        /// <param name="value"></param>
        public void AddAttrChange(int attribute, float value)
        {
            // Codes 3, 4 and 5 are spread into their derived keys with the same rates as
            // AddStrength, AddAgility and AddInteligence; every other code is recorded as is. The
            // integer keys must equal the DictPropEnum values of the matching attrs entries,
            // because AddChangeValues casts them back. Example: AddAttrChange(4, 10) on an agility
            // hero records 4:+10, 6:+13.9, 8:≈0.83, 11:+4.
            if (attribute == 3)//力量变化【包括相关的属性累加变化】
            {
                AddValue(attribute, value);
                AddValue(10, value * HpPerStrength);
                AddValue(8, value * DefensePerStrength);
                if (attributeType == AttributeType.STRENGTH)
                {
                    AddValue(6, value);
                }
            }
            else if (attribute == 4)   //敏捷
            {
                AddValue(attribute, value);
                AddValue(6, value * AttackPerAgility);
                AddValue(8, value * DefensePerAgility);
                AddValue(11, value * CritPerAgility);
                if (attributeType == AttributeType.AGILITY)
                {
                    AddValue(6, value);
                }
            }
            else if (attribute == 5)
            {
                AddValue(attribute, value);
                AddValue(7, value * MagicAttackPerIntelligence);
                AddValue(9, value * MagicDefensePerIntelligence);
                if (attributeType == AttributeType.INTELLIGENCE)
                {
                    AddValue(6, value);
                }
            }
            else
            {
                AddValue(attribute, value);
            }
        }
        /// <summary>
        /// 英雄升级
        /// </summary>
        /// <param name="lv"></param>
        public void ATTR_LevelUp(int lv)
        {
            // lv is the number of levels gained, not the new level. Example: StrengthGrowth 2.5
            // and lv 2 add 5 strength to the base part, which AddAttrChange spreads into 90 HP and
            // about 0.71 physical defense.
            float tehp = StrengthGrowth * lv;
            float tecp = AgilityGrowth * lv;
            float temp = IntelligenceGrowth * lv;
            // Clearing first keeps changes left over from an earlier ATTR_ call from being applied
            // a second time.
            AttrChanges.Clear();
            AddAttrChange(3, tehp);
            AddAttrChange(4, tecp);
            AddAttrChange(5, temp);

            AddChangeValues(true);

            RefreshFightScore();

        }
        /// <summary>
        /// 英雄升星
        /// </summary>
        public void ATTR_Evolve()
        {
            // Must run after StarLevel has been raised and RefreshAttrGrowUp has loaded the new
            // growth, because it reads the previous star's growth at StarLevel - 1. The growth
            // difference is applied over all current levels at once.
            float a1 = DictHeroStarBlo.GetSTRGrowthById(heroId, StarLevel - 1);
            float a2 = DictHeroStarBlo.GetINTGrowthById(heroId, StarLevel - 1);
            float a3 = DictHeroStarBlo.GetAGIGrowthById(heroId, StarLevel - 1);

            // Example: strength growth rising from 2.0 to 2.5 at level 30 adds (2.5 - 2.0) × 30 =
            // 15 strength to the base part.
            float dhp = (StrengthGrowth - a1) * LevelId;
            float dep = (AgilityGrowth - a3) * LevelId;
            float dcp = (IntelligenceGrowth - a2) * LevelId;

            AttrChanges.Clear();
            AddAttrChange(3, dhp);
            AddAttrChange(4, dep);
            AddAttrChange(5, dcp);

            AddChangeValues(true);

            RefreshFightScore();
        }
        /// <summary>
        /// Adds slot i's TotalAttrAdds to the bonus part. Enchant bonuses are not included here;
        /// GetAddPropByEquips counts them on the next full refresh.
        /// </summary>
        public void ATTR_AddEquip(int i)
        {
            AttrChanges.Clear();
            foreach (KeyValuePair<int, float> kv in Equipments[i].TotalAttrAdds)
            {
                AddAttrChange(kv.Key, kv.Value);
            }
            AddChangeValues(false);

            RefreshFightScore();
        }
        /// <summary>
        /// Each enchant bonus is scaled by level before being added to the bonus part. Example: +4
        /// attack per level with level 3 adds 12.
        /// </summary>
        public void ATTR_EnchantEquip(int i, int level)
        {
            AttrChanges.Clear();
            foreach (KeyValuePair<int, float> kv in Equipments[i].EnchantAttrAdds)
            {
                AddAttrChange(kv.Key, kv.Value * level);
            }
            AddChangeValues(false);

            RefreshFightScore();
        }
        /// <summary>
        /// Expects qualityId to be raised already (AdvanceHero does this) and qualityAwards to be
        /// non-null, since the old map is read below. Award changes go into the base part as
        /// differences, then the bonus part is rebuilt from scratch because AdvanceHero replaces
        /// the equipment.
        /// </summary>
        public void ATTR_Advance()
        {

            AttrChanges.Clear();
            // Keeps the previous map so each award can be applied as new minus old instead of
            // re-adding its full value.
            Dictionary<DictPropEnum, DictHeroQualityProp> oldAwards = qualityAwards;

            List<DictHeroQualityProp> newProps = DictHeroQualityBlo.GetHeroQualityAddions(heroId, QualityId);
            InitQualityAward(newProps);

            AttrChanges.Clear();
            foreach (KeyValuePair<DictPropEnum, DictHeroQualityProp> vv in qualityAwards)
            {
                float oldValue;
                // A property absent from the old quality counts as 0. Example: HP award 100 → 150
                // adds 50 base HP, while a new award of 20 adds all 20.
                if (oldAwards.ContainsKey(vv.Key))
                {
                    oldValue = (float)oldAwards[vv.Key].ValueRatio;
                }
                else
                {
                    oldValue = 0;
                }
                float diff = (float)vv.Value.ValueRatio;
                diff -= oldValue;
                AddAttrChange((int)vv.Key, diff);

            }
            AddChangeValues(true);

            // RefreshAddAttr must run before RefreshFullAddAttrs, which derives its values from
            // the primary bonus parts set here.
            RefreshAddAttr();
            RefreshFullAddAttrs();
            RefreshFightScore();
        }

        /// <summary>
        /// Skill bonuses feed only the bonus part and the fight score, so both are recomputed from
        /// the current skills without touching the base part.
        /// </summary>
        public void ATTR_SkillUpgrae(int SkillId)
        {

            RefreshAddAttr();
            RefreshFullAddAttrs();
            RefreshFightScore();

        }
        #endregion

        #region 刷新状态

        /// <summary>
        /// 刷新成长
        /// </summary>
        public void RefreshAttrGrowUp()
        {
            // Growth depends on hero and current star level, so this must follow any star change
            // before growth is used.
            StrengthGrowth = DictHeroStarBlo.GetSTRGrowthById(heroId, StarLevel);
            IntelligenceGrowth = DictHeroStarBlo.GetINTGrowthById(heroId, StarLevel);
            AgilityGrowth = DictHeroStarBlo.GetAGIGrowthById(heroId, StarLevel);
        }
        /// <summary>
        /// 刷新附加属性
        /// </summary>
        public void RefreshAddAttr()
        {
            // Only the three primary stats' bonus parts are set here. The other bonus properties,
            // and the derived share of these bonuses, come from RefreshFullAddAttrs.
            StrengthAdd = GetAddPropByEquips(DictPropEnum.STR) + GetAddPropBySkills(DictPropEnum.STR);//力量各种加成
            IntelligenceAdd = GetAddPropByEquips(DictPropEnum.INT) + GetAddPropBySkills(DictPropEnum.INT);//智力各种加成
            AgilityAdd = GetAddPropByEquips(DictPropEnum.AGI) + GetAddPropBySkills(DictPropEnum.AGI);//敏捷各种加成
        }
        /// <summary>
        /// 刷新完整基本属性
        /// </summary>
        public void RefreshFullBaseAttrs()
        {
            // Overwrites the base part from scratch: primary stats are table base plus growth ×
            // level, the other table stats reset to their base, and the rest to 0. Example:
            // StrengthBase 20, growth 2, level 10 give 40 strength. Requires InitheroAttributes
            // and a non-null qualityAwards.
            Strength = StrengthBase + StrengthGrowth * LevelId;
            Intelligence = IntelligenceBase + IntelligenceGrowth * LevelId;
            Agility = AgilityBase + AgilityGrowth * LevelId;
            Hp = HpBase;
            PhysicalAttack = PhysicalAttackBase;
            MagicAttack = MagicAttackBase;
            PhysicmiraViose = PhysicmiraVioseBase;
            MagicDefense = MagicDefenseBase;
            PhysicalCrit = PhysicalCritBase;
            MagicCrit = 0;
            HpRestore = 0;
            EnergyRestore = 0;
            Dodge = 0;
            PhysicmiraVioseIgnore = 0;
            MagicDefenseIgnore = 0;
            Vampire = 0;
            TreatUp = 0;
            MaxEnergyLess = 0;
            Hit = 0;

            //添加奖励加成的属性
            foreach (KeyValuePair<DictPropEnum, DictHeroQualityProp> ss in qualityAwards)
            {
                // Awards are added before the derived stats below, so a strength award also raises
                // HP and physical defense. Example: strength 40 plus a 5-point award gives 45,
                // which adds 810 HP. An award whose property is not among the 19 attrs keys throws
                // KeyNotFoundException.
                attrs[(DictPropEnum)ss.Value.PropTypeID].ATTR += (float)ss.Value.ValueRatio;
            }
            //初始属性加成
            Hp += Strength * HpPerStrength;
            // Physical attack takes both the agility rate and the full main stat. Example: an
            // agility hero with 50 agility gains 19.5 + 50 = 69.5.
            PhysicalAttack += Agility * AttackPerAgility;
            PhysicalAttack += AttackModel;
            MagicAttack += Intelligence * MagicAttackPerIntelligence;
            PhysicmiraViose += Strength * DefensePerStrength;
            PhysicmiraViose += Agility * DefensePerAgility;
            MagicDefense += Intelligence * MagicDefensePerIntelligence;
            PhysicalCrit += Agility * CritPerAgility;

        }
        /// <summary>
        /// 刷新完整附加属性
        /// </summary>
        public void RefreshFullAddAttrs()
        {

            // Each bonus property is assigned, not accumulated: it is the derived share of the
            // primary bonuses plus equipment and skill bonuses for that property. Anything
            // previously added to these through AddChangeValues(false) is replaced by this
            // recomputation.
            HpAdd = StrengthAdd * HpPerStrength + GetAddPropByEquips(DictPropEnum.HP) + GetAddPropBySkills(DictPropEnum.HP);
            PhysicalAttackAdd = AgilityAdd * AttackPerAgility + GetAddPropByEquips(DictPropEnum.PhyATK) + AttackModelAdd + GetAddPropBySkills(DictPropEnum.PhyATK);
            MagicAttackAdd = IntelligenceAdd * MagicAttackPerIntelligence + GetAddPropByEquips(DictPropEnum.MagATK) + GetAddPropBySkills(DictPropEnum.MagATK);
            PhysicmiraVioseAdd = StrengthAdd * DefensePerStrength + AgilityAdd * DefensePerAgility + GetAddPropByEquips(DictPropEnum.PhyDEF) + GetAddPropBySkills(DictPropEnum.PhyDEF);
            MagicDefenseAdd = IntelligenceAdd * MagicDefensePerIntelligence + GetAddPropByEquips(DictPropEnum.MagDEF) + GetAddPropBySkills(DictPropEnum.MagDEF);
            PhysicalCritAdd = AgilityAdd * CritPerAgility + GetAddPropByEquips(DictPropEnum.PhyCrit) + GetAddPropBySkills(DictPropEnum.PhyCrit);
            MagicCritAdd = GetAddPropByEquips(DictPropEnum.MagCrit) + GetAddPropBySkills(DictPropEnum.MagCrit);
            HpRestoreAdd = GetAddPropByEquips(DictPropEnum.HPResotre) + GetAddPropBySkills(DictPropEnum.HPResotre);
            EnergyRestoreAdd = GetAddPropByEquips(DictPropEnum.EnergyResotre) + GetAddPropBySkills(DictPropEnum.EnergyResotre);
            DodgeAdd = GetAddPropByEquips(DictPropEnum.EVA) + GetAddPropBySkills(DictPropEnum.EVA);
            PhysicmiraVioseIgnoreAdd = GetAddPropByEquips(DictPropEnum.PhyDEFIgnore) + GetAddPropBySkills(DictPropEnum.PhyDEFIgnore);
            MagicDefenseIgnoreAdd = GetAddPropByEquips(DictPropEnum.MagDEFIgnore) + GetAddPropBySkills(DictPropEnum.MagDEFIgnore);
            VampireAdd = GetAddPropByEquips(DictPropEnum.VamprieLevel) + GetAddPropBySkills(DictPropEnum.VamprieLevel);
            TreatUpAdd = GetAddPropByEquips(DictPropEnum.TreatUp) + GetAddPropBySkills(DictPropEnum.TreatUp);
            MaxEnergyLessAdd = GetAddPropByEquips(DictPropEnum.MaxEnergyLess) + GetAddPropBySkills(DictPropEnum.MaxEnergyLess);
            HitAdd = GetAddPropByEquips(DictPropEnum.Hit) + GetAddPropBySkills(DictPropEnum.Hit);
        }
        /// <summary>
        /// 直接进行属性计算
        /// </summary>
        public void RefreshHeroAttribute(List<DictHeroQualityProp> thisData, List<DictHeroStar> DictHeroStarList, List<DictHeroStarLevelFightPower> vDictHeroStarLevelFightPowerList, List<DictHeroQualityFightPower> vDictHeroQualityFightPowerList, List<DictEquipLevelFightPower> vDictEquipLevelFightPowerList, List<DictHeroSkill> vDictHeroSkillList)
        {
            //计算英雄的成长性
            qualityAwards = new Dictionary<DictPropEnum, DictHeroQualityProp>();
            // Keeps only rows for this hero at its current quality. Later rows with the same
            // property overwrite earlier ones.
            foreach (DictHeroQualityProp dictHeroQualityProp in thisData)
            {
                if (dictHeroQualityProp.HeroID == heroId && dictHeroQualityProp.HeroQualityID == QualityId)
                {
                    qualityAwards[(DictPropEnum)dictHeroQualityProp.PropTypeID] = dictHeroQualityProp;
                }
            }
            // Runs after the award map is built and before anything writes a stat, because it
            // replaces every entry in attrs.
            InitheroAttributes();

            // No break here, so the last matching row sets the growth. If no row matches, the
            // growth fields keep their previous values.
            foreach (DictHeroStar dictHeroStar in DictHeroStarList)
            {
                if (dictHeroStar.HeroID == heroId && dictHeroStar.StarLevelID == StarLevel)
                {
                    StrengthGrowth = (float)dictHeroStar.StrengthGrowth;
                    AgilityGrowth = (float)dictHeroStar.AgilityGrowth;
                    IntelligenceGrowth = (float)dictHeroStar.IntelligenceGrowth;
                }
            }
            //计算每级递增的总属性
            RefreshFullBaseAttrs();
            //计算附加属性
            RefreshAddAttr();
            RefreshFullAddAttrs();


            //使用配置表的属性计算方式：StarLEvelfightpow + Qualityfightpow + EquipPowerSum + SkillPower
            //计算英雄星级的战斗力
            int starPower = 0;
            // The first row matching both the star level and the hero level is used. With no
            // match, the star share of the fight score stays 0.
            foreach (DictHeroStarLevelFightPower dictHeroStarLevelFightPower in vDictHeroStarLevelFightPowerList)
            {
                if (dictHeroStarLevelFightPower.StarLevelID == StarLevel && dictHeroStarLevelFightPower.Lv == LevelId)
                {
                    starPower = dictHeroStarLevelFightPower.Power.Value;
                    break;
                }
            }
            //计算英雄品质的战斗力
            int qualityPower = 0;
            foreach (DictHeroQualityFightPower dictHeroQualityFightPower in vDictHeroQualityFightPowerList)
            {
                if (dictHeroQualityFightPower.HeroID == HeroId && dictHeroQualityFightPower.HeroQualityID == QualityId)
                {
                    qualityPower = (int)dictHeroQualityFightPower.Power.Value;
                    break;
                }
            }

            //计算英雄装备总的战斗力
            int equipPower = 0;
            // Only filled, dressed slots count, each priced by its equipment id and enchant level.
            foreach (UIHeroEquipment uiheroequipment in Equipments)
            {
                if (uiheroequipment == null || uiheroequipment.State != EquipmentState.DRESSED)
                {
                    continue;
                }
                foreach (DictEquipLevelFightPower vv in vDictEquipLevelFightPowerList)
                {
                    if (vv.EquipID == uiheroequipment.EquipId && vv.Lv == uiheroequipment.EnchantLevel)
                    {
                        equipPower += (int)vv.Power.Value;
                        break;
                    }
                }
            }
            //计算英雄技能总的战斗力
            int skillPower = 0;
            // Unlike RefreshFightScore, this loop does not skip null slots, so every skill slot
            // must be filled.
            foreach (UIHeroSkill uihs in Skills)
            {
                if (uihs.IsActive == false)
                {
                    continue;
                }
                foreach (DictHeroSkill sksa in vDictHeroSkillList)
                {
                    if (sksa.SkillId == uihs.SkillId)
                    {
                        // Example: Power 100, IncPower 10 and skill level 3 give 130.
                        int power = sksa.Power + sksa.IncPower * uihs.SkillLevel;
                        skillPower += power;
                        break;

                    }
                }
            }
            // This overload prices the fight score from the passed tables, while RefreshFightScore
            // reads the same kinds of values through Blo lookups.
            FightScore = starPower + qualityPower + equipPower + skillPower;
        }
        /// <summary>
        /// 根据英雄当前数据计算属性
        /// </summary>
        public void RefreshHeroAttribute()
        {
            // Full rebuild for a player hero. The awards must exist before RefreshFullBaseAttrs,
            // attrs must be reset before any stat is written, and RefreshAddAttr must precede
            // RefreshFullAddAttrs.
            InitQualityAward(DictHeroQualityBlo.GetHeroQualityAddions(heroId, QualityId));
            InitheroAttributes();
            RefreshAttrGrowUp();
            //计算每级递增的总属性
            RefreshFullBaseAttrs();
            //计算附加属性
            RefreshAddAttr();
            RefreshFullAddAttrs();
            RefreshFightScore();
        }

        /// <summary>
        /// 计算怪物的属性
        /// </summary>
        public void RefreshMonsterAttribute()
        {
            // Monsters run the normal full rebuild at their quality, then get part of the next
            // quality's awards scaled by MonsterQualityScale.
            List<DictHeroQualityProp> vDictHeroQualityPropCurList = DictHeroQualityBlo.GetHeroQualityAddions(heroId, QualityId);
            List<DictHeroQualityProp> vDictHeroQualityPropNextList = DictHeroQualityBlo.GetHeroQualityAddions(heroId, QualityId + 1);
            InitQualityAward(vDictHeroQualityPropCurList);
            InitheroAttributes();
            RefreshAttrGrowUp();
            RefreshFullBaseAttrs();
            RefreshAddAttr();
            RefreshFullAddAttrs();

            //按怪物质量倍数追加下一品质的差值属性
            RefreshAttrsByQualityRatio(vDictHeroQualityPropCurList, vDictHeroQualityPropNextList);
            RefreshFightScore();
        }

        /// <summary>
        /// Adds (next value - current value) × MonsterQualityScale to each property's bonus part. A
        /// property present only in the next list contributes its full next value, and one present
        /// only in the current list is ignored. Example: HP 200 next, 150 current, scale 0.4 adds
        /// 20 to HpAdd.
        /// </summary>
        public void RefreshAttrsByQualityRatio(List<DictHeroQualityProp> CurQualityAttrList, List<DictHeroQualityProp> NextQualityAttrList)
        {
            Dictionary<DictPropEnum, float> TempQualityAttrDic = new Dictionary<DictPropEnum, float>();

            foreach (var item in NextQualityAttrList)
            {
                TempQualityAttrDic[(DictPropEnum)item.PropTypeID] = (float)item.ValueRatio;
            }

            foreach (var item in CurQualityAttrList)
            {
                if (TempQualityAttrDic.ContainsKey((DictPropEnum)item.PropTypeID))
                    TempQualityAttrDic[(DictPropEnum)item.PropTypeID] -= (float)item.ValueRatio;
            }

            //附加属性加上差值
            foreach (var item in TempQualityAttrDic)
            {
                // The difference goes straight into the bonus part and is not spread, so a
                // strength difference does not raise HP here.
                if (attrs.ContainsKey(item.Key))
                    attrs[item.Key].AddATTR += item.Value * MonsterQualityScale;
            }
        }

        public void InitheroAttributes()
        {
            // Every entry is replaced by a fresh HeroAttr, discarding all base and bonus values,
            // and the key set is fixed to these 19 properties.
            attrs.Clear();
            attrs[DictPropEnum.STR] = new HeroAttr();
            attrs[DictPropEnum.AGI] = new HeroAttr();
            attrs[DictPropEnum.INT] = new HeroAttr();
            attrs[DictPropEnum.PhyATK] = new HeroAttr();
            attrs[DictPropEnum.MagATK] = new HeroAttr();
            attrs[DictPropEnum.PhyDEF] = new HeroAttr();
            attrs[DictPropEnum.MagDEF] = new HeroAttr();
            attrs[DictPropEnum.HP] = new HeroAttr();
            attrs[DictPropEnum.HPResotre] = new HeroAttr();
            attrs[DictPropEnum.EnergyResotre] = new HeroAttr();
            attrs[DictPropEnum.PhyCrit] = new HeroAttr();
            attrs[DictPropEnum.MagCrit] = new HeroAttr();
            attrs[DictPropEnum.PhyDEFIgnore] = new HeroAttr();
            attrs[DictPropEnum.MagDEFIgnore] = new HeroAttr();
            attrs[DictPropEnum.TreatUp] = new HeroAttr();
            attrs[DictPropEnum.MaxEnergyLess] = new HeroAttr();
            attrs[DictPropEnum.EVA] = new HeroAttr();
            attrs[DictPropEnum.VamprieLevel] = new HeroAttr();
            attrs[DictPropEnum.Hit] = new HeroAttr();
        }

        #region 属性包装
        /// <summary>
        /// Each wrapper below reads or writes one attrs entry: the plain name is the base part
        /// (ATTR) and the name ending in Add is the bonus part (AddATTR). Every one throws
        /// KeyNotFoundException before InitheroAttributes has run.
        /// </summary>
        public float Strength
        {
            get
            {
                return attrs[DictPropEnum.STR].ATTR;
            }

            set
            {

                attrs[DictPropEnum.STR].ATTR = value;
            }
        }

        public float StrengthAdd
        {
            get
            {
                return attrs[DictPropEnum.STR].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.STR].AddATTR = value;
            }
        }

        public float Intelligence
        {
            get
            {
                return attrs[DictPropEnum.INT].ATTR;
            }

            set
            {

                attrs[DictPropEnum.INT].ATTR = value;
            }
        }

        public float IntelligenceAdd
        {
            get
            {
                return attrs[DictPropEnum.INT].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.INT].AddATTR = value;
            }
        }

        public float Agility
        {
            get
            {
                return attrs[DictPropEnum.AGI].ATTR;
            }

            set
            {

                attrs[DictPropEnum.AGI].ATTR = value;
            }
        }

        public float AgilityAdd
        {
            get
            {
                return attrs[DictPropEnum.AGI].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.AGI].AddATTR = value;
            }
        }

        public float Hp
        {
            get
            {
                return attrs[DictPropEnum.HP].ATTR;
            }

            set
            {

                attrs[DictPropEnum.HP].ATTR = value;
            }
        }

        public float HpAdd
        {
            get
            {
                return attrs[DictPropEnum.HP].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.HP].AddATTR = value;
            }
        }

        public float PhysicalAttack
        {
            get
            {
                return attrs[DictPropEnum.PhyATK].ATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyATK].ATTR = value;
            }
        }

        public float PhysicalAttackAdd
        {
            get
            {
                return attrs[DictPropEnum.PhyATK].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyATK].AddATTR = value;
            }
        }

        public float MagicAttack
        {
            get
            {
                return attrs[DictPropEnum.MagATK].ATTR;
            }

            set
            {

                attrs[DictPropEnum.MagATK].ATTR = value;
            }
        }

        public float MagicAttackAdd
        {
            get
            {
                return attrs[DictPropEnum.MagATK].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.MagATK].AddATTR = value;
            }
        }

        /// <summary>
        /// PhysicmiraViose and PhysicmiraVioseAdd read and write the PhyDEF entry.
        /// </summary>
        public float PhysicmiraViose
        {
            get
            {
                return attrs[DictPropEnum.PhyDEF].ATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyDEF].ATTR = value;
            }
        }

        public float PhysicmiraVioseAdd
        {
            get
            {
                return attrs[DictPropEnum.PhyDEF].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyDEF].AddATTR = value;
            }
        }

        public float MagicDefense
        {
            get
            {
                return attrs[DictPropEnum.MagDEF].ATTR;
            }

            set
            {

                attrs[DictPropEnum.MagDEF].ATTR = value;
            }
        }

        public float MagicDefenseAdd
        {
            get
            {
                return attrs[DictPropEnum.MagDEF].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.MagDEF].AddATTR = value;
            }
        }

        public float PhysicalCrit
        {
            get
            {
                return attrs[DictPropEnum.PhyCrit].ATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyCrit].ATTR = value;
            }
        }

        public float PhysicalCritAdd
        {
            get
            {
                return attrs[DictPropEnum.PhyCrit].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyCrit].AddATTR = value;
            }
        }

        public float MagicCrit
        {
            get
            {
                return attrs[DictPropEnum.MagCrit].ATTR;
            }

            set
            {

                attrs[DictPropEnum.MagCrit].ATTR = value;
            }
        }

        public float MagicCritAdd
        {
            get
            {
                return attrs[DictPropEnum.MagCrit].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.MagCrit].AddATTR = value;
            }
        }

        public float HpRestore
        {
            get
            {
                return attrs[DictPropEnum.HPResotre].ATTR;
            }

            set
            {

                attrs[DictPropEnum.HPResotre].ATTR = value;
            }
        }

        public float HpRestoreAdd
        {
            get
            {
                return attrs[DictPropEnum.HPResotre].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.HPResotre].AddATTR = value;
            }
        }

        public float EnergyRestore
        {
            get
            {
                return attrs[DictPropEnum.EnergyResotre].ATTR;
            }

            set
            {

                attrs[DictPropEnum.EnergyResotre].ATTR = value;
            }
        }

        public float EnergyRestoreAdd
        {
            get
            {
                return attrs[DictPropEnum.EnergyResotre].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.EnergyResotre].AddATTR = value;
            }
        }

        /// <summary>
        /// Dodge and DodgeAdd map to the EVA entry.
        /// </summary>
        public float Dodge
        {
            get
            {
                return attrs[DictPropEnum.EVA].ATTR;
            }

            set
            {

                attrs[DictPropEnum.EVA].ATTR = value;
            }
        }

        public float DodgeAdd
        {
            get
            {
                return attrs[DictPropEnum.EVA].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.EVA].AddATTR = value;
            }
        }

        /// <summary>
        /// PhysicmiraVioseIgnore and its Add form map to the PhyDEFIgnore entry.
        /// </summary>
        public float PhysicmiraVioseIgnore
        {
            get
            {
                return attrs[DictPropEnum.PhyDEFIgnore].ATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyDEFIgnore].ATTR = value;
            }
        }

        public float PhysicmiraVioseIgnoreAdd
        {
            get
            {
                return attrs[DictPropEnum.PhyDEFIgnore].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.PhyDEFIgnore].AddATTR = value;
            }
        }

        public float MagicDefenseIgnore
        {
            get
            {
                return attrs[DictPropEnum.MagDEFIgnore].ATTR;
            }

            set
            {

                attrs[DictPropEnum.MagDEFIgnore].ATTR = value;
            }
        }

        public float MagicDefenseIgnoreAdd
        {
            get
            {
                return attrs[DictPropEnum.MagDEFIgnore].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.MagDEFIgnore].AddATTR = value;
            }
        }

        /// <summary>
        /// Vampire and VampireAdd map to the VamprieLevel entry.
        /// </summary>
        public float Vampire
        {
            get
            {
                return attrs[DictPropEnum.VamprieLevel].ATTR;
            }

            set
            {

                attrs[DictPropEnum.VamprieLevel].ATTR = value;
            }
        }

        public float VampireAdd
        {
            get
            {
                return attrs[DictPropEnum.VamprieLevel].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.VamprieLevel].AddATTR = value;
            }
        }

        public float TreatUp
        {
            get
            {
                return attrs[DictPropEnum.TreatUp].ATTR;
            }

            set
            {

                attrs[DictPropEnum.TreatUp].ATTR = value;
            }
        }

        public float TreatUpAdd
        {
            get
            {
                return attrs[DictPropEnum.TreatUp].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.TreatUp].AddATTR = value;
            }
        }

        public float MaxEnergyLess
        {
            get
            {
                return attrs[DictPropEnum.MaxEnergyLess].ATTR;
            }

            set
            {

                attrs[DictPropEnum.MaxEnergyLess].ATTR = value;
            }
        }

        public float MaxEnergyLessAdd
        {
            get
            {
                return attrs[DictPropEnum.MaxEnergyLess].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.MaxEnergyLess].AddATTR = value;
            }
        }

        public float Hit
        {
            get
            {
                return attrs[DictPropEnum.Hit].ATTR;
            }

            set
            {

                attrs[DictPropEnum.Hit].ATTR = value;
            }
        }

        public float HitAdd
        {
            get
            {
                return attrs[DictPropEnum.Hit].AddATTR;
            }

            set
            {

                attrs[DictPropEnum.Hit].AddATTR = value;
            }
        }

        #endregion
        /// <summary>
        /// 直接根据配置表进行计算
        /// </summary>
        private void RefreshFightScore()
        {
            // Fight score is the sum of four table lookups: star and level, hero and quality, each
            // dressed slot's equipment and enchant level, and each active skill's id and level.
            // Null equipment and skill slots are skipped.
            int totalstarfightpower = DictFightPowerBlo.GetFightPowerByStarIdAndLevelId(StarLevel, LevelId);
            int totalqualityfightpower = DictFightPowerBlo.GetFighPowerByHeroIdAndHQId(heroId, QualityId);
            int totalequipfightpower = 0;
            int totalskillfightpower = 0;
            //计算英雄装备总的战斗力
            foreach (UIHeroEquipment uiheroequipment in Equipments)
            {
                if (uiheroequipment == null || uiheroequipment.State != EquipmentState.DRESSED)
                {
                    continue;
                }
                int etc = DictFightPowerBlo.GetFightPowerByEquipIdAndEnchantlevel(uiheroequipment.EquipId, uiheroequipment.EnchantLevel);
                totalequipfightpower += etc;
            }
            //计算英雄技能总的战斗力
            foreach (UIHeroSkill uihs in Skills)
            {
                if (uihs == null)
                {
                    continue;
                }
                if (uihs.IsActive == false)
                {
                    continue;
                }
                int ihsc = DictFightPowerBlo.GetFightPowerBySkillId(uihs.SkillId, uihs.SkillLevel);
                totalskillfightpower += ihsc;
            }
            FightScore = totalstarfightpower + totalqualityfightpower + totalequipfightpower + totalskillfightpower;
        }

        #endregion
        #endregion
        #region 建立实例
        /// <summary>
        /// 创建一个副本怪物的对象(通过副本怪物对应的英雄id创建对象，再设置怪物数据和技能并计算属性)
        /// </summary>
        /// <param name="vDictCopyEnemys"></param>
        /// <returns></returns>
        public static UIHero GetHeroInfo(DictCopyEnemy vDictCopyEnemys)
        {
            // Order matters: the constructor loads table data, SetHeroData sets level, quality,
            // star and skills, and only then can RefreshMonsterAttribute compute stats. No
            // equipment is set, so equipment bonuses and equipment fight power come out as 0.
            UIHero newUIHero = new UIHero(DictHeroDataBlo.GetDictHeroByHeroId(vDictCopyEnemys.HeroId));
            newUIHero.SetHeroData(vDictCopyEnemys);
            newUIHero.RefreshMonsterAttribute();
            return newUIHero;
        }

        public void SetHeroData(DictCopyEnemy vDictCopyEnemy)
        {
            IsBoss = vDictCopyEnemy.IsBoss;
            // For a monster, InstId holds the enemy id rather than a player instance id.
            InstId = vDictCopyEnemy.EnemyID;
            LevelId = vDictCopyEnemy.Lv;
            qualityId = vDictCopyEnemy.DictQualityId;
            starLevel = vDictCopyEnemy.Star.Value;
            MonsterQualityScale = (float)vDictCopyEnemy.Rate;
            List<DictHeroSkill> vDictHeroSkillList = DictHeroDataBlo.GetDictHeroSkillsById(heroId);
            foreach (DictHeroSkill vDictHeroSkill in vDictHeroSkillList)
            {
                // Each skill is placed at its SkillNumber, which must fall within 0–4.
                Skills[vDictHeroSkill.SkillNumber] = new UIHeroSkill(vDictHeroSkill);
            }

            //set技能等级
            foreach (UIHeroSkill vSkill in Skills)
            {
                if (vSkill.SkillIndexType == 1)
                {
                    vSkill.IsActive = true;
                }
                else
                {
                    int SkillLevel = DictCopyEnemySkillLevelBlo.GetEnemySkillLevelByEmidAndSkillId(vDictCopyEnemy.EnemyID, vSkill.SkillId);
                    vSkill.SetEnemySkillLevel(SkillLevel);
                }
            }
        }

        /// <summary>
        /// Loads a player-owned instance: the instance's quality and star ids are converted through
        /// the Blo lookups, and the hero becomes owned. Attributes are not recomputed here;
        /// RefreshHeroAttribute has to run afterwards.
        /// </summary>
        public void SetHeroData(InstPlayerHero vInstPlayerHero)
        {
            levelId = vInstPlayerHero.Level;
            qualityId = DictHeroQualityBlo.GetDictHeroQualityById(vInstPlayerHero.HeroQualityId);
            starLevel = DictStarDataBlo.GetDictHeroStarById(vInstPlayerHero.StarId);
            exp = vInstPlayerHero.Exper;
            haveHero = true;
            InstId = vInstPlayerHero.Id;

            //星级经验
            EvolveChipCost = DictStarDataBlo.GetDictHeroStarExpMaxById(StarLevel + 1);
            //进阶金币
            EvolveCost = DictStarDataBlo.GetDictHeroStarLevelUpCost(StarLevel);

            LevelUpExp = GetLevelUpExp(LevelId);
            List<DictGoods> vDictEquipments = DictHeroDataBlo.GetDictHeroEquipmentsById(
                                                vInstPlayerHero.HeroId, vInstPlayerHero.HeroQualityId);
            // Slots are filled in table order from index 0. More than six table entries would
            // overflow Equipments, and slots beyond the table's count keep their old objects.
            int index = 0;
            foreach (DictGoods vDictEquipment in vDictEquipments)
            {
                Equipments[index] = new UIHeroEquipment(vDictEquipment, heroId, index);
                index++;
            }
            List<DictHeroSkill> vDictHeroSkillList = DictHeroDataBlo.GetDictHeroSkillsById(vInstPlayerHero.HeroId);
            foreach (DictHeroSkill vDictHeroSkill in vDictHeroSkillList)
            {
                Skills[vDictHeroSkill.SkillNumber] = new UIHeroSkill(vDictHeroSkill);
            }
        }

        /// <summary>
        /// Same loading as SetHeroData, except that experience and LevelUpExp are left untouched.
        /// </summary>
        public void SetMineralEnemyData(InstPlayerHero vInstPlayerHero)
        {
            levelId = vInstPlayerHero.Level;
            qualityId = DictHeroQualityBlo.GetDictHeroQualityById(vInstPlayerHero.HeroQualityId);
            starLevel = DictStarDataBlo.GetDictHeroStarById(vInstPlayerHero.StarId);
            haveHero = true;
            InstId = vInstPlayerHero.Id;

            //星级经验
            EvolveChipCost = DictStarDataBlo.GetDictHeroStarExpMaxById(StarLevel + 1);
            //进阶金币
            EvolveCost = DictStarDataBlo.GetDictHeroStarLevelUpCost(StarLevel);
            List<DictGoods> vDictEquipments = DictHeroDataBlo.GetDictHeroEquipmentsById(
                                                vInstPlayerHero.HeroId, vInstPlayerHero.HeroQualityId);
            int index = 0;
            foreach (DictGoods vDictEquipment in vDictEquipments)
            {
                Equipments[index] = new UIHeroEquipment(vDictEquipment, heroId, index);
                index++;
            }
            List<DictHeroSkill> vDictHeroSkillList = DictHeroDataBlo.GetDictHeroSkillsById(vInstPlayerHero.HeroId);
            foreach (DictHeroSkill vDictHeroSkill in vDictHeroSkillList)
            {
                Skills[vDictHeroSkill.SkillNumber] = new UIHeroSkill(vDictHeroSkill);
            }
        }
        /// <summary>
        /// 设置穿戴装备
        /// </summary>
        /// <param name="vInstHeroEquip"></param>
        public void SetEquip(InstHeroEquip vInstHeroEquip)
        {
            // Records for another hero are ignored. The first slot whose Location matches takes
            // the record, so every slot must be filled.
            if (vInstHeroEquip.HeroId == heroId)
            {
                foreach (UIHeroEquipment item in this.Equipments)
                {
                    if (item.Location == vInstHeroEquip.Location)
                    {
                        item.SetData(vInstHeroEquip);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 设置技能卡属性
        /// </summary>
        /// <param name="vInstHeroSkill"></param>
        public void SetSkill(InstHeroSkill vInstHeroSkill)
        {
            // The skill id is nullable and read with .Value, so a record without one throws.
            // Records for another hero are ignored.
            if (vInstHeroSkill.HeroId == heroId)
            {
                foreach (UIHeroSkill item in this.Skills)
                {
                    if (item.SkillId == vInstHeroSkill.SkillId.Value)
                    {
                        item.SetData(vInstHeroSkill);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 通过id得到对应英雄技能
        /// </summary>
        /// <param name="vHSId"></param>
        /// <returns></returns>
        public UIHeroSkill GetHeroSkillByHSId(int vHSId)
        {
            // Returns the first slot with that skill id, or null when none matches.
            foreach (UIHeroSkill item in Skills)
            {
                if (item.SkillId == vHSId)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 取得英雄的装备
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UIHeroEquipment GetHeroEquipByIndex(int index)
        {
            // The bound of 6 matches the length of Equipments.
            if (index >= 0 && index < 6)
            {
                return Equipments[index];
            }
            return null;
        }
        /// <summary>
        /// 技能升级
        /// </summary>
        public void SkillLevelUp(int index)
        {
            // Attributes are not recomputed here; ATTR_SkillUpgrae handles that.
            Skills[index].LevelUp();
            DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS, null);
        }

        /// <summary>
        /// 得到升级英雄需要的经验值
        /// </summary>
        /// <param name="vlevelId"></param>
        /// <returns></returns>
        public static int GetLevelUpExp(int vlevelId)
        {
            // Level-up costs are cached once for all heroes in a static list and not reloaded
            // afterwards. Level n reads entry n - 1; example: level 1 reads the first table row.
            if (levelUpExpList == null)
            {
                levelUpExpList = new List<int>();
                foreach (DictLevel exp in DictHeroLevelDataBlo.GetAllHeroLevel())
                {
                    levelUpExpList.Add(exp.Exp);
                }
            }
            // Level 0 or below costs 0. A level beyond the table returns int.MaxValue, which keeps
            // AddHeroExp's loop from levelling further.
            if (vlevelId <= 0)
            {
                return 0;
            }
            else if (vlevelId > levelUpExpList.Count)//配表的经验小于英雄等级最高级等级,防止数组越界
            {
                return int.MaxValue;
            }
            return levelUpExpList[vlevelId - 1];
        }
        #region 请求服务器数据修改属性
        /// <summary>
        /// 设置英雄等级和经验
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="exp"></param>
        public void SetHeroLevelAndExp(int lv, int exp)
        {
            // Applies a level and experience value coming from elsewhere. Only an increase
            // triggers ATTR_LevelUp with the difference; example: level 10 → 13 calls
            // ATTR_LevelUp(3). An equal or lower level only updates the two fields.
            int oldLevel = LevelId;
            LevelId = lv;
            Exp = exp;

            if (LevelId - oldLevel > 0)
            {
                LevelUpExp = GetLevelUpExp(LevelId);
                ATTR_LevelUp(LevelId - oldLevel);
                RefreshEqupmentsState();
                DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 0);
            }

        }
        #endregion
        /// <summary>
        /// 增加经验
        /// </summary>
        /// <param name="vExp"></param>
        public void AddHeroExp(int vExp)
        {
            // Non-positive amounts are ignored. Example: level 5, Exp 80, LevelUpExp 100, adding
            // 150 gives 230 → level 6 with Exp 130; if level 6 needs 120, it becomes level 7 with
            // Exp 10.
            if (vExp <= 0) return;
            Exp += vExp;
            int addLevel = 0;
            while (Exp >= LevelUpExp)
            {
                // At the cap, experience is clamped to the current requirement and the loop stops,
                // so the surplus is lost.
                if (LevelId >= MaxLevel)
                {
                    Exp = LevelUpExp;
                    break;
                }
                Exp -= LevelUpExp;
                LevelId++;
                addLevel++;
                LevelUpExp = GetLevelUpExp(LevelId);

            }
            // Stats are raised once for all levels gained together, with equipment states
            // refreshed since they may depend on level.
            if (addLevel > 0)
            {
                RefreshEqupmentsState();
                ATTR_LevelUp(addLevel);
                DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 0);
            }

        }

        #region 装备相关
        /// <summary>
        /// 英雄没有穿某装备时候穿上一件装备(本地虚拟 不存储数据)
        /// </summary>
        /// <param name="index"></param>
        public void EquipToHero_f(int index)
        {
            // Local-only change through FakeEquip; nothing is stored.
            Equipments[index].FakeEquip();
        }

        /// <summary>
        /// 英雄穿上一件装备(本地虚拟 不存储数据)
        /// </summary>
        /// <returns></returns>
        public void EquipToHero_fn(int index, InstHeroEquip vInstHeroEquip)
        {
            // Applies a returned equipment record to the slot locally;
            // OnlyTotalEquipToHeroCallBack uses this for each record it receives.
            Equipments[index].ReFakeEquip(vInstHeroEquip);
        }
        /// <summary>
        /// 英雄穿上一件装备
        /// </summary>
        /// <returns></returns>
        public void EquipToHero(int index, InstHeroEquip vInstHeroEquip)
        {
            // Unlike the local variants, this also posts TAG_CHANGE.
            Equipments[index].FirstEquip(vInstHeroEquip);
            DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 0);
        }
        #endregion
        /// <summary>
        /// 英雄品质进阶
        /// </summary>
        public void AdvanceHero()
        {
            // The quality id is raised first, because the equipment list and ATTR_Advance below
            // both read the new quality.
            qualityId += 1;

            //进阶前把装备的附魔经验折半换算成附魔材料返还，优先换算价值高的材料
            AddEquipCount.Clear();
            // Half of the summed enchant experience (integer division) is returned as enchant
            // materials, using the most valuable materials first. Example: 1000 total → 500;
            // materials worth 300, 100 and 30 give one of the first, two of the second and none of
            // the third. Any remainder is dropped. Every slot must be filled.
            int lingyuSum = 0;
            foreach (UIHeroEquipment t in Equipments)
            {
                lingyuSum += t.EnchantExp;
            }
            lingyuSum = lingyuSum / 2;
            List<int> l = new List<int>();
            foreach (UIEquipment item in StaticData.EquipmentDict)
            {
                if (item.Type == EquipmentType.ENCHANTING)
                {
                    l.Add(item.EquipId);
                }
            }
            // Reorders the material ids in descending ExpValue so the greedy loop below spends on
            // the costliest material first.
            for (int i = 0; i < l.Count; i++)
            {
                for (int j = i; j < l.Count; j++)
                {
                    if (UIEquipment.GetEquipById(l[i]).ExpValue < UIEquipment.GetEquipById(l[j]).ExpValue)
                    {
                        int temp = l[i];
                        l[i] = l[j];
                        l[j] = temp;
                    }
                }
            }
            // Each material gets an entry, even with a count of 0, so AddEquipCount lists every
            // enchant material.
            foreach (int i in l)
            {
                AddEquipCount[i] = 0;
                while (true)
                {
                    if (lingyuSum < UIEquipment.GetEquipById(i).ExpValue)
                    {
                        break;
                    }
                    else
                    {
                        AddEquipCount[i]++;
                        lingyuSum -= UIEquipment.GetEquipById(i).ExpValue;
                    }
                }
            }



            StaticData.AddEquipment(AddEquipCount);
            // Slots are replaced with fresh objects from the new quality's table, so the old
            // equipment's dressed and enchant state does not carry over.
            List<DictGoods> vDictEquipments = DictHeroDataBlo.GetDictHeroEquipmentsById(heroId
                                                , qualityId);
            int iu = 0;
            foreach (DictGoods vDictEquipment in vDictEquipments)
            {
                Equipments[iu] = new UIHeroEquipment(vDictEquipment, heroId, iu);
                Equipments[iu].RefreshState();
                iu++;
            }
            ATTR_Advance();
            DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS, null);
            DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 0);
        }

        /// <summary>
        /// 英雄升星
        /// </summary>
        public void EvolveHero()
        {
            // Chips and money are spent here without being re-checked; IsCanEvolve holds the
            // matching test. The cap of 5 matches IsCanEvolve.
            if (StarLevel >= 5)
            {
                return;
            }
            UIEquipment.GetEquipById(ChipId).AddCount(-EvolveChipCost);
            StaticData.PlayerInfo.AddMoney(-EvolveCost);
            // The star must be raised before the costs and growth are reloaded, and
            // RefreshAttrGrowUp must precede ATTR_Evolve, which compares the new growth with the
            // previous star's.
            StarLevel++;
            EvolveChipCost = DictStarDataBlo.GetDictHeroStarExpMaxById(StarLevel + 1);
            EvolveCost = DictStarDataBlo.GetDictHeroStarLevelUpCost(StarLevel);
            RefreshAttrGrowUp();
            ATTR_Evolve();

            DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS, null);
        }
        #endregion
        #region  静态方法

        /// <summary>
        /// 处理获得的新英雄，已拥有时返还碎片
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="vInstPlayerHero"></param>
        /// <param name="vInstHeroSkillList"></param>
        public static void TotalGetHero(int heroId, InstPlayerHero vInstPlayerHero, List<InstHeroSkill> vInstHeroSkillList)
        {
            // The hero id must already be registered, since the result is used without a null
            // check. A duplicate is refunded ReturnChipCount chips; a new hero is loaded, gets its
            // skill records and equipment states, and triggers the change message and the new-hero
            // UI.
            UIHero hero = GetHeroById(heroId);

            if (hero.HaveHero)
            {
                Dictionary<int, int> temp = new Dictionary<int, int>();
                temp[hero.ChipId] = hero.ReturnChipCount;
                StaticData.AddEquipment(temp);
            }
            else
            {
                hero.SetHeroData(vInstPlayerHero);
                foreach (InstHeroSkill vInstHeroSkill in vInstHeroSkillList)
                {
                    hero.SetSkill(vInstHeroSkill);
                }
                hero.RefreshEqupmentsState();
                DataMessageTool.AddMessage(DataMessage.HERO_ATTRIBUTE_CHANGE, hero.HeroId);

                if (StaticData.SceenUIManager != null)
                {
                    StaticData.SceenUIManager.GetNewHero(heroId);
                }
            }

            // The registry is re-sorted in both cases, since ownership or chip counts may have
            // changed.
            GetAllHeroData().Sort();
        }
        /// <summary>
        /// 签到时候获得新英雄
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="vInstPlayerHero"></param>
        /// <param name="vInstHeroSkillList"></param>
        public static void SignGetHero(int heroId, InstPlayerHero vInstPlayerHero, List<InstHeroSkill> vInstHeroSkillList)
        {
            // Same as TotalGetHero, plus a mission-status request.
            TotalGetHero(heroId, vInstPlayerHero, vInstHeroSkillList);
            DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS, null);
        }
        /// <summary>
        /// 邀请码领取英雄
        /// </summary>
        /// <param name="heroId"></param>
        /// <param name="vInstPlayerHero"></param>
        /// <param name="vInstHeroSkillList"></param>
        public static void UseActiveCodeGetHero(int heroId, InstPlayerHero vInstPlayerHero, List<InstHeroSkill> vInstHeroSkillList)
        {
            // Same as TotalGetHero, plus a mission-status request.
            TotalGetHero(heroId, vInstPlayerHero, vInstHeroSkillList);
            DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS, null);
        }
        /// <summary>
        /// 英雄召唤
        /// </summary>
        public void SummonHero(InstPlayerHero vInstPlayerHero, List<InstHeroSkill> vInstHeroSkillList)
        {
            // Does nothing for an owned hero. TotalGetHero runs first, then the summon chips are
            // removed by adding a negative count, and the money is spent.
            if (!haveHero)
            {
                TotalGetHero(HeroId, vInstPlayerHero, vInstHeroSkillList);

                Dictionary<int, int> temp = new Dictionary<int, int>();
                temp[ChipId] = -SummonChipCount;
                StaticData.AddEquipment(temp);
                StaticData.PlayerInfo.AddMoney(-SummonCost);
                GetAllHeroData().Sort();
                DataMessageTool.AddMessage(DataMessage.ASK_MISSION_STATUS, null);
            }
        }
        /// <summary>
        /// 刷新该英雄装备的状态
        /// </summary>
        public void RefreshEqupmentsState()
        {
            // Every slot must be filled, since each one is refreshed without a null check.
            for (int i = 0; i < Equipments.Length; i++)
            {
                Equipments[i].RefreshState();
            }
        }
        /// <summary>
        /// 由已穿戴装备加成的属性值
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public float GetAddPropByEquips(DictPropEnum attribute)
        {
            // Sums the property over filled, dressed slots, counting both the base equipment bonus
            // and the enchant bonus. Example: a dressed slot with 20 attack and 6 enchant attack
            // adds 26.
            float value = 0f;
            for (int i = 0; i < Equipments.Length; i++)
            {
                if (Equipments[i] == null)
                {
                    continue;
                }
                if (Equipments[i].State != EquipmentState.DRESSED)
                {
                    continue;
                }
                if (Equipments[i].TotalAttrAdds.ContainsKey((int)attribute))
                {
                    value += Equipments[i].TotalAttrAdds[(int)attribute];
                }
                if (Equipments[i].EnchantTotalAttrAdds.ContainsKey((int)attribute))
                {
                    value += Equipments[i].EnchantTotalAttrAdds[(int)attribute];
                }
            }
            return value;
        }
        /// <summary>
        /// 由英雄技能加成的属性值
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public float GetAddPropBySkills(DictPropEnum attribute)
        {
            // Only filled, active skill slots contribute their PropValue for the property.
            float value = 0f;
            for (int i = 0; i < Skills.Length; i++)
            {
                if (Skills[i] == null)
                {
                    continue;
                }
                if (Skills[i].IsActive == false)
                {
                    continue;
                }
                if (Skills[i].TotalAttrAdds.ContainsKey((int)attribute))
                {
                    value += Skills[i].TotalAttrAdds[(int)attribute].PropValue;
                }
            }
            return value;
        }

        #endregion
        #region 事件处理方法
        public static void OnHeroChangeHandler(object data)
        {
            // data must be a boxed int hero id that is registered; anything else throws. The
            // hero's attributes are rebuilt in full.
            int key = (int)data;
            GetHeroById(key).RefreshHeroAttribute();
        }
        /// <summary>
        /// 战斗结束时候给参战英雄加经验
        /// </summary>
        /// <param name="data"></param>
        public static void OnBattleOverHandler(object data)
        {
            DateTime beforDT = System.DateTime.Now;
            // Experience is granted only when IsFightOutCome is false.
            if (StaticData.IsFightOutCome == false)
            {
                //得到标志为怪物的英雄数量
                int num2 = 0;
                foreach (Battle.CharactorData cd in StaticData.BattleDataList)
                {

                    if (cd.IsEnemy)
                    {
                        num2++;
                    }

                }
                int exp = 0;
                // The map's experience is split evenly among non-enemy entries using integer
                // division. Example: 100 experience for 3 heroes gives 33 each; with no heroes,
                // nobody gets any.
                if (StaticData.BattleDataList.Count > num2)
                {
                    exp = StaticData.DictCopyMapItem.Exp / (StaticData.BattleDataList.Count - num2);
                }
                else
                {
                    exp = 0;
                }

                foreach (Battle.CharactorData vData in StaticData.BattleDataList)
                {
                    if (vData.IsEnemy)
                    {
                        continue;
                    }
                    // Every non-enemy entry must map to a registered hero.
                    UIHero hero = GetHeroById(vData.HeroId);
                    hero.AddHeroExp(exp);
                }
            }
            // Elapsed time of the handler is written to the Unity log.
            TimeSpan tsp = System.DateTime.Now - beforDT;
            Debug.Log("UIHero OnBattleOverHandler Cost Time:" + tsp.TotalMilliseconds);
        }
        /// <summary>
        /// 装备变化：data=0刷新装备状态,data=1重新排序
        /// </summary>
        /// <param name="data"></param>
        public static void OnEquipChangeHandler(object data)
        {
            // data must be a boxed int: 0 refreshes all slot states, 1 re-sorts the registry, and
            // any value posts TAG_CHANGE.
            int key = (int)data;
            if (key == 0)
            {
                RefreshAllHeroEquipmentState();
            }
            else if (key == 1)
            {
                GetAllHeroData().Sort();
            }
            DataMessageTool.AddMessage(DataMessage.TAG_CHANGE, 0);
        }

        /// <summary>
        /// 得到品质对应的头像边框
        /// </summary>
        /// <param name="vQualityId"></param>
        /// <returns></returns>
        public static string HeroFrameName(int vQualityId)
        {
            // Example: quality 3 yields "UI_hero_kuang_3". Zero and negative ids all share the
            // first frame.
            if (vQualityId <= 0)
            {
                return "UI_hero_kuang_1";
            }
            return "UI_hero_kuang_" + vQualityId;
        }

        #endregion

        #region 服务器请求

        /// <summary>
        /// eq is sent as the hero id. The slot locations come from the shared
        /// StaticData.DressEquipIndex, and the boolean is encoded as 1 or 0 for the request.
        /// </summary>
        public static void TotalEquipsToHero(int eq, bool isUpgrade, HttpHandler callback)
        {
            Com.Cyvenex.H1.Communication.CSEquipsToHero c = new Com.Cyvenex.H1.Communication.CSEquipsToHero();
            c.heroId = eq;
            foreach (int i in StaticData.DressEquipIndex)
            {
                c.equipLocation.Add(i);
            }
            if (isUpgrade)
            {
                c.isUpgrade = 1;
            }
            else
            {
                c.isUpgrade = 0;
            }
            NetManager.Instance.SendHttp(10040, c, callback, true);
        }
        /// <summary>
        /// 穿装备的服务器回调
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="isSuccess"></param>
        public static void OnlyTotalEquipToHeroCallBack(Packet packet, bool isSuccess)
        {
            // On success, each returned record is applied locally to its hero's slot, and the
            // pending slot list is cleared. The guide step at index 1 is marked shown only once.
            // On failure nothing changes, and DressEquipIndex keeps its entries.
            if (isSuccess)
            {
                Com.Cyvenex.H1.Communication.SCEquipsToHero c = (Com.Cyvenex.H1.Communication.SCEquipsToHero)packet.csb;
                List<InstHeroEquip> vcList = ProtoToModel.toInstHeroEquips(c.instHeroEquip);
                foreach (InstHeroEquip t in vcList)
                {
                    GetHeroById(t.HeroId).EquipToHero_fn(t.Location, t);
                }
                StaticData.DressEquipIndex.Clear();
                if (StaticData.PlayerInfo.Guide.guideCompleteTime[1] == false)
                {
                    StaticData.PlayerInfo.Guide.SetIsShowed(1);
                    GuideManager.Instance.UpdateLevelIdToServer();
                }
            }
        }
        #endregion
        #region 英雄排序规则

        /// <summary>
        /// 都有英雄时按等级从高到低；一个有一个没有时，没有的英雄碎片足够召唤则排前；都没有时按碎片比例从高到低
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int Comparetor(UIHero x, UIHero y)
        {
            // Owned heroes sort by level, highest first. An unowned hero moves ahead of an owned
            // one only when its chips cover the summon cost (ratio ≥ 1). Two unowned heroes sort
            // by chip ratio, highest first. Example: owned level 20 against unowned with 30/30
            // chips returns 1, placing the unowned hero first.
            if (x.HaveHero && y.HaveHero)
            {
                if (x.LevelId > y.LevelId)
                {
                    return -1;
                }
                if (x.LevelId < y.LevelId)
                {
                    return 1;
                }
                return 0;
            }
            if (x.HaveHero && !y.HaveHero)
            {
                // Float division does not throw when SummonChipCount is 0: positive chips give
                // Infinity, which counts as enough.
                float balb = (float)y.ChipCount / (float)y.SummonChipCount;
                if (balb >= 1f)
                {
                    return 1;
                }
                return -1;
            }
            if (!x.HaveHero && y.HaveHero)
            {
                float bala = (float)x.ChipCount / (float)x.SummonChipCount;
                if (bala >= 1f)
                {
                    return -1;
                }
                return 1;
            }
            if (!x.HaveHero && !y.HaveHero)
            {
                float bala = (float)x.ChipCount / (float)x.SummonChipCount;
                float balb = (float)y.ChipCount / (float)y.SummonChipCount;
                if (bala > balb)
                {
                    return -1;
                }
                if (bala < balb)
                {
                    return 1;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// 对同类的英雄进行排序
        /// </summary>
        /// <param name="thisHero"></param>
        public static void SortHero(List<UIHero> thisHero)
        {
            // List.Sort is not stable, so heroes with equal Order may come out in any relative
            // order.
            thisHero.Sort(PosCompare);
        }
        /// <summary>
        /// 按照英雄排序值比较
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int PosCompare(UIHero x, UIHero y)
        {
            // Ascending by Order, which the constructors take from DoorID. Example: Order 3
            // against Order 5 gives -2, so 3 comes first.
            return x.Order - y.Order;
        }
        #endregion

        #region 关系相关

        /// <summary>
        /// 返回某个英雄触发的所有关系
        /// </summary>
        /// <param name="heroid"></param>
        /// <param name="PartnerList"></param>
        /// <returns></returns>
        public static List<SimpleRelationData> GetRelationIsOn(int heroid, List<int> PartnerList)
        {

            // Returns every relation that includes the hero, each marked open only when all of its
            // required hero ids are in PartnerList. A relation with no required ids is open. A
            // hero without relations yields an empty list.
            List<SimpleRelationData> vSimpleRelationDataList = new List<SimpleRelationData>();

            if (RelationData.RelationHashDict.ContainsKey(heroid))
            {
                foreach (RelationData oneRelationData in RelationData.RelationHashDict[heroid])
                {
                    bool vIsOpen = true;
                    List<int> vIntList = oneRelationData.GetAllNeedHeroId();
                    foreach (int needherid in vIntList)
                    {
                        if (!PartnerList.Contains(needherid))
                        {
                            vIsOpen = false;
                            break;
                        }
                    }

                    SimpleRelationData vdata = new SimpleRelationData(oneRelationData, vIsOpen);
                    vSimpleRelationDataList.Add(vdata);
                }
            }

            return vSimpleRelationDataList;
        }
        #endregion

    }
}
