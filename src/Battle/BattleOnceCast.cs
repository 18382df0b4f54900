using System.Collections.Generic;

namespace Battle
{
    // The runtime form of one OnceCast: when it fires within its skill, whom it picks, what it
    // deals and which buffers and effects it brings.
    public class BattleOnceCast
    {
        public BattleSkill skill;
        public BattleCharactor caster;
        public float delay;
        public AttackType attackType;
        public float baseValue;
        public List<TransCell> transType;
        public float baseRate = 1f;
        public float levelFactor;
        public bool causeInterrupt;
        public float distance;
        public float range;
        public SkillSelector selector;
        public CampType camp;
        public BulletType selfCurve;
        public BulletType targetCurve;
        public string soundName;
        public string hitSoundName;
        public EffectData warnEffect;
        public EffectData behitEffect;
        public EffectData groundEffect;
        public int warnEffectIndex = -1;
        public int behitEffectIndex = -1;
        public int groundEffectIndex = -1;
        public BufferPositionType behitPosition;
        public List<BattleBuffer> buffers = new List<BattleBuffer>();

        public void Init(OnceCast data, BattleSkill battleSkill, BattleCharactor charactor, int skillLevel)
        {
            skill = battleSkill;
            caster = charactor;
            delay = data.Time;
            attackType = data.AttackType;
            baseValue = data.HPDamageppr;
            transType = data.TransData;
            baseRate = data.baseRate;
            levelFactor = data.levelFactor;
            causeInterrupt = data.causeInterrupt;
            distance = data.Distance;
            range = data.Radius;
            selector = data.Selector;
            selfCurve = (BulletType)data.CasterPassitiveMotion;
            targetCurve = (BulletType)data.TargetPassitiveMotion;
            soundName = data.StartSoundName;
            hitSoundName = data.OnHitSoundName;
            warnEffect = data.CastEffect;
            behitEffect = data.OnHitEffect;
            groundEffect = data.AreaEffect;
            behitPosition = data.BufferPositoin;
            foreach (BufferData bufferData in data.AttachBuffer)
            {
                BattleBuffer buffer = BufferFactory.CreateBuffer(bufferData.bufferClass);
                buffer.Init(charactor, bufferData, skillLevel);
                buffers.Add(buffer);
            }
        }

        public void CastOnce()
        {
            skill.Cast(this);
        }
    }

    // The table fields of a release that the runtime cast takes over: the buffer hit chance and
    // its level correction, and whether the hit breaks the target's cast.
    public partial class OnceCast
    {
        public float baseRate = 1f;
        public float levelFactor;
        public bool causeInterrupt;
    }

    // The skill that hits at each of its once-casts: it picks the targets by the cast's selector
    // and applies the cast to them.
    public class CommonSkill : BattleSkill
    {
        protected override void Cast0(BattleOnceCast onceCast)
        {
            SelectTarget(onceCast);
            Effect(onceCast, new List<BattleCharactor>(targets));
        }
    }
}
