/*
 * Models one battle unit. ReadConfigure copies a CharactorData into HP, anger, Property stats and
 * one CommonSkill with a matching SkillCast per skill entry, and Ready restarts the skills each
 * round. OrderedUpdate ticks the skills, then starts the first skill whose condition holds, or
 * steps the unit toward the closest offset the skills report. DoHpChange is the one path for
 * damage and healing: it runs the pre and post damage handlers around defence, crit and reduction,
 * and calls Die, which notifies the BattleManager. Control effects are counters raised and lowered
 * in pairs, so overlapping effects lift only when each one is cleared.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public delegate void DamageHandler(AttackPackage package);

    // One unit on the battlefield: its stats, HP and anger, its skills and buffers, and the small
    // loop that picks the next skill or walks towards the nearest enemy.
    public class BattleCharactor : MonoBehaviour
    {
        /// <summary>
        /// Base move speed in local units per second of deltaTime. ReadConfigure always resets
        /// moveSpeedProperty to this value.
        /// </summary>
        public const float MOVE_SPEED = 200f;
        /// <summary>
        /// Defence curve constant: damage is multiplied by 100 / (100 + defence), so 100 defence
        /// halves a hit and 300 defence leaves a quarter.
        /// </summary>
        public const float DEFENCE_FACTOR = 100f;

        public BattleManager battleCtrl;
        public CharactorData _data;
        public EmployInfo mEmployInfo = new EmployInfo();
        public int charId;
        public string charactorName;
        public int level;
        public AttributeType attributeType;
        public CampType camp;
        public bool isReversed;

        public float radius = 40f;
        /// <summary>
        /// Horizontal offset of the body centre; centerPoint mirrors it according to facing.
        /// </summary>
        public float centerOffset;
        public int sortPosType;
        public bool faceRight = true;

        public bool isDead;
        public bool isFake;
        public bool isClonePlayNoAttack;
        public bool isHidden;
        public bool isOut;
        public float currentHp;
        public float maxHp;
        public float mHpData;
        public float currentAnger;
        /// <summary>
        /// Anger cap. ReadConfigure replaces it with the data's powerMax when that value is
        /// positive.
        /// </summary>
        public float ultimateAnger = 1000f;
        public float initAnger;
        public float mAngerData;

        public CharactorState charactorState = CharactorState.WAITING;
        public bool mIsReady = true;
        public bool hasTransformActive;
        public int transformTurnCount;
        public bool hasPlayedOpeningMotion;
        public bool hasSpecialSkill;
        public bool ignoreSkill;
        public AnimPlayer animPlayer = new AnimPlayer();
        public CharactorRender _render = new CharactorRender();

        public List<BattleSkill> skills = new List<BattleSkill>();
        public List<SkillCast> skillCasts = new List<SkillCast>();
        public SkillCast attackCast;
        public SkillInfo _skillInfo = new SkillInfo();
        public List<BattleBuffer> buffers = new List<BattleBuffer>();
        public DamageHandler onPreDamageHandler;
        public DamageHandler onPostDamageHandler;

        /// <summary>
        /// These are counters, not flags. Each ChangeTo call adds and each Clear call subtracts, so
        /// two stuns need two ClearStun calls. immuneMagic, immunePhysics, ownMove and isInvincible
        /// count as active when above zero.
        /// </summary>
        public bool isControlImmune;
        public int immuneMagic;
        public int immunePhysics;
        public int ownMove;
        public int isInvincible;
        public int lostCount;
        public int silenceCount;
        public int stunCount;
        public int missingCount;

        public float strengthInitValue;
        public float agilityInitValue;
        public float intlligenceInitValue;
        public Property armorProperty = new Property();
        public Property ansMagicDefence = new Property();
        public Property physicsPower = new Property();
        public Property magicPower = new Property();
        public Property physicsCirt = new Property();
        public Property magicCrit = new Property();
        public Property moveSpeedProperty = new Property();
        public Property rateBloodSuck = new Property();
        public Property currentMoveSpeed = new Property();
        public Property currentAtkPercent = new Property();
        public Property currentResist_p = new Property();
        public Property currentDefPercent = new Property();
        public Property currentCriPercent = new Property();
        public Property currentAtkSpeedPercent = new Property();
        public Property currentDispelAtk = new Property();
        public float hit = 1f;
        public float dodge;
        public float damageBonus;
        public float magicDamageReducePrecent;
        public float physicsDamageReducePrecent;
        public float ignorePhysicsDefencePrecent;
        public float ignoreMagicDefencePrecent;
        public bool ansAttckBacked;
        public int currentAtk;
        public int currentSkey;
        public float currentCritDamagePercent;
        public float currentDispelDef;
        public float currentAccurancy;
        public float currentPhysicalReduction;
        public float currentArtifact;
        public float damageThreshold;

        /// <summary>
        /// The skill OrderedUpdate started. While it reports isCasting, no new skill is chosen.
        /// Interrupt, Ready, ClearObj and CheckWhatToDo drop it.
        /// </summary>
        private BattleSkill castingSkill;
        /// <summary>
        /// Seconds spent in MOVE_TO_NEXT. After one second the unit returns to waiting and mIsReady
        /// is set.
        /// </summary>
        private float moveToNextTime;

        public int _heroId { get { return charId; } }
        public int mHeroID { get { return charId; } }
        public int HeroId { get { return charId; } }
        public int mCharactorID { get { return charId; } }
        public CampType _campType { get { return camp; } }
        public CampType CharSide { get { return camp; } }
        public CampType charTag { get { return camp; } }
        public CampType enemyCamp { get { return CampTool.Reverse(camp); } }
        public bool mDead { get { return isDead; } }
        public float hp { get { return currentHp; } }
        public float mHp { get { return currentHp; } }
        public float NowHP { get { return currentHp; } }
        public float logicHp { get { return currentHp; } }
        public float mMaxHp { get { return maxHp; } }
        public float MaxHP { get { return maxHp; } }
        public float anger { get { return currentAnger; } }
        public float mAnger { get { return currentAnger; } }
        public float NowSP { get { return currentAnger; } }
        public float maxAnger { get { return ultimateAnger; } }
        public float mMaxAnger { get { return ultimateAnger; } }
        public float MaxSP { get { return ultimateAnger; } }
        public CharactorState mState { get { return charactorState; } set { charactorState = value; } }
        public AnimPlayer animCtrl { get { return animPlayer; } }
        public CharactorRender mMaterial { get { return _render; } }
        public float hitRate { get { return hit; } }
        public float dodgeRate { get { return dodge; } }
        public bool isMagicImmune { get { return immuneMagic > 0; } }
        public bool isPhysicsImmune { get { return immunePhysics > 0; } }
        public float intelligence { get { return intlligenceInitValue; } }

        /// <summary>
        /// This is the local position itself, with no offset applied; centerPoint is the offset
        /// version.
        /// </summary>
        public Vector3 centerPos
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }

        public Vector3 position { get { return transform.localPosition; } }

        public Vector3 centerPoint
        {
            // Example: localPosition x 100 and centerOffset 20 give 120 when facing right and 80
            // when facing left.
            get { return transform.localPosition + new Vector3(faceRight ? centerOffset : -centerOffset, 0f, 0f); }
        }

        /// <summary>
        /// The PLAYER camp faces right and every other camp faces left; the scale flip is applied
        /// at once.
        /// </summary>
        public void InitCamp(CampType campType, BattleManager manager)
        {
            camp = campType;
            battleCtrl = manager;
            faceRight = campType == CampType.PLAYER;
            CorrectDirection(faceRight);
        }

        // Takes the unit's stat block and skills from its data; HP and anger start from the
        // data's current values.
        public void ReadConfigure(CharactorData data)
        {
            _data = data;
            charId = data.mId;
            charactorName = data.name;
            level = data.level;
            attributeType = data.attributeType;
            maxHp = (float)data.HP;
            // A data hp of 0 or less means full health; for example, HP 5000 with hp 0 starts at
            // 5000.
            currentHp = data.hp > 0 ? (float)data.hp : maxHp;
            ultimateAnger = data.powerMax > 0 ? data.powerMax : 1000f;
            initAnger = data.power;
            currentAnger = initAnger;
            strengthInitValue = data.strength;
            agilityInitValue = data.agility;
            intlligenceInitValue = data.intelligence;
            physicsPower.Reset(data.ATKPhy);
            magicPower.Reset(data.ATKMag);
            armorProperty.Reset(data.DEFPhy);
            ansMagicDefence.Reset(data.DEFMag);
            physicsCirt.Reset(data.CriticalPhy);
            magicCrit.Reset(data.CriticalMag);
            moveSpeedProperty.Reset(MOVE_SPEED);
            rateBloodSuck.Reset(data.bloodSuck);
            hit = data.hitRate;
            dodge = data.dodgeRate;
            ignorePhysicsDefencePrecent = data.ignorePhysicsDefence;
            ignoreMagicDefencePrecent = data.ignoreMagicDefence;
            // A unit whose data has no employ info gets a blank record, so mEmployInfo is never
            // null afterwards.
            mEmployInfo = data.employInfo ?? new EmployInfo();
            isDead = false;

            // Skills and casts are rebuilt together, so index i in skills always matches index i
            // in skillCasts.
            skills.Clear();
            skillCasts.Clear();
            foreach (CharactorData.SkillEntry entry in data.skills)
            {
                BattleSkill skill = new CommonSkill();
                skill.skillType = entry.type;
                skill.Init(this, entry.data, entry.level);
                skills.Add(skill);
                skillCasts.Add(new SkillCast { attackRange = skill.castRange });
                // Type 0 is the skill that pauses the battle in OrderedUpdate. Its total time
                // becomes maxDamageFrame; with several type-0 entries, the last one wins.
                if (entry.type == 0)
                    _skillInfo.maxDamageFrame = skill.totalTime;
            }
            // attackCast is the second cast when there are two or more, otherwise the only cast,
            // otherwise a new empty SkillCast, so it is never null.
            attackCast = skillCasts.Count > 1 ? skillCasts[1] : (skillCasts.Count > 0 ? skillCasts[0] : new SkillCast());
        }

        public void LoadResource()
        {
            foreach (BattleSkill skill in skills)
                skill.LoadResource();
        }

        public bool LoadComplete()
        {
            // Reports complete only when every skill does; a unit with no skills is complete at
            // once.
            foreach (BattleSkill skill in skills)
            {
                if (!skill.LoadComplete())
                    return false;
            }
            return true;
        }

        public void UnloadResource()
        {
            foreach (BattleSkill skill in skills)
                skill.UnloadResource();
        }

        public void ClearObj()
        {
            foreach (BattleSkill skill in skills)
                skill.ClearObj();
            // The loop walks a copy, so the buffers list can change during unloading without
            // breaking it; the list is then emptied regardless.
            foreach (BattleBuffer buffer in buffers.ToArray())
                buffer.UnLoadBuffer();
            buffers.Clear();
            castingSkill = null;
        }

        // Starts the skills' cooldowns at the beginning of a round.
        public void Ready()
        {
            // Also clears any leftover cast, so each round starts with no skill in progress.
            charactorState = CharactorState.WAITING;
            castingSkill = null;
            foreach (BattleSkill skill in skills)
                skill.Load();
            animPlayer.Play(AnimationNames.IDE, true);
        }

        public void OrderedUpdate(float deltaTime)
        {
            if (isDead)
                return;
            // While moving to the next position, skills neither tick nor fire.
            if (charactorState == CharactorState.MOVE_TO_NEXT)
            {
                MoveToNext(deltaTime);
                return;
            }
            // Each skill takes its attack speed from the SkillCast at the same index, written only
            // when it changed. The loop stops at the shorter of the two lists.
            for (int i = 0; i < skills.Count && i < skillCasts.Count; i++)
            {
                float speed = skillCasts[i].attackSpeedRate;
                if (skills[i].Speed != speed)
                    skills[i].Speed = speed;
                skills[i].OrderedUpdate(deltaTime);
            }
            if (castingSkill != null && castingSkill.isCasting)
                return;
            castingSkill = null;
            // Stun and lost block new skills and movement, but the skills above have already
            // ticked this frame.
            if (stunCount > 0 || lostCount > 0)
                return;

            // Skills are tried in their configured order: the ultimate first, then the others,
            // the normal attack last. Silence blocks all but the normal attack.
            float offset = 0f;
            for (int i = 0; i < skills.Count; i++)
            {
                BattleSkill skill = skills[i];
                if (silenceCount > 0 && skill.skillType != 1)
                    continue;
                float skillOffset;
                // When the condition fails, skillOffset is used as a signed x distance to move so
                // the skill can fire; 0 means no move is asked for.
                if (skill.ConditionDetect(out skillOffset))
                {
                    castingSkill = skill;
                    skill.BeginCast();
                    // Only a type-0 skill pauses the battle, and it passes this unit to
                    // BattleManager.Pause.
                    if (skill.skillType == 0 && battleCtrl != null)
                        battleCtrl.Pause(this);
                    return;
                }
                // Keeps the non-zero offset with the smallest size. For example, offsets 300 and
                // then -120 leave -120, so the unit walks left.
                if (offset == 0f || (skillOffset != 0f && Mathf.Abs(skillOffset) < Mathf.Abs(offset)))
                    offset = skillOffset;
            }
            // ownMove above zero pins the unit in place, even though a skill asked for a move.
            if (offset != 0f && ownMove <= 0)
            {
                float step = moveSpeedProperty.Value * deltaTime;
                Vector3 pos = transform.localPosition;
                // The step is clamped so the unit never overshoots. Speed 200 and deltaTime 0.05
                // give a step of 10, so an offset of 6 moves 6 and an offset of -40 moves -10.
                pos.x += offset > 0 ? Mathf.Min(step, offset) : Mathf.Max(-step, offset);
                transform.localPosition = pos;
                CorrectDirection(offset > 0);
                animPlayer.Play(AnimationNames.MOVE, true);
            }
        }

        private void MoveToNext(float deltaTime)
        {
            moveToNextTime += deltaTime;
            animPlayer.Play(AnimationNames.MOVE, true);
            if (moveToNextTime >= 1f)
            {
                moveToNextTime = 0f;
                charactorState = CharactorState.WAITING;
                animPlayer.Play(AnimationNames.IDE, true);
                mIsReady = true;
            }
        }

        public void CheckWhatToDo()
        {
            castingSkill = null;
            if (!isDead)
                animPlayer.Play(AnimationNames.IDE, true);
        }

        public bool IsUltimateCasting()
        {
            // True only during a type-0 cast that is still running.
            return castingSkill != null && castingSkill.isCasting && castingSkill.skillType == 0;
        }

        public void Pause()
        {
            foreach (BattleSkill skill in skills)
                skill.Pause();
            foreach (BattleBuffer buffer in buffers)
                buffer.Pause();
        }

        public void Resume()
        {
            foreach (BattleSkill skill in skills)
                skill.Continue();
            foreach (BattleBuffer buffer in buffers)
                buffer.Continue();
        }

        public void Interrupt()
        {
            if (castingSkill != null)
            {
                castingSkill.Interrupt();
                castingSkill = null;
            }
        }

        public void ChangeToCelebrate()
        {
            Interrupt();
            if (!isDead)
                animPlayer.Play(AnimationNames.WIN, true);
        }

        public void CorrectDirection(bool right)
        {
            faceRight = right;
            Vector3 scale = transform.localScale;
            // Only the sign of scale.x changes and its size is kept, so calling this twice for the
            // same side changes nothing.
            scale.x = right ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
            transform.localScale = scale;
        }

        // Knock-back or self-move of a skill: a fixed push along the facing direction.
        public void MoveByCurve(BulletType curve, bool isSelf, bool right)
        {
            // PULL gives -50 and every other type except NONE gives +50. isSelf flips the sign and
            // right picks the side. Example: PULL with right true moves x by -50, and the same
            // call as a self-move moves +50.
            if (curve == BulletType.NONE || ownMove > 0)
                return;
            float distance = curve == BulletType.PULL ? -50f : 50f;
            if (isSelf)
                distance = -distance;
            Vector3 pos = transform.localPosition;
            pos.x += right ? distance : -distance;
            transform.localPosition = pos;
        }

        public Vector3 GetPoint(BufferPositionType type)
        {
            return transform.localPosition + GetChildPoint(type);
        }

        public Vector3 GetChildPoint(BufferPositionType type)
        {
            // HEAD is 200 and BODY is 100 units above the unit's origin; every other type is the
            // origin itself.
            switch (type)
            {
                case BufferPositionType.HEAD:
                    return new Vector3(0f, 200f, 0f);
                case BufferPositionType.BODY:
                    return new Vector3(0f, 100f, 0f);
            }
            return Vector3.zero;
        }

        public Vector3 GetBehitChildPoint(BufferPositionType type)
        {
            return GetChildPoint(type);
        }

        // The attribute a transform cell scales with: 1 strength, 2 agility, 3 intelligence,
        // 4 physical attack, 5 magic attack, 6 max HP.
        public float GetTransValue(List<TransCell> cells, int skillLevel)
        {
            // Example: one cell with Bone 1, Percent 0.5 and Scale 10, strength 80 and skill level
            // 3 gives 80 × 0.5 + 10 × 3 = 70. A Bone outside 1 to 6 contributes only Scale ×
            // level.
            float value = 0f;
            if (cells == null)
                return value;
            foreach (TransCell cell in cells)
            {
                float attr = 0f;
                switch (cell.Bone)
                {
                    case 1: attr = strengthInitValue; break;
                    case 2: attr = agilityInitValue; break;
                    case 3: attr = intlligenceInitValue; break;
                    case 4: attr = physicsPower.Value; break;
                    case 5: attr = magicPower.Value; break;
                    case 6: attr = maxHp; break;
                }
                value += attr * cell.Percent + cell.Scale * skillLevel;
            }
            return value;
        }

        // Damage and healing. Physical and magic damage are reduced by the target's defence (less
        // the attacker's pierce), may crit, then by the damage-reduction buffers; shields and
        // other handlers see the package before (raw) and after (reduced) the reduction.
        public void DoHpChange(AttackPackage package, bool showTip)
        {
            // A dead target or a null package changes nothing.
            if (isDead || package == null)
                return;
            BattleCharactor attacker = package.attacker;
            // Healing skips immunity, handlers and reduction, and is capped at max HP: 900 of 1000
            // healed by 300 ends at 1000.
            if (package.attackType == AttackType.ADDITION)
            {
                currentHp = Mathf.Min(maxHp, currentHp + package.value);
                return;
            }
            // Immunity writes 0 into the package and returns before either handler runs.
            if (isInvincible > 0 || (package.attackType == AttackType.PHYSICS && immunePhysics > 0)
                || (package.attackType == AttackType.MAGIC && immuneMagic > 0))
            {
                package.value = 0f;
                return;
            }
            if (onPreDamageHandler != null)
                onPreDamageHandler(package);
            float damage = package.value;
            if (package.attackType == AttackType.PHYSICS)
            {
                // Pierce scales the defence: armour 200 with 0.25 pierce leaves 150, so damage is
                // multiplied by 100/250 = 0.4, and 1000 raw becomes 400 before crit. Defence below
                // 0 counts as 0.
                float def = armorProperty.Value * (1f - (attacker != null ? attacker.ignorePhysicsDefencePrecent : 0f));
                damage *= DEFENCE_FACTOR / (DEFENCE_FACTOR + Mathf.Max(0f, def));
                // A crit needs both an attacker and a skill on the package. physicsCirt is a
                // percent, so 30 gives a 30% chance. A crit multiplies by 2 plus
                // currentCritDamagePercent, for example 2.5 when that is 0.5.
                if (attacker != null && package.skill != null && BattleRandom.Next01 < attacker.physicsCirt.Value * 0.01f)
                    damage *= 2f + attacker.currentCritDamagePercent;
                // The reduction is a fraction: 0.2 removes a fifth. Attack types other than
                // PHYSICS and MAGIC skip defence, crit and reduction, keeping the handler-adjusted
                // value.
                damage *= 1f - physicsDamageReducePrecent;
            }
            else if (package.attackType == AttackType.MAGIC)
            {
                float def = ansMagicDefence.Value * (1f - (attacker != null ? attacker.ignoreMagicDefencePrecent : 0f));
                damage *= DEFENCE_FACTOR / (DEFENCE_FACTOR + Mathf.Max(0f, def));
                if (attacker != null && package.skill != null && BattleRandom.Next01 < attacker.magicCrit.Value * 0.01f)
                    damage *= 2f + attacker.currentCritDamagePercent;
                damage *= 1f - magicDamageReducePrecent;
            }
            package.value = Mathf.Max(0f, damage);
            if (onPostDamageHandler != null)
                onPostDamageHandler(package);
            // The post handler's value is final; 0 or less ends here, with no HP loss and no life
            // steal.
            damage = package.value;
            if (damage <= 0f)
                return;
            currentHp -= damage;
            // Life steal heals the attacker by a percent of the final damage: 400 damage at 10
            // gives 40, capped at the attacker's max HP.
            if (attacker != null && !attacker.isDead && attacker.rateBloodSuck.Value > 0f)
                attacker.currentHp = Mathf.Min(attacker.maxHp, attacker.currentHp + damage * attacker.rateBloodSuck.Value * 0.01f);
            if (currentHp <= 0f)
            {
                // An immortal unit stops at 1 HP and never reaches Die.
                if (_data != null && _data.isImmortal)
                {
                    currentHp = 1f;
                    return;
                }
                currentHp = 0f;
                Die(attacker);
            }
        }

        private void Die(BattleCharactor killer)
        {
            // The cast stops and isDead is set before buffers unload and death skills fire. The
            // manager is told last, with a killer that may be null.
            Interrupt();
            isDead = true;
            // The loop walks a copy, so the buffers list can change while buffers unload.
            foreach (BattleBuffer buffer in buffers.ToArray())
                buffer.UnLoadBuffer();
            animPlayer.Play(AnimationNames.DIE, false);
            foreach (BattleSkill skill in skills)
            {
                if (skill.extraTrigger == ExtraTrigger.DEAD)
                    skill.DeadCast(this, killer);
            }
            if (battleCtrl != null)
                battleCtrl.OnCharactorDead(this, killer);
        }

        public void AddAnger(float value)
        {
            AddAnger(value, false);
        }

        public void AddAnger(float value, bool showTip)
        {
            SetAnger(currentAnger + value);
        }

        public void SetAnger(float value)
        {
            // Clamped to the range 0 to ultimateAnger: 900 plus 300 with a 1000 cap gives 1000,
            // and a negative result gives 0.
            currentAnger = Mathf.Max(0f, Mathf.Min(ultimateAnger, value));
        }

        public void AddStrength(float value)
        {
            // Only the raw attribute that GetTransValue reads changes; attack and defence
            // Properties are not recalculated.
            strengthInitValue += value;
        }

        public void AddAgility(float value)
        {
            agilityInitValue += value;
        }

        public void AddIntlligence(float value)
        {
            intlligenceInitValue += value;
        }

        public void LoadBuffer(BattleBuffer buffer)
        {
            // A buffer added twice is listed twice, and RemoveBuffer takes out only one
            // occurrence.
            buffers.Add(buffer);
        }

        public void RemoveBuffer(BattleBuffer buffer)
        {
            buffers.Remove(buffer);
        }

        public void ChangeToLost()
        {
            lostCount++;
            // Being lost also stops the current cast at once; ChangeToOutofControl does the same
            // for stun.
            Interrupt();
        }

        public void ClearLost()
        {
            lostCount--;
        }

        public void ChangeToSilence(int count)
        {
            silenceCount += count;
        }

        public void ClearSilence(int count)
        {
            silenceCount -= count;
        }

        public void ChangeToOutofControl()
        {
            stunCount++;
            Interrupt();
        }

        public void ClearStun()
        {
            stunCount--;
        }

        public void ChangeToMissing()
        {
            missingCount++;
            isHidden = true;
        }

        public void ClearMissing()
        {
            missingCount--;
            // The unit stays hidden until every missing effect has been cleared.
            isHidden = missingCount > 0;
        }
    }

    public class EmployInfo
    {
        public bool mIsEmploy;
        public int mHeroID;
        public long mEmployPlayerID;
    }

    public class SkillInfo
    {
        public float maxDamageFrame;
    }

    public class ScanDetail
    {
        public float width;
        public float length;
    }

    // The per-skill speed and reach that buffers change; the unit hands the speed to its skill.
    public class SkillCast
    {
        public float attackSpeedRate = 1f;
        /// <summary>
        /// Filled from the skill's castRange in ReadConfigure.
        /// </summary>
        public float attackRange;
        public ScanDetail scanDetail = new ScanDetail();
    }

    // A stat with a flat increment and a rate on top of its base.
    public class Property
    {
        public float baseValue;
        public float increment;
        public float rate;

        public float Value
        {
            // Computed as (base + increment) × (1 + rate): base 100, increment 20 and rate 0.5
            // give 180. Reset clears both modifiers.
            get { return (baseValue + increment) * (1f + rate); }
        }

        public void Reset(float value)
        {
            baseValue = value;
            increment = 0f;
            rate = 0f;
        }

        public void AddIncrement(float value)
        {
            increment += value;
        }

        public void AddRate(float value)
        {
            rate += value;
        }
    }

    public class AnimPlayer
    {
        public string current;
        public bool loop;

        /// <summary>
        /// Only records the last requested clip and its loop flag; nothing is played here.
        /// </summary>
        public void Play(string name, bool isLoop)
        {
            current = name;
            loop = isLoop;
        }
    }

    public class CharactorRender
    {
        public Color color = Color.white;

        public Color mColor
        {
            get { return color; }
            set { color = value; }
        }
    }
}
