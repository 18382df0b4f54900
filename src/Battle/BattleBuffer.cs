/*
 * Runs a timed battle buff from configuration to removal. It reads its numbers from data, loads a
 * particle resource, and attaches a pooled effect object to a host character. A delayed event
 * later calls UnLoadBuffer. A factory maps a class id to a concrete buff type. Subclasses add
 * count-limited effects, shields and bounces that rewrite incoming damage, and effects repeated on
 * a cycle. The expected order is Init, then LoadResource, then LoadBuffer on an instance made by
 * Clone, since objList is only created there. UnLoadBuffer deletes the timer, returns pooled
 * objects and detaches from the host.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using UnityEngine;

namespace Battle
{
    public partial class BattleBuffer : ILoader
    {
        public int bufferID;
        public BattleCharactor casterCharactor; //施法者
        public BattleCharactor hostCharactor; //被加载者
        public GameObject prefab; //buffer预制件
        public string particlePath; //buffer特效的路径
        /// <summary>
        /// Set by ReadConfigure from the data and the skill level, and passed to CreateEvent as the
        /// delay before UnLoadBuffer runs.
        /// </summary>
        public float keepTime; //持续时间
        public BufferPositionType bufferPositionType; //类型

        /// <summary>
        /// Handle of the event that ends the buff; Pause, Continue and ClearObj act on it through
        /// Edm.
        /// </summary>
        public EventDelayManger.EventDelay CountDelay;
        /// <summary>
        /// False after Init and UnloadResource, true after LoadResource even when there is no
        /// particle path; LoadComplete reports it.
        /// </summary>
        protected bool LoadFlag;

        protected ResourceManager Rcm;
        protected BattleManager Bom;
        protected EventDelayManger Edm;

        /// <summary>
        /// Pooled instances spawned from prefab; allocated only in Clone, so LoadBuffer and
        /// ClearObj need a cloned instance.
        /// </summary>
        protected List<GameObject> objList; //buffer游戏物体

        //增幅所用
        public int skillLevel;
        /// <summary>
        /// Keyed by character id; Clone resets it to null, and GetInfValue indexes it directly, so
        /// a missing id throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<int, InfluenceValues> vs_FinalValues_Map; //char_ID:InfluenceValues

        /// <summary>
        /// Part of particlePath before ".swf:", kept so UnloadResource unloads the same swf that
        /// LoadResource loaded.
        /// </summary>
        private string s_SwfBaseName;

        /// <summary>
        /// Guards Pause and Continue so the same event is not paused or resumed twice.
        /// </summary>
        protected bool isPause;

        public List<Influence> influences = new List<Influence>();

        //初始化buffer
        public virtual void Init(BattleCharactor casterCharactor, BufferData data, int SkillLevel)
        {
            this.casterCharactor = casterCharactor;
            // Must be set before ReadConfigure, because keepTime there is scaled by skillLevel.
            skillLevel = SkillLevel;
            ReadConfigure(data);
            // The managers are cached only after ReadConfigure, so an override of ReadConfigure
            // cannot use Rcm, Bom or Edm yet.
            Rcm = ResourceManager.GetInstance();
            Bom = BattleManager.GetInstance();
            Edm = EventDelayManger.GetInstance();
            LoadFlag = false;
        }

        //填充数据
        public virtual void ReadConfigure(BufferData data)
        {
            bufferID = data.bufferId;
            particlePath = data.particlePath;
            // Example: delayTime 5, extendProperties 0.5, skillLevel 3 gives keepTime 5 + 1.5 =
            // 6.5.
            keepTime = data.delayTime + data.extendProperties*skillLevel;
            bufferPositionType = data.bufferPosition;
        }

        //加载资源
        public virtual void LoadResource()
        {
            // With a null or empty path no swf is loaded and prefab is left as it was, but loading
            // still counts as complete.
            if (particlePath != null && particlePath != string.Empty)
            {
                // Example: "fx/a.swf:spark" gives "fx/a"; if ".swf:" is absent IndexOf returns -1
                // and Substring throws ArgumentOutOfRangeException.
                s_SwfBaseName = particlePath.Substring(0, particlePath.IndexOf(".swf:"));
                Rcm.LoadSwf(s_SwfBaseName);
                // CreateParticlePref writes the created object into prefab, which LoadBuffer later
                // spawns from the pool.
                Bom.CreateParticlePref(Bom.particlePref_Container, out prefab, particlePath);
            }
            LoadFlag = true;
        }

        //卸载资源
        public virtual void UnloadResource()
        {
            LoadFlag = false;
            // Pooled copies of prefab are destroyed before prefab itself.
            ObjectPoolManager.DestoryObjOfPool(prefab);
            Object.Destroy(prefab);
            if (particlePath != null && particlePath != string.Empty)
            {
                Rcm.UnloadSwf(s_SwfBaseName);
            }
        }

        public bool LoadComplete()
        {
            return LoadFlag;
        }

        //加载buffer到目标身上
        public virtual void LoadBuffer(BattleCharactor caster,BattleCharactor host)
        {
            casterCharactor = caster;
            hostCharactor = host;
            // Without a prefab the buff has no visual but is still registered, timed and started
            // below.
            if (prefab != null)
            {
                GameObject go = ObjectPoolManager.Spawn(prefab);
                go.transform.SetParent(host.transform);
                go.transform.localScale = Vector3.one;

                //buffer所有：脚部或者头部或者身体
                go.transform.localPosition = host.GetChildPoint(bufferPositionType);

                go.SetActive(true);
                objList.Add(go);
            }

            // Registers on the host before the timer and BeginEffect; UnLoadBuffer later checks
            // host.buffers to decide whether to end the effect.
            host.LoadBuffer(this);

            CountDelay = Edm.CreateEvent(UnLoadBuffer, keepTime);

            // Runs last so subclasses see hostCharactor, casterCharactor and the timer already
            // set.
            BeginEffect();
        }

        //开始效果
        public virtual void BeginEffect()
        {
        }

        //结束效果
        public virtual void EndEffect()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void Pause()
        {
            if (!isPause)
            {
                Edm.Pause(CountDelay);
                isPause = true;
            }
        }

        public virtual void Continue()
        {
            if (isPause)
            {
                Edm.Continue(CountDelay);
                isPause = false;
            }
        }


        //卸载BUFF
        public virtual void UnLoadBuffer()
        {
            // ClearObj deletes the timer first, so it cannot fire again. EndEffect and
            // RemoveBuffer run only while the host still lists this buff, so a second call does
            // not end the effect twice.
            ClearObj();
            if ((hostCharactor != null) && (hostCharactor.buffers.IndexOf(this) != -1))
            {
                EndEffect();
                hostCharactor.RemoveBuffer(this);
            }
        }

        //克隆自己
        public BattleBuffer Clone()
        {
            // MemberwiseClone is shallow, so references such as influences and prefab are shared
            // with the source. objList and the value map are replaced so clones keep separate
            // spawned objects and results.
            BattleBuffer clone = MemberwiseClone() as BattleBuffer;
            clone.objList = new List<GameObject>();
            clone.vs_FinalValues_Map = null;
            return clone;
        }

        public virtual void ClearObj()
        {
            Edm.Delete(CountDelay);
            foreach (var _T_Temp in objList)
            {
                ObjectPoolManager.Unspawn(_T_Temp);
            }
            objList.Clear();
        }

        //获取influence乘积结果
        protected InfluenceValues GetInfValue(int char_id)
        {
            return vs_FinalValues_Map[char_id];
        }
    }

    public class BufferFactory
    {
        /// <summary>
        /// Any id not matched below falls back to PropertyInfluenceBuffer; YU_NV_BUFFER and
        /// DARK_CLOUDS reuse MultiPIBuffer.
        /// </summary>
        public static BattleBuffer CreateBuffer(BufferClassId type)
        {
            switch (type)
            {
                case BufferClassId.PROPERTY_INFLUENCE:
                    {
                        return new PropertyInfluenceBuffer();
                    }
                case BufferClassId.MULTI_PROPERTY_INFLUENCE:
                    {
                        return new MultiPIBuffer();
                    }
                case BufferClassId.HANDLE_BEHIT_BUFFER:
                    {
                        return new HandleBehitBuffer();
                    }
                case BufferClassId.YU_NV_BUFFER:
                    {
                        return new MultiPIBuffer();
                    }
                case BufferClassId.DARK_CLOUDS:
                    {
                        return new MultiPIBuffer();
                    }
                case BufferClassId.ICE_FIRE:
                    {
                        return new IceFireBuffer();
                    }
            }
            return new PropertyInfluenceBuffer();
        }
    }


    //有次数的buffer
    public class CountBaseBuffer : BattleBuffer
    {
        public int count;
        /// <summary>
        /// Number of EffectOnce calls so far; compared with count to end the buff.
        /// </summary>
        public int countIndex = 0;

        /// <summary>
        /// This parameterless overload only calls BeginEffect; it sets no host, spawns no object
        /// and starts no timer.
        /// </summary>
        public virtual void LoadBuffer()
        {
            BeginEffect();
        }

        public override void BeginEffect()
        {
        }

        public virtual void EffectOnce()
        {
            EffectOnce0();
            countIndex++;
            // Example: count 3 unloads on the third call. With count 0 or less the index, which
            // starts at 1 after the first increment, never matches.
            if (countIndex == count)
                UnLoadBuffer();
        }

        public virtual void EffectOnce0()
        {
        }

        public override void EndEffect()
        {
        }
    }

    //处理被攻击buffer
    public class HandleBehitBuffer : BattleBuffer
    {
        public float _standardAbsorbValue; //标准吸收值
        public float _standardReleaseValue; //标准释放值
        public float _counterAttackRate; //反击百分比

        public override void ReadConfigure(BufferData data)
        {
            base.ReadConfigure(data);
            // influences[0] decides the kind of handling and the absorb value; influences[1], when
            // present, supplies the release value or the counter rate.
            influences = new List<Influence>(data.vs_Inf);
        }

        public override void LoadBuffer(BattleCharactor caster, BattleCharactor host)
        {
            base.LoadBuffer(caster, host);
            // Shields and FUNERAL hook the host's post-damage event; BACK_LIGHT_SHIELD and the
            // bounce types hook the pre-damage event. Any other type subscribes nothing.
            switch (influences[0].infType)
            {
                case BufferInfluenceType.PHYSICS_SHIELD:
                case BufferInfluenceType.MAGIC_SHIELD:
                case BufferInfluenceType.FUNERAL: //物盾 法盾
                    host.onPostDamageHandler += BehitHandler;
                    break;
                case BufferInfluenceType.LIGHTLESS_SHIELD: //无光盾
                    Influence inf_releaseValue = influences[1];
                    // Release value = base + per-level step × skillLevel + the caster's
                    // transformed value; e.g. 100 + 20×3 = 160 before the transform part.
                    _standardReleaseValue = inf_releaseValue.inf_value + inf_releaseValue.multiplier*skillLevel +
                                            caster.GetTransValue(inf_releaseValue.vs_Trans, skillLevel);
                    host.onPostDamageHandler += BehitHandler;
                    break;

                case BufferInfluenceType.BACK_LIGHT_SHIELD:
                    host.onPreDamageHandler += BehitHandler;
                    break;
                case BufferInfluenceType.BOUNCE_PP:
                case BufferInfluenceType.BOUNCE_PM:
                case BufferInfluenceType.BOUNCE_PB:
                case BufferInfluenceType.BOUNCE_MP:
                case BufferInfluenceType.BOUNCE_MM:
                case BufferInfluenceType.BOUNCE_MB:
                case BufferInfluenceType.BOUNCE_AP:
                case BufferInfluenceType.BOUNCE_AM:
                case BufferInfluenceType.BOUNCE_AB:

                    // With only one influence the rate defaults to 1.
                    if (influences.Count <= 1)
                    {
                        _counterAttackRate = 1f;
                    }
                    else
                    {
                        Influence inf_counterAttackRate = influences[1];
                        _counterAttackRate = inf_counterAttackRate.inf_value +
                                             inf_counterAttackRate.multiplier*skillLevel +
                                             caster.GetTransValue(inf_counterAttackRate.vs_Trans, skillLevel);
                    }
                    host.onPreDamageHandler += BehitHandler;
                    break;
            }

            // Every type gets its absorb value from influences[0] with the same formula, computed
            // after subscribing and after base.LoadBuffer has started the effect.
            Influence inf_standardAbsorbValue = influences[0];
            _standardAbsorbValue = inf_standardAbsorbValue.inf_value + inf_standardAbsorbValue.multiplier*skillLevel +
                                   caster.GetTransValue(inf_standardAbsorbValue.vs_Trans, skillLevel);
        }

        //被攻击时处理
        public void BehitHandler(AttackPackage pack)
        {
            // pack.damage is changed in place, so later handlers and the host see the reduced
            // amount.
            var inftype = influences[0].infType;
            switch (inftype)
            {
                case BufferInfluenceType.FUNERAL:
                    // Acts only on a hit that would drop hp to zero or below. Example: hp 50,
                    // damage 80 gives leftBlood 30. Absorb 100 becomes 69 and damage becomes 49,
                    // leaving 1 hp. Absorb 20 ends the buff and lets 60 through.
                    if (hostCharactor.hp <= pack.damage)
                    {
                        float leftBlood = pack.damage - hostCharactor.hp;
                        if (_standardAbsorbValue <= leftBlood)
                        {
                            pack.damage -= _standardAbsorbValue;
                            _standardAbsorbValue = 0f;
                            UnLoadBuffer();
                        }
                        else
                        {
                            _standardAbsorbValue -= leftBlood + 1;
                            pack.damage = hostCharactor.hp - 1; //防止溢血
                        }
                    }

                    break;
                case BufferInfluenceType.PHYSICS_SHIELD:
                    // Only PHYSICS hits are absorbed. Example: absorb 100 and damage 30 leaves 70
                    // and damage 0 with a tip. Damage 120 lets 20 through and unloads. Equal
                    // values also take the unload branch with damage 0.
                    if (pack.atkType == AttackType.PHYSICS)
                    {
                        if (_standardAbsorbValue <= pack.damage)
                        {
                            pack.damage -= _standardAbsorbValue;
                            _standardAbsorbValue = 0f;
                            UnLoadBuffer();
                        }
                        else
                        {
                            WordsTip tip = Bom.SpawnWordTip();
                            tip.ShowPicWord("UI_wgms",hostCharactor);
                            _standardAbsorbValue -= pack.damage;
                            pack.damage = 0;
                        }
                    }
                    break;
                case BufferInfluenceType.MAGIC_SHIELD:
                    // Same handling as the physics shield, for MAGIC hits only.
                    if (pack.atkType == AttackType.MAGIC)
                    {
                        if (_standardAbsorbValue <= pack.damage)
                        {
                            pack.damage -= _standardAbsorbValue;
                            _standardAbsorbValue = 0f;
                            UnLoadBuffer();
                        }
                        else
                        {
                            WordsTip tip = Bom.SpawnWordTip();
                            tip.ShowPicWord("UI_ngms", hostCharactor);
                            _standardAbsorbValue -= pack.damage;
                            pack.damage = 0;
                        }
                    }
                    break;
                case BufferInfluenceType.LIGHTLESS_SHIELD:
                    // Absorbs any attack type. When it breaks, the characters that
                    // GetCharactorByRange returns for the caster's x, a range of 150 and the
                    // caster's side each take _standardReleaseValue as MAGIC damage from the
                    // caster.
                    if (_standardAbsorbValue <= pack.damage)
                    {
                        pack.damage -= _standardAbsorbValue;
                        UnLoadBuffer();
                        _standardAbsorbValue = 0f;
                        //无光印
                        List<BattleCharactor> bcs = Bom.GetCharactorByRange(casterCharactor.centerPoint.x, 150f,
                            casterCharactor.CharSide);
                        foreach (var _T_Bc in bcs)
                        {
                            AttackPackage attackPackage = new AttackPackage();
                            attackPackage.attacker = casterCharactor;
                            attackPackage.damaged = _T_Bc;
                            attackPackage.atkType = AttackType.MAGIC;
                            attackPackage.damage = _standardReleaseValue;
                            attackPackage.buffer_origin = this;
                            _T_Bc.DoHpChange(attackPackage, true);
                        }
                    }
                    else
                    {
                        _standardAbsorbValue -= pack.damage;
                        pack.damage = 0;
                    }
                    break;
                case BufferInfluenceType.BACK_LIGHT_SHIELD:
                    // While the shield holds, the whole hit is taken off the host and applied to
                    // the caster as ADDITION damage from the original attacker. The breaking hit
                    // is not redirected.
                    if (_standardAbsorbValue <= pack.damage)
                    {
                        pack.damage -= _standardAbsorbValue;
                        _standardAbsorbValue = 0f;
                        UnLoadBuffer();
                    }
                    else
                    {
                        float realabsorb = pack.damage;
                        _standardAbsorbValue -= realabsorb;
                        pack.damage = 0;
                        AttackPackage attackPackage = new AttackPackage();
                        attackPackage.attacker = pack.attacker;
                        attackPackage.damaged = casterCharactor;
                        attackPackage.buffer_origin = this;
                        attackPackage.atkType = AttackType.ADDITION;
                        attackPackage.damage = realabsorb;
                        casterCharactor.DoHpChange(attackPackage, true);
                    }
                    break;

                case BufferInfluenceType.BOUNCE_PP:
                case BufferInfluenceType.BOUNCE_PM:
                case BufferInfluenceType.BOUNCE_PB:
                case BufferInfluenceType.BOUNCE_MP:
                case BufferInfluenceType.BOUNCE_MM:
                case BufferInfluenceType.BOUNCE_MB:
                case BufferInfluenceType.BOUNCE_AP:
                case BufferInfluenceType.BOUNCE_AM:
                case BufferInfluenceType.BOUNCE_AB:
                    // Hits without an attacker, with no one to bounce to, pass through untouched.
                    if (pack.attacker == null)
                    {
                        break; //没有攻击者时，无反击效果
                    }
                    AttackType bounceType = GetBounceDamageType(inftype, pack.atkType);
                    // When the incoming type does not match the variant, nothing is absorbed and
                    // the damage passes unchanged.
                    if (bounceType != AttackType.NONE)
                    {
                        AttackPackage InitiativeAtkPack = new AttackPackage();
                        InitiativeAtkPack.attacker = casterCharactor;
                        InitiativeAtkPack.damaged = pack.attacker;
                        InitiativeAtkPack.buffer_origin = this;
                        InitiativeAtkPack.atkType = bounceType;

                        // The absorbed part is what bounces back. Example: absorb 50 and damage 80
                        // lets 30 through, reflects 50 and unloads. Absorb 100 and damage 30
                        // reflects 30 and leaves 70.
                        if (_standardAbsorbValue <= pack.damage)
                        {
                            pack.damage -= _standardAbsorbValue;
                            InitiativeAtkPack.damage = _standardAbsorbValue;
                            _standardAbsorbValue = 0f;
                            UnLoadBuffer();
                        }
                        else
                        {
                            WordsTip tip = Bom.SpawnWordTip();
                            tip.ShowPicWord("UI_fantan", hostCharactor);
                            _standardAbsorbValue -= pack.damage;
                            InitiativeAtkPack.damage = pack.damage;
                            pack.damage = 0;
                        }
                        pack.attacker.DoHpChange(InitiativeAtkPack, true);
                    }
                    break;
            }
        }

        //卸载buffer
        public override void UnLoadBuffer()
        {
            // Unsubscribes from the same event that LoadBuffer chose for each type, before
            // base.UnLoadBuffer clears the objects and detaches from the host.
            switch (influences[0].infType)
            {
                case BufferInfluenceType.PHYSICS_SHIELD:
                case BufferInfluenceType.MAGIC_SHIELD:
                case BufferInfluenceType.LIGHTLESS_SHIELD:
                case BufferInfluenceType.FUNERAL:
                    hostCharactor.onPostDamageHandler -= BehitHandler;
                    break;

                case BufferInfluenceType.BACK_LIGHT_SHIELD:
                case BufferInfluenceType.BOUNCE_PP:
                case BufferInfluenceType.BOUNCE_PM:
                case BufferInfluenceType.BOUNCE_PB:
                case BufferInfluenceType.BOUNCE_MP:
                case BufferInfluenceType.BOUNCE_MM:
                case BufferInfluenceType.BOUNCE_MB:
                case BufferInfluenceType.BOUNCE_AP:
                case BufferInfluenceType.BOUNCE_AM:
                case BufferInfluenceType.BOUNCE_AB:
                    hostCharactor.onPreDamageHandler -= BehitHandler;
                    break;
            }
            base.UnLoadBuffer();
        }


        //获取反弹伤害类型
        public static AttackType GetBounceDamageType(BufferInfluenceType infType, AttackType type)
        {
            // For PHYSICS and HOLY hits, BOUNCE_PB/AB give BOUNCE, PP/AP give PHYSICS and PM/AM
            // give MAGIC. For MAGIC hits the MB/AB, MP/AP and MM/AM pairs apply. Every other
            // pairing or incoming type returns NONE.
            switch (type)
            {
                case AttackType.PHYSICS:
                    if (infType == BufferInfluenceType.BOUNCE_PB || infType == BufferInfluenceType.BOUNCE_AB)
                    {
                        return AttackType.BOUNCE;
                    }
                    if (infType == BufferInfluenceType.BOUNCE_PP || infType == BufferInfluenceType.BOUNCE_AP)
                    {
                        return AttackType.PHYSICS;
                    }
                    if (infType == BufferInfluenceType.BOUNCE_PM || infType == BufferInfluenceType.BOUNCE_AM)
                    {
                        return AttackType.MAGIC;
                    }
                    break;
                case AttackType.MAGIC:
                    if (infType == BufferInfluenceType.BOUNCE_MB || infType == BufferInfluenceType.BOUNCE_AB)
                    {
                        return AttackType.BOUNCE;
                    }
                    if (infType == BufferInfluenceType.BOUNCE_MP || infType == BufferInfluenceType.BOUNCE_AP)
                    {
                        return AttackType.PHYSICS;
                    }
                    if (infType == BufferInfluenceType.BOUNCE_MM || infType == BufferInfluenceType.BOUNCE_AM)
                    {
                        return AttackType.MAGIC;
                    }
                    break;
                case AttackType.HOLY:
                    if (infType == BufferInfluenceType.BOUNCE_PB || infType == BufferInfluenceType.BOUNCE_AB)
                    {
                        return AttackType.BOUNCE;
                    }
                    if (infType == BufferInfluenceType.BOUNCE_PP || infType == BufferInfluenceType.BOUNCE_AP)
                    {
                        return AttackType.PHYSICS;
                    }
                    if (infType == BufferInfluenceType.BOUNCE_PM || infType == BufferInfluenceType.BOUNCE_AM)
                    {
                        return AttackType.MAGIC;
                    }
                    break;
            }
            return AttackType.NONE;
        }
    }

    /// <summary>
    /// Adds nothing to PropertyInfluenceBuffer, so it behaves exactly like it.
    /// </summary>
    public class IceFireBuffer : PropertyInfluenceBuffer
    {
    }

    //多次对属性造成影响的buffer _预言之力_暗影之云
    public class MultiPIBuffer : PropertyInfluenceBuffer
    {
        /// <summary>
        /// Handle of the next periodic application; replaced each time InfluenceAll schedules
        /// another one.
        /// </summary>
        public EventDelayManger.EventDelay ChangeDelay;
        public float changeTime;
        public float repeatTimes;
        public float remainTimes;
        /// <summary>
        /// Set by EndEffect so a tick already running does not schedule another.
        /// </summary>
        public bool isUnLoad;

        public override void ReadConfigure(BufferData data)
        {
            base.ReadConfigure(data);
            changeTime = data.activeCycle;
            repeatTimes = data.activeTimes;
        }

        public override void BeginEffect()
        {
            // The first application comes after one changeTime, not when the buff loads.
            ChangeDelay = Edm.CreateEvent(InfluenceAll, changeTime);
            remainTimes = repeatTimes;
            isUnLoad = false;
        }

        protected void InfluenceAll()
        {
            foreach (var _T_Influence in influences)
            {
                InfluenceCharactor(_T_Influence);
            }

            // Pre-decrement: repeatTimes 3 applies on three ticks, stopping when remainTimes
            // reaches 0. A value of 0 or 1 still applies once, because BeginEffect always
            // schedules the first tick.
            if (--remainTimes > 0 && !isUnLoad)
            {
                ChangeDelay = Edm.CreateEvent(InfluenceAll, changeTime);
            }
        }

        public override void EndEffect()
        {
            base.EndEffect();
            // Deleting the pending tick and setting isUnLoad together stop all further
            // applications.
            if (ChangeDelay != null)
                Edm.Delete(ChangeDelay);

            isUnLoad = true;
        }

        //卸载buffer
        public override void UnLoadBuffer()
        {
            // The base call may run EndEffect, but only while the host still lists the buff. The
            // delete here also stops the periodic event when it does not.
            base.UnLoadBuffer();
            if (ChangeDelay != null)
                Edm.Delete(ChangeDelay);
        }

        public override void Pause()
        {
            // Checked before base.Pause sets isPause, so both events pause together on the first
            // call only.
            if (!isPause && ChangeDelay != null)
                Edm.Pause(ChangeDelay);
            base.Pause();
        }

        public override void Continue()
        {
            // Checked before base.Continue clears isPause, so both events resume together.
            if (isPause && ChangeDelay != null)
                Edm.Continue(ChangeDelay);
            base.Continue();
        }
    }

    //影响信息
    public partial class Influence
    {
        public BufferInfluenceType infType;
        public float inf_value;
        public float multiplier;
        public bool InfluenceType;
        public int skill_level;
        public List<TransCell> vs_Trans = new List<TransCell>(); //随某种属性增的数值 attr_type value

        public void SetData(DictHeroSkillBuffFactor entity)
        {
            // skill_level is taken from the entity's Id.
            skill_level = entity.Id;
            inf_value = (float) entity.LvRatio;
            multiplier = (float) entity.Plus;
            // True only when Pro is exactly "p".
            InfluenceType = entity.Pro == "p";
            infType = (BufferInfluenceType) entity.BufferFactor;
        }

        public void AddTransCell(DictHeroSkillBuffFactorTransform entity)
        {
            // Each transform entry adds one cell with the entity's type and ratio; GetTransValue
            // on a character reads these cells.
            vs_Trans.Add(new TransCell(entity.TransType, (float) entity.Ratio, 0f));
        }
    }

    public partial class InfluenceValues
    {
        public float oldValue; //基础值
        public float gainValue; //增量值

        public InfluenceValues(float _ptype)
        {
            // oldValue keeps the value passed in; gainValue starts at zero.
            oldValue = _ptype;
            gainValue = 0;
        }
    }
}
