/*
 * Gives UIHero alias properties, each returning one of its existing members or a value worked out
 * from them, so code that reads a hero by another name gets the same data. Most aliases only read.
 * A few have setters that write the base field, so a write through them shows under every alias of
 * that field. The computed ones add base and bonus stats, compare chips with costs, or read
 * StaticData for the player id and the new-hero set. Three plain bool fields sit among them.
 */
namespace UI
{
    public partial class UIHero
    {
        /// <summary>
        /// jza and every name from Id to heroDictId read heroId.
        /// </summary>
        public int jza { get { return heroId; } }
        /// <summary>
        /// These setters write the base fields directly. Setting ࢂ to 30, for example, makes level,
        /// Level, lv and HeroLevel all return 30.
        /// </summary>
        public bool ࡅ { get { return haveHero; } set { haveHero = value; } }
        public int ࡾ { get { return qualityId; } set { qualityId = value; } }
        public int ࢂ { get { return levelId; } set { levelId = value; } }
        public int jze { get { return starLevel; } set { starLevel = value; } }
        public int jzf { get { return exp; } set { exp = value; } }
        public int cnq { get { return LevelUpExp; } set { LevelUpExp = value; } }
        public int cns { get { return EvolveChipCost; } set { EvolveChipCost = value; } }
        public int cnt { get { return EvolveCost; } set { EvolveCost = value; } }
        /// <summary>
        /// Writes InstId, which serverID in the expedition names also reads.
        /// </summary>
        public long cnu { get { return InstId; } set { InstId = value; } }
        public string jzb { get { return Name; } }
        public UIHeroSkill[] coe { get { return Skills; } }
        public UIHeroEquipment[] cof { get { return Equipments; } }

        public int Id { get { return heroId; } }
        public int ID { get { return heroId; } }
        public int _Id { get { return heroId; } }
        public int TheId { get { return heroId; } }
        public int heroID { get { return heroId; } }
        public int hid { get { return heroId; } }
        public int id { get { return heroId; } }
        public int sHeroId { get { return heroId; } }
        public int tableId { get { return heroId; } }
        public int heroDictId { get { return heroId; } }

        /// <summary>
        /// The display names, including cb_monarch_id, read Name. code and bundleName read
        /// ModelName, and desc and currHeroDec read summary.
        /// </summary>
        public string name { get { return Name; } }
        public string heroName { get { return Name; } }
        public string roleName { get { return Name; } }
        public string nameString { get { return Name; } }
        public string m_name { get { return Name; } }
        public string DisplayName { get { return Name; } }
        public string cb_monarch_id { get { return Name; } }
        public string code { get { return ModelName; } }
        public string desc { get { return summary; } }
        public string currHeroDec { get { return summary; } }

        /// <summary>
        /// These icon names, and type, read Avatar. mRaceType and itemFrameId read CircleFrame, and
        /// cb_Art reads Picture.
        /// </summary>
        public string HeroIcon { get { return Avatar; } }
        public string m_icon { get { return Avatar; } }
        public string smallIconId { get { return Avatar; } }
        public string currIconID { get { return Avatar; } }
        public string Portrait_icon { get { return Avatar; } }
        public string type { get { return Avatar; } }
        public string mRaceType { get { return CircleFrame; } }
        public string itemFrameId { get { return CircleFrame; } }
        public string cb_Art { get { return Picture; } }
        public string bundleName { get { return ModelName; } }

