/*
 * Holds one hero skill row: its owner HeroId, category SCId, timings, range, animation and audio
 * names, and a second group of plain fields. The read-only properties are aliases of the first
 * group; each returns its field on every read and stores nothing. The fields from AngleRadius on
 * are never derived from other fields, so they hold only what is assigned to them. Numeric fields
 * start at 0, strings at null, and bool? fields at null.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkill
    {
        public int HSId;
        public int SCId;
        public int HeroId;
        public string SkillName;
        public string SkillDesc;
        public int SkillSeq;
        public double AnimationTime;
        public double ReleaseTime;
        public double CDTime;
        public double BeforeCDTime;
        public double AfterCDTime;
        public double StartCDTime;
        public double SelectTargetRange;
        public string HeroAnimation;
        public int LessThanHeroLevel;
        public int DefaultFightExp;
        public int GrowUpFightExp;
        public int ReleaseWeight;
        public double PauseStartTime;
        public double PauseEndTime;
        public int HQId;
        public bool ReplaceNormalAttack;
        public bool CanBeSilence;
        public string ResourceName;
        public string SkillAudio;
        public string SkillImage;
        /// <summary>
        /// SkillId, id and jdr all return HSId.
        /// </summary>
        public int SkillId { get { return HSId; } }
        public int id { get { return HSId; } }
        /// <summary>
        /// SkillNumber, UnKnownType and ࡱ all return SkillSeq, so changing SkillSeq changes all
        /// three.
        /// </summary>
        public int SkillNumber { get { return SkillSeq; } }
        /// <summary>
        /// SkillType and ࠌ return SCId; BSTID and ࡑ return HeroId.
        /// </summary>
        public int SkillType { get { return SCId; } }
        public int BSTID { get { return HeroId; } }
        public string SkillIcon { get { return SkillImage; } }
        public string SkillIntro { get { return SkillDesc; } }
        /// <summary>
        /// AnimName and ActionAniName both return HeroAnimation.
        /// </summary>
        public string AnimName { get { return HeroAnimation; } }
        public string ActionAniName { get { return HeroAnimation; } }
        /// <summary>
        /// CastCool returns CDTime, and CastTime returns ReleaseTime, not CastingTime, which is a
        /// separate field.
        /// </summary>
        public double CastCool { get { return CDTime; } }
        public double CastTime { get { return ReleaseTime; } }
        /// <summary>
        /// HeroOpenLevel returns LessThanHeroLevel; Power and IncPower return DefaultFightExp and
        /// GrowUpFightExp.
        /// </summary>
        public int HeroOpenLevel { get { return LessThanHeroLevel; } }
        public int Power { get { return DefaultFightExp; } }
        public int IncPower { get { return GrowUpFightExp; } }
        public double AngleRadius;
        public int AttackHint;
        public double AttackNum;
        public double AttackParameter;
        public double AttackRateBase;
        public double AttackRatePerLevel;
        public string AuraName;
        public string AuraPosition;
        /// <summary>
        /// Nullable bools start as null, so code that reads them must handle null as well as true
        /// and false.
        /// </summary>
        public bool? BStop;
        public int CallTargetId;
        public string CastEffectName;
        public double CastingTime;
        public double ClassStar;
        public int DescriptionId;
        public double ExportInterval;
        public double ImpactRadius;
        public bool? InheritPro;
        public bool? IsCallSkill;
        public bool? IsComboSkill;
        public string LSTID;
        public double MaxLevel;
        public double NextHitInterval;
        public double ReloadSpeed;
        public int SkillEffectId;
        public int SkillLevelMax;
        public string SkillQuality;
        public double SpecialAttackBuff;
        public double SpecialAttackSP;
        public int UnKnownType { get { return SkillSeq; } }
        public int jdr { get { return HSId; } }
        public int ࠌ { get { return SCId; } }
        public int ࡑ { get { return HeroId; } }
        public int ࡱ { get { return SkillSeq; } }
    }
}
