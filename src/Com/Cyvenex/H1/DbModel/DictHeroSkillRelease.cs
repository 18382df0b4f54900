/*
 * Holds one release step of skill HSId: timing, needed skill level, self and target links,
 * projectile, terrain and hit ids, buff hit chance, effect distance and range, and audio names. A
 * few aliases read these fields back, and the rest of the fields are plain stored values.
 */
namespace Com.Cyvenex.H1.DbModel
{
    public class DictHeroSkillRelease
    {
        public int HSRId;
        public int HSId;
        public double ReleaseTime;
        public int NeedSkillLevel;
        public int SelfSOId;
        public int TargetSOId;
        public bool IsBreak;
        public int ProjectileARId;
        public int TerrainARId;
        public int BeHitARId;
        public int SBALId;
        public double BuffHitPercent;
        public int BuffHitPercentCorrect;
        public double EffectDistance;
        public double EffectRange;
        public double BoomRadius;
        public string BeHitAudio;
        public string AttackAudio;
        public double HPDamageppr;
        public double InherentTime;
        public int Motion;
        /// <summary>
        /// Position wraps SBALId as int?, so it is never null.
        /// </summary>
        public int? Position { get { return SBALId; } }
        public double PreTime;
        /// <summary>
        /// Radius returns BoomRadius, not EffectRange.
        /// </summary>
        public double Radius { get { return BoomRadius; } }
        public int ReleaseType;
        public int SkillIdx;
        /// <summary>
        /// SoundName returns AttackAudio and SoundNamget returns BeHitAudio.
        /// </summary>
        public string SoundName { get { return AttackAudio; } }
        public string SoundNamget { get { return BeHitAudio; } }
        public int TargetMotion;
        /// <summary>
        /// Time returns ReleaseTime; PreTime and InherentTime are separate stored fields.
        /// </summary>
        public double Time { get { return ReleaseTime; } }
    }
}