        /// <summary>
        /// Every name from quality to advanceLevel reads qualityId; only advanceLevelMax reads
        /// maxQuality.
        /// </summary>
        public int quality { get { return qualityId; } }
        public int Quality { get { return qualityId; } }
        public int roleQuality { get { return qualityId; } }
        public int cb_quality { get { return qualityId; } }
        public int TypeId { get { return qualityId; } }
        public int advanceLevel { get { return qualityId; } }
        public int advanceLevelMax { get { return maxQuality; } }
        /// <summary>
        /// grade through n_EffectStarsNum all read starLevel, as do star, bloodNum and state.
        /// </summary>
        public int grade { get { return starLevel; } }
        public int Star { get { return starLevel; } }
        public int mStar { get { return starLevel; } }
        public int mCurrentStar { get { return starLevel; } }
        public int cb_star { get { return starLevel; } }
        public int n_EffectStarsNum { get { return starLevel; } }
        public int level { get { return levelId; } }
        public int Level { get { return levelId; } }
        public int lv { get { return levelId; } }
        public int HeroLevel { get { return levelId; } }
        /// <summary>
        /// maxLevel and levelLimit read MaxLevel, while maxExp and nextLevelExp read LevelUpExp.
        /// </summary>
        public int maxLevel { get { return MaxLevel; } }
        public int levelLimit { get { return MaxLevel; } }
        public int maxExp { get { return LevelUpExp; } }
        public int nextLevelExp { get { return LevelUpExp; } }
        public AttributeType attrType { get { return attributeType; } }
        public AttributeType cb_name { get { return attributeType; } }
        public PositionType _Type { get { return position; } }
        public PositionType Job { get { return position; } }
        public PositionType m_Postion { get { return position; } }
        /// <summary>
        /// The position enum's underlying number: a position whose value is 2 gives 2. index gives
        /// the same number.
        /// </summary>
        public int positionIndex { get { return (int)position; } }

        /// <summary>
        /// All of these read haveHero, so each one turns true together when the hero is owned.
        /// </summary>
        public bool isGetTo { get { return haveHero; } }
        public bool isExist { get { return haveHero; } }
        public bool isOpen { get { return haveHero; } }
        public bool isSoulMaster { get { return haveHero; } }
        public bool ExsitInHeroList { get { return haveHero; } }
        public bool SheIsMan { get { return IsMale; } }

        /// <summary>
        /// Both read ChipCount, the chip stock that enoughEvolveMaterial compares with
        /// EvolveChipCost.
        /// </summary>
        public int currentLevelExp { get { return ChipCount; } }
        public int skillSutraNum { get { return ChipCount; } }
        public int levelAdvanceDot { get { return EvolveChipCost; } }
        public int heroNeedStoneCount { get { return EvolveChipCost; } }
        public int HighStarsNeedStoneCount { get { return EvolveChipCost; } }
        /// <summary>
        /// skillSutraNeedNum and WakeStoneCost read SummonChipCount, and WakeStoneIncome reads
        /// ReturnChipCount.
        /// </summary>
        public int skillSutraNeedNum { get { return SummonChipCount; } }
        public int WakeStoneCost { get { return SummonChipCount; } }
        public int WakeStoneIncome { get { return ReturnChipCount; } }
        public int evolveCost { get { return EvolveCost; } }

        /// <summary>
        /// Every score name here, and ࢴ, return FightScore.
        /// </summary>
        public int fightScore { get { return FightScore; } }
        public int fightingValue { get { return FightScore; } }
        public int m_power { get { return FightScore; } }
        public int m_config { get { return FightScore; } }
        public int equScore { get { return FightScore; } }
        public float equHP { get { return Hp; } }
        public float EquExtraHP { get { return HpAdd; } }

        public UIHeroEquipment[] heroEquipmentList { get { return Equipments; } }
        public UIHeroEquipment[] heroEquipments { get { return Equipments; } }
        /// <summary>
        /// Returns the AddEquipCount dictionary itself, so changes made through it reach the hero.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, int> equips { get { return AddEquipCount; } }
        public UIHeroSkill[] mArrayHeroSkillInfo { get { return Skills; } }
        public UIHeroSkill[] skillList { get { return Skills; } }
        public UIHeroSkill[] heroSkillList { get { return Skills; } }
        public UIHeroSkill[] heroSkills { get { return Skills; } }
        public bool IsOpen { get { return haveHero; } }
        public int tier { get { return levelId; } }
        public UIHeroSkill[] AllEquipVO { get { return Skills; } }

