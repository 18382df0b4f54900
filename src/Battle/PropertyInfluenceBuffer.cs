/*
 * Applies a configured list of influences to a target character and undoes them later.
 * ReadConfigure copies the list. LoadBuffer works out one per-application amount for each
 * influence and stores it by id in id2InfMap. BeginEffect then applies every influence through
 * InfluenceCharactor, and EndEffect reverses them through RemoveInfluence. Each InfluenceValues
 * pairs deltaValue, the amount one application adds, with val, the running total applied so far.
 * Removal subtracts val, so repeated applications are reversed in a single pass. State-like
 * influences clamp the delta to 1 so that val counts applications. Multiplicative ones compose as
 * 1 - (1 - a)(1 - b) and are divided back out on removal.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class PropertyInfluenceBuffer : BattleBuffer
    {
        public const float ATTACK_RANGE_RATE = 0.01f;
        /// <summary>
        /// Dodge deltas are scaled by this factor, so a delta of 20 stands for 20 * 0.005 = 0.1.
        /// </summary>
        public const float DODGE_RATE = 0.005f;
        /// <summary>
        /// Sums the damage values reported through YunvHandler while YUN_NV hits land. The total is
        /// paid back to the caster as healing when the influence is removed, then reset.
        /// </summary>
        private float yunvHp;
        /// <summary>
        /// Number of times NIHILITY raised the physics immunity counter, lowered by the same
        /// amount when the influence is removed.
        /// </summary>
        private int nihilityCount;

        public PropertyInfluenceBuffer()
            : base()
        {
        }

        public override void ReadConfigure(BufferData data)
        {
            base.ReadConfigure(data);
            // The list is a new copy, so adding or removing entries on this buffer leaves
            // data.influences unchanged.
            this.infList = new List<Influence>(data.influences);
        }

        public override void BeginEffect()
        {
            for (int i = 0; i < this.infList.Count; ++i)
            {
                this.InfluenceCharactor(this.infList[i]);
            }
        }

        public override void EndEffect()
        {
            for (int i = 0; i < this.infList.Count; ++i)
            {
                this.RemoveInfluence(this.infList[i]);
            }
        }

        public override void LoadBuffer(BattleCharactor _caster, BattleCharactor _target)
        {
            // The map is rebuilt on every load. Two influences with the same id share one entry,
            // and the last one written wins.
            this.id2InfMap = new Dictionary<int, InfluenceValues>(this.infList.Count);
            for (int i = 0; i < this.infList.Count; i++)
            {
                Influence curInf = this.infList[i];
                // The amount is value + attIndex * level + the caster's GetTransValue. For
                // example, value 10, attIndex 2, level 3 and a transform value of 0 give 16.
                this.id2InfMap[curInf.id] = new InfluenceValues(curInf.value + curInf.attIndex * this.level + _caster.GetTransValue(curInf.attliIdex, this.level));
            }

            // The map is filled before the base load runs, so anything the base triggers that
            // reads influence values finds them already in place.
            base.LoadBuffer(_caster, _target);
        }

        public virtual void InfluenceCharactor(Influence influence)
        {
            BufferInfluenceType influenceType = influence.typeInfus;
            InfluenceValues infValue = this.GetInfValue(influence.id);
            // Every application first adds its delta to the running total. RemoveInfluence later
            // undoes that whole total, not a single delta.
            infValue.val = infValue.deltaValue + infValue.val;
            switch (influenceType)
            {
                case BufferInfluenceType.MOVEMENT:
                    {
                        // The amount is clamped to 1 and val is corrected to match. For example, a
                        // first application with delta 5 gives val 5, then 5 + 1 - 5 = 1. A second
                        // gives 2, so val counts applications.
                        infValue.val += 1 - infValue.deltaValue;
                        infValue.deltaValue = 1;
                        // The target's counter rises once per application. Removal lowers it by
                        // the rounded val, which equals that number of applications.
                        this.target.ownMove++;
                    }
                    break;
                case BufferInfluenceType.MAGIC_IMMUNE:
                    {
                        infValue.val += 1 - infValue.deltaValue;
                        infValue.deltaValue = 1;
                        this.target.immuneMagic ++;
                    }
                    break;
                case BufferInfluenceType.PHYSICS_IMMUNE:
                    {
                        infValue.val += 1 - infValue.deltaValue;
                        infValue.deltaValue = 1;
                        this.target.immunePhysics ++;
                    }
                    break;
                case BufferInfluenceType.LOST:
                    infValue.val += 1 - infValue.deltaValue;
                    infValue.deltaValue = 1;
                    this.target.ChangeToLost();
                    break;
                case BufferInfluenceType.CLOAKING:
                    break;
                case BufferInfluenceType.SILENCE:
                    {
                        infValue.val += 1 - infValue.deltaValue;
                        infValue.deltaValue = 1;
                        // deltaValue was just set to 1, so exactly one silence level is added per
                        // application.
                        this.target.ChangeToSilence((int)infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.ARMOR:
                    // isRate chooses whether the delta is added to the property's rate or to its
                    // flat increment. Removal takes the same branch with -val.
                    if (influence.isRate)
                    {
                        this.target.armorProperty.AddRate(infValue.deltaValue);
                    }
                    else
                    {
                        this.target.armorProperty.AddIncrement(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.BLOOD:
                    AttackPackage package1 = new AttackPackage();
                    package1.value = Mathf.Abs(infValue.deltaValue);
                    // A positive delta is applied as an ADDITION change of that size, and a
                    // negative delta as HOLY, both using the absolute value. Nothing is undone on
                    // removal.
                    if (infValue.deltaValue > 0)
                    {
                        package1.type = AttackType.ADDITION;
                    }
                    else
                    {
                        package1.type = AttackType.HOLY;
                    }
                    package1.sourceCh = this.caster;
                    package1.resultCh = this.target;
                    package1.buffer = this;
                    this.target.DoHpChange(package1, false);
                    break;
                case BufferInfluenceType.MOVE_SPEED:
                    if (influence.isRate)
                    {
                        // Applies the delta, so the running total val matches what was added.
                        this.target.moveSpeedProperty.AddRate(infValue.deltaValue);
                    }
                    else
                    {
                        this.target.moveSpeedProperty.AddIncrement(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.ATTACK_SPEED:
                    // While the target has ignoreSkill, only reductions are blocked, and increases
                    // still apply. Removal checks the same condition.
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                        this.target.attackCast.attackSpeedRate += infValue.deltaValue;
                    break;
                case BufferInfluenceType.CHARACTOR_SCALE:
                    break;
                case BufferInfluenceType.RENDER:
                    {
                        // Only a delta of exactly 0 or 1 selects a tint, and any other value
                        // leaves the color as it was. Removal resets the color to white.
                        if (infValue.deltaValue == 0)
                            this.target._render.color = new Color(77f / 255f, 211f / 255f, 234f / 255f, 1f);
                        else if (infValue.deltaValue == 1)
                            this.target._render.color = new Color(93 / 255f, 218 / 255f, 109 / 255f, 196 / 255f);
                    }
                    break;
                case BufferInfluenceType.PHYSICS_POWER:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                        this.target.physicsPower.AddIncrement(infValue.deltaValue);
                    break;
                case BufferInfluenceType.MAGIC_POWER:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                        this.target.magicPower.AddIncrement(infValue.deltaValue);
                    break;
                case BufferInfluenceType.STUN:
                    infValue.val += 1 - infValue.deltaValue;
                    infValue.deltaValue = 1;
                    // The target's current action is interrupted before it is put out of control.
                    // Removal calls ClearStun once per application.
                    this.target.Interrupt();
                    this.target.ChangeToOutofControl();
                    break;
                case BufferInfluenceType.PHYSICS_CRIT:
                    if (influence.isRate)
                    {
                        this.target.physicsCirt.AddRate(infValue.deltaValue);
                    }
                    else
                    {
                        this.target.physicsCirt.AddIncrement(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.MAGIC_CRIT:
                    if (influence.isRate)
                    {
                        this.target.magicCrit.AddRate(infValue.deltaValue);
                    }
                    else
                    {
                        this.target.magicCrit.AddIncrement(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.ATTACK_HIT_RATE:
                    this.target.hit += infValue.deltaValue;
                    break;
                case BufferInfluenceType.MAGIC_HIT_RATE:
                    break;
                case BufferInfluenceType.SKILL_SPEED:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                    {
                        // This loop starts at index 2, while ATTACK_AND_SKILL_SPEED starts at 1.
                        // Index 1 is changed only by the combined type, and index 0 by neither.
                        for (int i = 2; i < this.target.skillCasts.Count; i++)
                        {
                            this.target.skillCasts[i].attackSpeedRate += infValue.deltaValue;
                        }
                    }
                    break;
                case BufferInfluenceType.ATTACK_AND_SKILL_SPEED:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                    {
                        for (int i = 1; i < this.target.skillCasts.Count; i++)
                        {
                            this.target.skillCasts[i].attackSpeedRate += infValue.deltaValue;
                        }
                    }
                    break;
                case BufferInfluenceType.MAGIC_DEFENCE:
                    if (influence.isRate)
                    {
                        this.target.ansMagicDefence.AddRate(infValue.deltaValue);
                    }
                    else
                    {
                        this.target.ansMagicDefence.AddIncrement(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.ATTACK_RANGE:
                    // The scan width and length are both kept at half of the new attack range.
                    float preAttackRange = this.target.attackCast.attackRange + infValue.deltaValue;
                    this.target.attackCast.attackRange = preAttackRange;
                    this.target.attackCast.scanDetail.width = preAttackRange / 2f;
                    this.target.attackCast.scanDetail.length = preAttackRange / 2f;
                    break;
                case BufferInfluenceType.DODGE:
                    float preDodge = this.target.dodge;
                    // Dodge stacks multiplicatively. For example, dodge 0.2 and delta 20 give 1 -
                    // 0.8 * 0.9 = 0.28, and removal divides back out: 1 - 0.72 / 0.9 = 0.2.
                    this.target.dodge = 1 - (1 - preDodge) * (1 - infValue.deltaValue * DODGE_RATE);
                    break;
                case BufferInfluenceType.MISSING://失明
                    infValue.val += 1 - infValue.deltaValue;
                    infValue.deltaValue = 1;
                    this.target.ChangeToMissing();
                    break;
                case BufferInfluenceType.FUNERAL:
                    break;
                case BufferInfluenceType.ANGER:
                    // Anger is changed once per application, and removal does not take it back.
                    this.target.AddAnger(infValue.deltaValue); //直接改变怒气
                    break;
                case BufferInfluenceType.MAGIC_DAMAGE_REDUCE:
                    float premagicDamageReducePrecent = this.target.magicDamageReducePrecent;
                    // The reduction stacks multiplicatively. For example, 0.3 and a delta of 0.5
                    // give 1 - 0.7 * 0.5 = 0.65, and removal divides by (1 - val) to return to
                    // 0.3.
                    this.target.magicDamageReducePrecent = 1 - (1 - premagicDamageReducePrecent) * (1 - infValue.deltaValue);
                    break;
                case BufferInfluenceType.AGILITY:
                    if (influence.isRate)
                    {
                        // A rate delta is a fraction of the initial agility. For example, initial
                        // 100 and delta 0.1 add 10. The same pattern holds for intelligence and
                        // strength.
                        float percentAgility = this.target.agilityInitValue * infValue.deltaValue;
                        this.target.AddAgility(percentAgility);
                    }
                    else
                    {
                        this.target.AddAgility(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.INTELLIGENCE:
                    if (influence.isRate)
                    {
                        float per = this.target.intlligenceInitValue * infValue.deltaValue;
                        this.target.AddIntlligence(per);
                    }
                    else
                    {
                        this.target.AddIntlligence(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.STRENGTH:
                    if (influence.isRate)
                    {
                        float percentStrength = this.target.strengthInitValue * infValue.deltaValue;
                        this.target.AddStrength(percentStrength);
                    }
                    else
                    {
                        this.target.AddStrength(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.BLOOD_MAGIC:
                    AttackPackage package2 = new AttackPackage();
                    // BLOOD_MAGIC and BLOOD_PHYSICS always deal the absolute value of the delta,
                    // whatever its sign, and leave nothing to undo.
                    package2.value = Mathf.Abs(infValue.deltaValue);
                    package2.type = AttackType.MAGIC;
                    package2.sourceCh = this.caster;
                    package2.resultCh = this.target;
                    package2.buffer = this;
                    this.target.DoHpChange(package2, false);
                    break;
                case BufferInfluenceType.BLOOD_PHYSICS:
                    AttackPackage package3 = new AttackPackage();
                    package3.value = Mathf.Abs(infValue.deltaValue);
                    package3.type = AttackType.PHYSICS;
                    package3.sourceCh = this.caster;
                    package3.resultCh = this.target;
                    package3.buffer = this;
                    this.target.DoHpChange(package3, false);
                    break;
                case BufferInfluenceType.PHYSICS_DAMAGE_REDUCE:
                    float prephysicsDamageReducePrecent = this.target.physicsDamageReducePrecent;
                    this.target.physicsDamageReducePrecent = 1 - (1 - prephysicsDamageReducePrecent) * (1 - infValue.deltaValue);
                    break;
                case BufferInfluenceType.PHYSICS_SHIELD:
                    break;
                case BufferInfluenceType.MAGIC_SHIELD:
                    break;
                case BufferInfluenceType.LIGHTLESS_SHIELD:
                    break;
                case BufferInfluenceType.BACK_LIGHT_SHIELD:
                    break;
                case BufferInfluenceType.BLOOD_SUCK:
                    if (influence.isRate)
                    {
                        this.target.rateBloodSuck.AddRate(infValue.deltaValue);
                    }
                    else
                    {
                        this.target.rateBloodSuck.AddIncrement(infValue.deltaValue);
                    }
                    break;
                case BufferInfluenceType.YUN_NV:
                    // A random character sharing the target's charTag is hit. Nothing happens if
                    // none is found or if the pick is the caster itself.
                    BattleCharactor randomMate = this.charMgr.GetRandom(this.target.charTag);
                    if (randomMate != null && randomMate != this.caster)
                    {
                        AttackPackage package = new AttackPackage();
                        package.sourceCh = this.caster;
                        package.resultCh = randomMate;
                        package.type = AttackType.MAGIC;
                        package.value = infValue.deltaValue;
                        package.buffer = this;
                        // The handler is attached only for this one DoHpChange call, so only
                        // post-damage events raised during it add to yunvHp.
                        randomMate.onPostDamageHandler += YunvHandler;
                        randomMate.DoHpChange(package, true);
                        randomMate.onPostDamageHandler -= YunvHandler;
                    }
                    break;
                case BufferInfluenceType.PHYSICS_PIERCE:
                    this.target.ignorePhysicsDefencePrecent += infValue.deltaValue;
                    break;
                case BufferInfluenceType.MAGIC_PIERCE:
                    this.target.ignoreMagicDefencePrecent += infValue.deltaValue;
                    break;
                case BufferInfluenceType.NIHILITY:
                    // Raises a counter once per apply, and removal lowers it by the number of
                    // times it was applied.
                    this.target.immunePhysics ++;
                    nihilityCount++;
                    float prenihility = this.target.physicsDamageReducePrecent;
                    this.target.physicsDamageReducePrecent = 1 - (1 - prenihility) * (1 - infValue.deltaValue);
                    // This flag is cleared while the influence is active and set to true on
                    // removal, whatever its earlier value was.
                    this.target.ansAttckBacked = false;
                    break;
                case BufferInfluenceType.ICE_FIRE:
                    break;
                case BufferInfluenceType.MAX_BLOOD:
                    break;
                case BufferInfluenceType.INVINCIBLE:
                    infValue.val += 1 - infValue.deltaValue;
                    infValue.deltaValue = 1;
                    // This works like the other counters: one increment per application, undone by
                    // the rounded val.
                    this.target.isInvincible ++;
                    break;
                case BufferInfluenceType.DARK_CLOUD:
                    break;
            }
        }

        public void YunvHandler(AttackPackage package)
        {
            // Adds each reported damage value to the total returned to the caster when YUN_NV is
            // removed.
            yunvHp += package.value;
        }

        /// <summary>
        /// Each case reverses InfluenceCharactor using val, the total of all applications. Types
        /// with one-shot effects, such as BLOOD, BLOOD_MAGIC, BLOOD_PHYSICS and ANGER, have nothing
        /// to reverse.
        /// </summary>
        public virtual void RemoveInfluence(Influence influence)
        {
            BufferInfluenceType influenceType = influence.typeInfus;
            InfluenceValues infValue = this.GetInfValue(influence.id);
            switch (influenceType)
            {
                case BufferInfluenceType.MOVEMENT:
                    {
                        // val is a float that counts applications, so it is rounded before being
                        // subtracted from the integer counter.
                        this.target.ownMove -= Mathf.RoundToInt(infValue.val);
                    }
                    break;
                case BufferInfluenceType.MAGIC_IMMUNE:
                    {
                        this.target.immuneMagic -= Mathf.RoundToInt(infValue.val);
                    }
                    break;
                case BufferInfluenceType.PHYSICS_IMMUNE:
                    {
                        this.target.immunePhysics -= Mathf.RoundToInt(infValue.val);
                    }
                    break;
                case BufferInfluenceType.LOST:
                    // The clear call runs once per recorded application, matching each
                    // ChangeToLost call made while applying.
                    for (int n = Mathf.RoundToInt(infValue.val); n > 0; n--)
                        this.target.ClearLost();
                    break;
                case BufferInfluenceType.CLOAKING:
                    break;
                case BufferInfluenceType.SILENCE:
                    this.target.ClearSilence(Mathf.RoundToInt(infValue.val));
                    break;
                case BufferInfluenceType.ARMOR:
                    if (influence.isRate)
                    {
                        this.target.armorProperty.AddRate(-infValue.val);
                    }
                    else
                    {
                        this.target.armorProperty.AddIncrement(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.BLOOD:
                    break;
                case BufferInfluenceType.MOVE_SPEED:
                    if (influence.isRate)
                    {
                        this.target.moveSpeedProperty.AddRate(-infValue.val);
                    }
                    else
                    {
                        this.target.moveSpeedProperty.AddIncrement(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.ATTACK_SPEED:
                    // The guard checks the per-application delta, the same condition used when
                    // applying.
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                        this.target.attackCast.attackSpeedRate -= infValue.val;
                    break;
                case BufferInfluenceType.CHARACTOR_SCALE:
                    break;
                case BufferInfluenceType.RENDER:
                    this.target._render.color = new Color(1, 1, 1, 1);
                    break;
                case BufferInfluenceType.PHYSICS_POWER:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                        this.target.physicsPower.AddIncrement(-infValue.val);
                    break;
                case BufferInfluenceType.MAGIC_POWER:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                        this.target.magicPower.AddIncrement(-infValue.val);
                    break;
                case BufferInfluenceType.STUN:
                    for (int n = Mathf.RoundToInt(infValue.val); n > 0; n--)
                        this.target.ClearStun();
                    break;
                case BufferInfluenceType.PHYSICS_CRIT:
                    if (influence.isRate)
                    {
                        this.target.physicsCirt.AddRate(-infValue.val);
                    }
                    else
                    {
                        this.target.physicsCirt.AddIncrement(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.MAGIC_CRIT:
                    if (influence.isRate)
                    {
                        this.target.magicCrit.AddRate(-infValue.val);
                    }
                    else
                    {
                        this.target.magicCrit.AddIncrement(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.ATTACK_HIT_RATE:
                    this.target.hit -= infValue.val;
                    break;
                case BufferInfluenceType.MAGIC_HIT_RATE:
                    break;
                case BufferInfluenceType.SKILL_SPEED:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                    {
                        for (int i = 2; i < this.target.skillCasts.Count; i++)
                        {
                            this.target.skillCasts[i].attackSpeedRate -= infValue.val;
                        }
                    }
                    break;
                case BufferInfluenceType.ATTACK_AND_SKILL_SPEED:
                    if (!(this.target.ignoreSkill && infValue.deltaValue < 0))
                    {
                        for (int i = 1; i < this.target.skillCasts.Count; i++)
                        {
                            this.target.skillCasts[i].attackSpeedRate -= infValue.val;
                        }
                    }
                    break;
                case BufferInfluenceType.MAGIC_DEFENCE:
                    if (influence.isRate)
                    {
                        this.target.ansMagicDefence.AddRate(-infValue.val);
                    }
                    else
                    {
                        this.target.ansMagicDefence.AddIncrement(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.ATTACK_RANGE:
                    float preAttackRange = this.target.attackCast.attackRange - infValue.val;
                    this.target.attackCast.attackRange = preAttackRange;
                    this.target.attackCast.scanDetail.width = preAttackRange / 2f;
                    this.target.attackCast.scanDetail.length = preAttackRange / 2f;
                    break;
                case BufferInfluenceType.DODGE:
                    float preDodge = this.target.dodge;
                    // The dodge total is divided back out. A single application leaves val equal
                    // to the delta, which restores the earlier dodge exactly.
                    this.target.dodge = 1 - (1 - preDodge) / (1 - infValue.val * DODGE_RATE);
                    break;
                case BufferInfluenceType.MISSING://失明
                    for (int n = Mathf.RoundToInt(infValue.val); n > 0; n--)
                        this.target.ClearMissing();
                    break;
                case BufferInfluenceType.FUNERAL:
                    break;
                case BufferInfluenceType.ANGER:
                    break;
                case BufferInfluenceType.MAGIC_DAMAGE_REDUCE:
                    float premagicDamageReducePrecent = this.target.magicDamageReducePrecent;
                    this.target.magicDamageReducePrecent = 1 - (1 - premagicDamageReducePrecent) / (1 - infValue.val);
                    break;
                case BufferInfluenceType.AGILITY:
                    if (influence.isRate)
                    {
                        float per = this.target.agilityInitValue * infValue.val;
                        this.target.AddAgility(-per);
                    }
                    else
                    {
                        this.target.AddAgility(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.INTELLIGENCE:
                    if (influence.isRate)
                    {
                        float per = this.target.intlligenceInitValue * infValue.val;
                        this.target.AddIntlligence(-per);
                    }
                    else
                    {
                        this.target.AddIntlligence(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.STRENGTH:
                    if (influence.isRate)
                    {
                        float per = this.target.strengthInitValue * infValue.val;
                        this.target.AddStrength(-per);
                    }
                    else
                    {
                        this.target.AddStrength(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.BLOOD_MAGIC:
                    break;
                case BufferInfluenceType.BLOOD_PHYSICS:
                    break;
                case BufferInfluenceType.PHYSICS_DAMAGE_REDUCE:
                    float prephysicsDamageReducePrecent = this.target.physicsDamageReducePrecent;
                    this.target.physicsDamageReducePrecent = 1 - (1 - prephysicsDamageReducePrecent) / (1 - infValue.val);
                    break;
                case BufferInfluenceType.PHYSICS_SHIELD:
                    break;
                case BufferInfluenceType.MAGIC_SHIELD:
                    break;
                case BufferInfluenceType.LIGHTLESS_SHIELD:
                    break;
                case BufferInfluenceType.BACK_LIGHT_SHIELD:
                    break;
                case BufferInfluenceType.BLOOD_SUCK:
                    if (influence.isRate)
                    {
                        this.target.rateBloodSuck.AddRate(-infValue.val);
                    }
                    else
                    {
                        this.target.rateBloodSuck.AddIncrement(-infValue.val);
                    }
                    break;
                case BufferInfluenceType.YUN_NV:
                    // The accumulated damage is returned to the caster as healing only if the
                    // caster is still alive. If the caster is dead, yunvHp is kept.
                    if (!caster.isDead)
                    {
                        AttackPackage package = new AttackPackage();
                        package.sourceCh = caster;
                        package.resultCh = caster;
                        package.type = AttackType.ADDITION;
                        package.value = yunvHp;
                        caster.DoHpChange(package, true);
                        yunvHp = 0;
                    }
                    break;
                case BufferInfluenceType.PHYSICS_PIERCE:
                    this.target.ignorePhysicsDefencePrecent -= infValue.val;
                    break;
                case BufferInfluenceType.MAGIC_PIERCE:
                    this.target.ignoreMagicDefencePrecent -= infValue.val;
                    break;
                case BufferInfluenceType.NIHILITY:
                    // The counter is lowered by the number of NIHILITY applications recorded, then
                    // the tally is reset for any later application.
                    this.target.immunePhysics -= nihilityCount;
                    nihilityCount = 0;
                    float prenihility = this.target.physicsDamageReducePrecent;
                    this.target.physicsDamageReducePrecent = 1 - (1 - prenihility) / (1 - infValue.val);
                    this.target.ansAttckBacked = true;
                    break;
                case BufferInfluenceType.ICE_FIRE:
                    break;
                case BufferInfluenceType.MAX_BLOOD:
                    break;
                case BufferInfluenceType.INVINCIBLE:
                    this.target.isInvincible -= Mathf.RoundToInt(infValue.val);
                    break;
                case BufferInfluenceType.DARK_CLOUD:
                    break;
            }
        }
    }
}
