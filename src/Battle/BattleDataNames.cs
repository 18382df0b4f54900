/*
 * Gives the data classes a second set of names: mostly getter-only properties that return one of
 * the class's own fields when read, plus a few plain fields that the battle itself fills in.
 * Several names share one backing field, so enemys and barrageCharactorDatas are the same list.
 * The few setters write straight through, so a change made under one name is visible under every
 * other name for that field.
 */
using System.Collections.Generic;

namespace Battle
{
    // The names the runtime classes (BattleSkill, the property buffers) read on the data classes.
    public partial class SkillData
    {
        /// <summary>
        /// Plain fields stored on SkillData itself, not views of another field like the properties
        /// below.
        /// </summary>
        public string skillName;
        public float frontTime;
        public float afterTime;
        public float divideTime;
        public float firstCooldown;
        public float paramValue;
        public int comboCount;
        public bool isSpecial;
        public bool configFlag;
        public string soundName;
        public string wordTextureName;

        public int skillId { get { return SkillId; } }
        public string actionName { get { return AnimName; } }
        public float castTime { get { return CastTime; } }
        public float castRange { get { return Range; } }
        public float cooldown { get { return CastCool; } }
        public ExtraTrigger extraTrigger { get { return ExtrTriger; } }
        /// <summary>
        /// Returns the OnceCast list object itself, so adding to or removing from it changes the
        /// skill data.
        /// </summary>
        public List<OnceCast> onceCasts { get { return OnceCast; } }
    }

    public partial class SkillSelector
    {
        public TargetType targetType { get { return TargetType; } }
        public SelectTargetStrategy strategy { get { return Strategy; } }
    }

    public partial class Influence
    {
        public BufferInfluenceType typeInfus { get { return infType; } }
        public BufferInfluenceType influenceType { get { return infType; } }
        /// <summary>
        /// id reads skill_level, not a separate identifier.
        /// </summary>
        public int id { get { return skill_level; } }
        public float value { get { return inf_value; } }
        public float attIndex { get { return multiplier; } }
        public List<TransCell> attliIdex { get { return vs_Trans; } }
        /// <summary>
        /// isRate reads the bool field InfluenceType, which is distinct from infType behind
        /// influenceType.
        /// </summary>
        public bool isRate { get { return InfluenceType; } }
    }

    public partial class InfluenceValues
    {
        /// <summary>
        /// Both setters write through: assigning deltaValue overwrites oldValue, and assigning val
        /// overwrites gainValue.
        /// </summary>
        public float deltaValue { get { return oldValue; } set { oldValue = value; } }
        public float val { get { return gainValue; } set { gainValue = value; } }
    }

    public partial class BattleBuffer
    {
        public BattleCharactor target { get { return hostCharactor; } }
        public BattleCharactor caster { get { return casterCharactor; } }
        public int level { get { return skillLevel; } }
        public List<Influence> infList { get { return influences; } set { influences = value; } }
        /// <summary>
        /// Protected, so only BattleBuffer and its subclasses see it; setting it replaces the whole
        /// map, not single entries.
        /// </summary>
        protected Dictionary<int, InfluenceValues> id2InfMap { get { return vs_FinalValues_Map; } set { vs_FinalValues_Map = value; } }
        protected EventDelayManger eventDelayer { get { return Edm; } }
        protected BattleManager charMgr { get { return Bom; } }
    }
}

namespace Battle
{
    // The names the battle states read on the level setup (StaticData.levelDatas, CopyData and
    // battleInfo are all the one LevelData), and the values only the battle sets.
    public partial class LevelData
    {
        public int starNum;
        public bool isBarrage;
        /// <summary>
        /// Both jump scales start at 1 and keep that value until something assigns another.
        /// </summary>
        public float levelJumpScale = 1f;
        public float nextLevelJumpScale = 1f;
        public int inCopyId;

        public List<List<CharactorData>> enemys { get { return enemies; } }
        public List<List<CharactorData>> barrageCharactorDatas { get { return enemies; } }
        public List<float> dataTable { get { return enemiesTimerOffset; } }
        public int maxSubLevel { get { return stageCount; } }
        /// <summary>
        /// maxSubLevel and levelCount are one count, stageCount.
        /// </summary>
        public int levelCount { get { return stageCount; } }
        public CopyType copyType { get { return targetCopyType; } }
        public CopyType _copyType { get { return targetCopyType; } }
        public List<List<Com.Cyvenex.H1.DbModel.DictCopyLevelStory>> dialogData { get { return storys; } }
        public List<List<Com.Cyvenex.H1.DbModel.DictCopyLevelStory>> levelStories { get { return storys; } }
        public List<string> battleBackgroundTexture { get { return stageBackgroundName; } }
        public List<string> sceneList { get { return stageBackgroundName; } }
        public bool isReplayMode { get { return isReplay; } }
        /// <summary>
        /// isReplayMode and isCached both read isReplay, so they can never differ.
        /// </summary>
        public bool isCached { get { return isReplay; } }
        public bool isWin { get { return IsBattleResult; } }
        /// <summary>
        /// Of the three names over targetCopyType, only BattleType can assign it.
        /// </summary>
        public CopyType BattleType { get { return targetCopyType; } set { targetCopyType = value; } }
        /// <summary>
        /// CopyId and the public field inCopyId are one value, so setting either changes what the
        /// other reads.
        /// </summary>
        public int CopyId { get { return inCopyId; } set { inCopyId = value; } }
        public SimplePlayerInfoData leftSimplePlayerInfoData { get { return leftPlayerInfo; } set { leftPlayerInfo = value; } }
        public SimplePlayerInfoData rightSimplePlayerInfoData { get { return rightPlayerInfo; } set { rightPlayerInfo = value; } }
    }
}