        /// <summary>
        /// Base plus bonus, cut toward zero by the int cast: 120.7 plus 30.6 is 151.3, which gives
        /// 151. Defense and Speed do the same with PhysicmiraViose and Agility.
        /// </summary>
        public int Attack { get { return (int)(PhysicalAttack + PhysicalAttackAdd); } }
        public int Defense { get { return (int)(PhysicmiraViose + PhysicmiraVioseAdd); } }
        public int Speed { get { return (int)(Agility + AgilityAdd); } }
        /// <summary>
        /// Power reads the base Strength, while Str, Int and Agi read the growth values.
        /// </summary>
        public float Power { get { return Strength; } }
        public float Str { get { return StrengthGrowth; } }
        public float Int { get { return IntelligenceGrowth; } }
        public float Agi { get { return AgilityGrowth; } }
        /// <summary>
        /// The id in StaticData.PlayerInfo, the same for every hero. It needs PlayerInfo to be set
        /// before it is read.
        /// </summary>
        public long PlayerId { get { return StaticData.PlayerInfo.PlayerId; } }
        public float addPowerValue { get { return StrengthAdd; } }
        public float addAgilityValue { get { return AgilityAdd; } }
        public float Intellect { get { return Intelligence; } }
        public float addIntellectValue { get { return IntelligenceAdd; } }
        /// <summary>
        /// From here each stat comes as a pair: one name reads the base field and the other reads
        /// its Add field, without summing them.
        /// </summary>
        public float outAttack { get { return PhysicalAttack; } }
        public float addOutAttackVal { get { return PhysicalAttackAdd; } }
        public float magicAttack { get { return MagicAttack; } }
        public float addMagicAttackVal { get { return MagicAttackAdd; } }
        public float defense { get { return PhysicmiraViose; } }
        public float addDefense { get { return PhysicmiraVioseAdd; } }
        /// <summary>
        /// speed and addSpeedValue read Hp and HpAdd, the same values as equHP and EquExtraHP.
        /// </summary>
        public float speed { get { return Hp; } }
        public float addSpeedValue { get { return HpAdd; } }
        public float dodge { get { return Dodge; } }
        public float addDodge { get { return DodgeAdd; } }
        public float addHit { get { return HitAdd; } }
        public float critPercent { get { return PhysicalCrit; } }
        public float addCriticalPercent { get { return PhysicalCritAdd; } }
        public float criticalHarmPercent { get { return MagicCrit; } }
        public float addCriticalHarmPercent { get { return MagicCritAdd; } }
        public float criticalAbsorbPercent { get { return MagicDefense; } }
        public float addCriticalAbsorbPercent { get { return MagicDefenseAdd; } }
        public float parryPercent { get { return HpRestore; } }
        public float addParryPercent { get { return HpRestoreAdd; } }
        public float parryHarmPercent { get { return EnergyRestore; } }
        public float addParryHarmPercent { get { return EnergyRestoreAdd; } }
        public float parryAbsorbPercent { get { return PhysicmiraVioseIgnore; } }
        public float addParryAbsorbPercent { get { return PhysicmiraVioseIgnoreAdd; } }
        public float shieldPercent { get { return MagicDefenseIgnore; } }
        public float addshieldPercent { get { return MagicDefenseIgnoreAdd; } }
        public float shieldAbsorbPercent { get { return Vampire; } }
        public float addshieldAbsorbPercent { get { return VampireAdd; } }
        public float slayHatredPercent { get { return TreatUp; } }
        public float addslayHatredPercent { get { return TreatUpAdd; } }
        public float ignoreParryPercent { get { return MaxEnergyLess; } }
        public float addfeintParryPercent { get { return MaxEnergyLessAdd; } }
        public UIHeroEquipment[] HeroEquipType { get { return Equipments; } }
        public UIHeroSkill[] uiHeroSkillList { get { return Skills; } }
        /// <summary>
        /// Returns the AttrChanges dictionary itself.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, float> equipAttributeChangeProps { get { return AttrChanges; } }
        public bool canSummon { get { return IsCanSummon; } }
        public bool canAdvance { get { return IsCanAdvance; } }
        public bool enoughAdvanceMaterial { get { return IsComplete; } }
        /// <summary>
        /// True when the chips cover the cost: 40 chips against a cost of 40 gives true, and 39
        /// gives false.
        /// </summary>
        public bool enoughEvolveMaterial { get { return ChipCount >= EvolveChipCost; } }
        public bool IsFirstGet { get { return haveHero; } }
        /// <summary>
        /// True at or above MaxStarLevel, so a star level past the cap still reads as maxed.
        /// </summary>
        public bool isMaxAdvance { get { return starLevel >= MaxStarLevel; } }
        public int starLevelMax { get { return MaxStarLevel; } }
        /// <summary>
        /// An owned hero needs its evolve chip cost, and one not yet owned needs its summon chip
        /// cost. With haveHero false, EvolveChipCost 80 and SummonChipCount 30, it returns 30.
        /// </summary>
        public int advanceMaterial { get { return haveHero ? EvolveChipCost : SummonChipCount; } }
        public int equipId { get { return ChipId; } }
        public int cb_MaxSkillLevel { get { return levelId; } }
        public int bloodNum { get { return starLevel; } }
        /// <summary>
        /// The attribute enum's underlying number. country, mRace and CampCode return the same
        /// number.
        /// </summary>
        public int HeroForm { get { return (int)attributeType; } }
        public int Key { get { return heroId; } }
        public float prop_hp { get { return Hp; } }
        public float prop_addHp { get { return HpAdd; } }
        public long ࡗ { get { return UID; } }
        public bool ࠕ { get { return hasSwitchHero; } }
        public int jzd { get { return order; } }
        public int ࢴ { get { return FightScore; } }
        /// <summary>
        /// A plain field that ࠕ reads back.
        /// </summary>
        public bool hasSwitchHero;
        public bool IsHaveMercenary { get { return haveHero; } }
        /// <summary>
        /// Plain fields with no alias here; they start false.
        /// </summary>
        public bool isDiscountHero;
        public bool HeroHasAdd { get { return haveHero; } }
        public bool idle { get { return haveHero; } }
        public bool isMessanger;

        public int mID { get { return heroId; } }
        public int nID { get { return heroId; } }
        public long objId { get { return UID; } }
        /// <summary>
        /// The hero id as text: 1050 gives "1050".
        /// </summary>
        public string TableID { get { return heroId.ToString(); } }
        public string HeroName { get { return Name; } }
        public int star { get { return starLevel; } }
        public int heroLvl { get { return levelId; } }
        public int BaseLevel { get { return levelId; } }
        public int country { get { return (int)attributeType; } }
        public int mRace { get { return (int)attributeType; } }
        public int CampCode { get { return (int)attributeType; } }
        /// <summary>
        /// m_Pri_Order and mSortId read order, as jzd does, while m_SortID and pos return the
        /// position enum.
        /// </summary>
        public int m_Pri_Order { get { return order; } }
        public int mSortId { get { return order; } }
        public PositionType m_SortID { get { return position; } }
        public PositionType pos { get { return position; } }
        public int index { get { return (int)position; } }
        public bool mIsTeamLeader { get { return IsUseLeadingRole; } }
        /// <summary>
        /// Checks StaticData.newHeroIds on each read, so the answer follows that collection as it
        /// changes.
        /// </summary>
        public bool IsNewHero { get { return StaticData.newHeroIds.Contains(heroId); } }
        public bool isMaster { get { return haveHero; } }
        public bool IsActive { get { return haveHero; } }
        public string heroIconType { get { return Avatar; } }
        /// <summary>
        /// Reads Hp, the same value as equHP and prop_hp.
        /// </summary>
        public float MAXHP { get { return Hp; } }
    }
}
