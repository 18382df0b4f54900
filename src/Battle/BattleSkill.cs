/*
 * Holds one battle character's skill: configuration is copied in, then audio, the shout texture
 * and deduplicated particle effects are loaded per once-cast, and each cast is driven by timed
 * events from the shared EventDelayManger. A cast runs BeginCast, an optional wind-up (FrontFill),
 * then BeginCast0, which schedules the anger settlement and every once-cast, then an optional
 * recovery (AfterFill) ending in CastOver, while a separate readyEvent counts down the cooldown
 * that sets isReady. Phase events are kept in delayEvents so that Pause, Continue, Interrupt,
 * Disturb and ClearObj can freeze or cancel them. Init must run before LoadResource and Load,
 * since it caches the managers and builds the once-casts they walk. SelectTarget fills the targets
 * and aim point, and Effect applies a once-cast's hit rolls, curves, buffers and damage to a
 * target list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

#pragma warning disable 0219


namespace Battle
{
	/// <summary>
	/// Cast and Effect route through the virtual Cast0 and Effect0, which do nothing in this class,
	/// so what a once-cast does beyond the shared effect handling comes from overriding them.
	/// </summary>
	public class BattleSkill : ILoader
	{
		public const float SKILL_TYPE_VALUE = 3f;

		//施放技能者
		public BattleCharactor caster;

		//技能施法距离
		public float castRange;
		//技能等级
		public int skillLevel;
		//战斗中实际使用的技能CD
		public float cooldown;
		//未被调整速度时候的CD时间 原始CD时间
		public float baseCooldown;
		//第一次可用前的等待时间
		public float firstCooldown;
		//连续释放
		public ExtraTrigger extraTrigger;
		public EventDelayManger.EventDelay followEvent;
		//是否暂停
		public bool isPaused;
		//预警特效
		public List<GameObject> warnEffectObjs;
		/// <summary>
		/// Parallel to warnEffectObjs. LoadResource0 fills both at the same index, with one entry
		/// per distinct effect path, and each once-cast stores that index in warnEffectIndex.
		/// </summary>
		public List<EffectData> warnEffectDatas;
		//地面特效
		public List<GameObject> groundEffectObjs;
		/// <summary>
		/// Parallel to groundEffectObjs and indexed by groundEffectIndex, the same way as the
		/// warning lists.
		/// </summary>
		public List<EffectData> groundEffectDatas;
		//受击特效
		public List<GameObject> behitEffectObjs;
		/// <summary>
		/// Parallel to behitEffectObjs and indexed by behitEffectIndex, the same way as the warning
		/// lists.
		/// </summary>
		public List<EffectData> behitEffectDatas;
		public List<GameObject> bulletEffectObjs;
		public List<EffectData> bulletEffectDatas;
		//动作
		public string actionName;
		//施法时长
		public float castTime;
		//单次施法的事件列表
		protected List<EventDelayManger.EventDelay> castEvents;
		//CD到达后的准备事件
		public EventDelayManger.EventDelay readyEvent;
		//后摇事件
		protected EventDelayManger.EventDelay afterFillEvent;
		//技能连击的次数
		public int comboCount;
		/// <summary>
		/// Sets caster.hasSpecialSkill in Load. In ExportHandle, a special skill must pass the hit
		/// roll even when its skillType is not 1.
		/// </summary>
		public bool isSpecial;
		//技能类型
		public int skillType;
		//死亡时释放的事件
		public EventDelayManger.EventDelay deadCastEvent;
		/// <summary>
		/// Delay used by DeadCast. ReadConfigure does not set it.
		/// </summary>
		public float deadCastDelay;
		//怒气结算时间
		public float divideTime;
		public EventDelayManger.EventDelay divideEvent;
		/// <summary>
		/// One runtime once-cast per entry of SkillData.onceCasts, rebuilt by ReadConfigure.
		/// ExtraCast always uses the first one.
		/// </summary>
		public List<BattleOnceCast> onceCasts;
		//技能是否可用
		public bool isReady;
		//原始前摇时间
		public float baseFrontTime;
		//原始后摇时间
		public float baseAfterTime;
		//释放总时长
		public float totalTime;
		//跳过前摇
		public bool skipFrontFill;
		//是否施法中
		public bool isCasting;
		//是否已经结算怒气
		public bool isDivided;
		//技能ID
		public int skillId;
		public string skillName;
		//资源是否加载完成
		protected bool isLoaded;

		/// <summary>
		/// Singletons cached by Init. Every other method assumes Init has already run.
		/// </summary>
		protected ResourceManager resourceManager;
		public BattleManager battleManager;
		protected EventDelayManger eventManager;

		/** 音频名字*/
		public string soundName;
		/** 喊话文字*/
		public string wordTextureName;
		//目标点的X坐标
		public float targetPointX;
		public float paramValue;
		//实际生效的等级
		public int effectLevel;
		//前摇时间
		public float frontTime;
		//后摇时间
		public float afterTime;
		public bool configFlag;
		public BattleOnceCast currentCast;
		//前摇事件
		public EventDelayManger.EventDelay frontFillEvent;
		//施法事件
		public EventDelayManger.EventDelay castingEvent;
		/// <summary>
		/// Phase of the current cast: BEFORE_CAST while frontFillEvent is pending, CASTING from
		/// BeginCast0, ALFTER_CAST during recovery, and NONE otherwise.
		/// </summary>
		public SkillState state;
		public AudioManager audioManager;
		// 喊话Sprite
		public Texture2D wordTexture;
		//选中的目标列表
		public List<BattleCharactor> targets = new List<BattleCharactor>();
		//速度
		protected float speed = 1f;
		/// <summary>
		/// Events that Pause, Continue, Interrupt and ClearObj act on. readyEvent and deadCastEvent
		/// are kept out of this list and handled separately.
		/// </summary>
		protected List<EventDelayManger.EventDelay> delayEvents = new List<EventDelayManger.EventDelay>();
		/// <summary>
		/// Projectors advanced by OrderedUpdate and returned to the pool by ClearObj.
		/// </summary>
		protected List<SkillProjector> projectors = new List<SkillProjector>();

		public float Speed {
			get {
				return speed;
			}
			// Rescales the cooldown by speed. If a cooldown countdown is pending, its remaining
			// time shrinks or stretches by the same ratio. A speed of zero or less pins the
			// cooldown at 150.
			set {
				speed = value;
				float newCooldown;
				if (speed <= 0) {
					newCooldown = 150f;
				}
				else {
					newCooldown = baseCooldown / speed;
				}
				if (newCooldown == cooldown) {
					return;
				}
				if (readyEvent != null)
				{
					float remainTime = eventManager.GetEventRemainTime(readyEvent);
					// This still uses the old cooldown, which is why cooldown is only overwritten
					// afterwards. With old 10, new 5 and 6 seconds left, the countdown becomes 3.
					remainTime = newCooldown / cooldown * remainTime;

					eventManager.Delete(readyEvent);
					// A skill that is already ready gets no new countdown, though the old event is
					// still deleted.
					if (!isReady)
					{
						readyEvent = eventManager.CreateEvent(new EventCallback(this.SetReady), remainTime);
					}
				}

				cooldown = newCooldown;
				// When the faster cooldown is shorter than a whole cast, the excess is taken from
				// the wind-up first, then from the recovery; castTime itself is never shortened.
				// Example: cast 2, front 1 and after 1.5 give a total of 4.5. A cooldown of 3
				// leaves an excess of 1.5, so frontTime becomes 0 and afterTime becomes 1.
				if (cooldown < totalTime)
				{
					float temp = totalTime - cooldown;
					if (temp <= baseFrontTime)
					{
						frontTime = baseFrontTime - temp;
						afterTime = baseAfterTime;
					}
					else
					{
						frontTime = 0;
						temp -= baseFrontTime;
						if (temp <= baseAfterTime)
						{
							afterTime = baseAfterTime - temp;
						}
						else
						{
							afterTime = 0;
						}
					}
				}
				else
				{
					// Otherwise both revert to the configured values, undoing any earlier squeeze.
					frontTime = baseFrontTime;
					afterTime = baseAfterTime;
				}
			}
		}

		public virtual bool IsReady {
			get {
				return isReady;
			}
		}

		public virtual bool Revice() {
			return false;
		}

		/// <summary>
		/// skillType is not read from data here, so it must already be set before this runs,
		/// because it selects effectLevel.
		/// </summary>
		public virtual void ReadConfigure(SkillData data) {
			skillId = data.skillId;
			skillName = data.skillName;
			actionName = data.actionName;
			castTime = data.castTime;
			// Types 3 and 4 raise the level used in the buffer hit roll by 20 and 40. Any type
			// outside 0 to 4 leaves effectLevel unchanged.
			switch (skillType)
			{
				case 0:
				case 1:
				case 2:
					effectLevel = skillLevel;
					break;
				case 3:
					effectLevel = skillLevel + 20;
					break;
				case 4:
					effectLevel = skillLevel + 40;
					break;
			}

			//前摇时间
			frontTime = data.frontTime;
			//后摇时间
			afterTime = data.afterTime;
			divideTime = data.divideTime;
			baseFrontTime = data.frontTime;
			baseAfterTime = data.afterTime;
			// Full length of one cast. The Speed setter compares the cooldown against this value.
			totalTime = castTime + baseFrontTime + baseAfterTime;
			//技能施法距离
			castRange = data.castRange;
			//技能Cd时间
			cooldown = data.cooldown;
			baseCooldown = cooldown;
			firstCooldown = data.firstCooldown;
			paramValue = data.paramValue;
			comboCount = data.comboCount;
			isSpecial = data.isSpecial;
			configFlag = data.configFlag;
			castRange = data.castRange;
			// Resets speed without recomputing cooldown, so cooldown equals baseCooldown right
			// after a reconfigure.
			speed = 1;
			extraTrigger = data.extraTrigger;
			castEvents = new List<EventDelayManger.EventDelay>();
			onceCasts = new List<BattleOnceCast>();

			foreach (OnceCast onceCastData in data.onceCasts)
			{
				BattleOnceCast onceCast = new BattleOnceCast();
				// Each once-cast is built with the caster, so caster must already be assigned, as
				// Init does.
				onceCast.Init(onceCastData, this, caster, skillLevel);
				onceCasts.Add(onceCast);
			}
			soundName = data.soundName;
			wordTextureName = data.wordTextureName;
			isLoaded = false;
		}

		/// <summary>
		/// 最佳施放时机
		/// </summary>
		public virtual bool IsBestOpportunity() {
			return true;
		}

		/// <summary>
		/// 初始化配置数据
		/// </summary>
		/// <param name="charactor">施放技能者</param>
		/// <param name="data">技能的原数据</param>
		/// <param name="level">技能等级</param>
		public bool Init(BattleCharactor charactor, SkillData data, int level) {
			// The managers and the level are set before ReadConfigure, because the once-casts and
			// effectLevel are derived from them.
			caster = charactor;
			resourceManager = ResourceManager.GetInstance();
			battleManager = BattleManager.GetInstance();
			eventManager = EventDelayManger.GetInstance();
			audioManager = AudioManager.Instance;
			skillLevel = level;
			ReadConfigure(data);

			return true;
		}

		/// <summary>
		/// Starts loading audio, the shout texture, buffer resources and then effects. isLoaded
		/// only becomes true at the end of LoadResource0, and LoadComplete also waits on every
		/// buffer.
		/// </summary>
		public virtual bool LoadResource() {
			isLoaded = false;
			//加载技能音乐
			if (soundName != null && soundName != string.Empty)
			{
				audioManager.LoadAudioResource(soundName);
			}
			//加载技能喊话
			if (skillType == 0 && wordTextureName != null && wordTextureName != string.Empty && caster.camp == CampType.PLAYER)
			{
				// The shout texture is fetched only for skillType 0 on the player's side.
				// BeginCast0 shows it whenever it is not null.
				wordTexture = resourceManager.GetSkillWordTexture(wordTextureName);
			}

			foreach (BattleOnceCast onceCast in onceCasts)
			{
				foreach (BattleBuffer buffer in onceCast.buffers)
				{
					buffer.LoadResource();
				}
			}
			LoadResource0();

			return true;
		}

		/// <summary>
		/// LoadResource方法的具体实现都放在这个函数里面
		/// </summary>
		public void LoadResource0() {
			// These lists are recreated on every call, so objects from an earlier load drop out of
			// them.
			warnEffectObjs = new List<GameObject>();
			warnEffectDatas = new List<EffectData>();

			behitEffectObjs = new List<GameObject>();
			behitEffectDatas = new List<EffectData>();

			groundEffectObjs = new List<GameObject>();
			groundEffectDatas = new List<EffectData>();

			List<string> warnPaths = new List<string>();
			List<string> behitPaths = new List<string>();
			List<string> groundPaths = new List<string>();
			foreach (BattleOnceCast onceCast in onceCasts)
			{
				if (onceCast.soundName != null && onceCast.soundName != string.Empty)
				{
					audioManager.LoadAudioResource(onceCast.soundName);
				}

				// 音效
				if (onceCast.hitSoundName != null && onceCast.hitSoundName != string.Empty)
				{
					audioManager.LoadAudioResource(onceCast.hitSoundName);
				}

				// 预警特效
				if (onceCast.warnEffect != null)
				{
					string path = onceCast.warnEffect.path;
					// Effects are deduplicated by path. Two once-casts with the same warning path
					// share index 0, while a third with a new path gets index 1 and one more
					// instantiated object.
					int index = warnPaths.IndexOf(path);
					if (index != -1)
					{
						onceCast.warnEffectIndex = index;
					}
					else
					{
						index = warnPaths.Count;
						warnPaths.Add(path);

						onceCast.warnEffectIndex = index;

						warnEffectObjs.Add(null);
						warnEffectDatas.Add(onceCast.warnEffect);

						// The path must contain ".swf:". The part before it names the swf loaded
						// here; if IndexOf returned -1, Substring would throw.
						path = path.Substring(0, path.IndexOf(".swf:"));
						resourceManager.LoadSwf(path);
						GameObject effectObj;
						battleManager.CreateParticlePref(caster.transform, out effectObj, warnEffectDatas[index].path, warnEffectDatas[index].prefParam);
						warnEffectObjs[index] = effectObj;
					}
				}

				// 受击特效
				if (onceCast.behitEffect != null)
				{
					string path = onceCast.behitEffect.path;
					int index = behitPaths.IndexOf(path);
					if (index != -1)
					{
						onceCast.behitEffectIndex = index;
					}
					else
					{
						index = behitPaths.Count;
						behitPaths.Add(path);

						onceCast.behitEffectIndex = index;

						behitEffectObjs.Add(null);
						behitEffectDatas.Add(onceCast.behitEffect);

						path = path.Substring(0, path.IndexOf(".swf:"));
						resourceManager.LoadSwf(path);
						GameObject effectObj;
						battleManager.CreateParticlePref(caster.transform, out effectObj, behitEffectDatas[index].path, behitEffectDatas[index].prefParam);
						behitEffectObjs[index] = effectObj;
					}
				}

				// 地面特效
				if (onceCast.groundEffect != null)
				{
					string path = onceCast.groundEffect.path;
					int index = groundPaths.IndexOf(path);
					if (index != -1)
					{
						onceCast.groundEffectIndex = index;
					}
					else
					{
						index = groundPaths.Count;
						groundPaths.Add(path);

						onceCast.groundEffectIndex = index;

						groundEffectObjs.Add(null);
						groundEffectDatas.Add(onceCast.groundEffect);

						path = path.Substring(0, path.IndexOf(".swf:"));
						resourceManager.LoadSwf(path);
						GameObject effectObj;
						battleManager.CreateParticlePref(caster.transform, out effectObj, groundEffectDatas[index].path, groundEffectDatas[index].prefParam);
						groundEffectObjs[index] = effectObj;
					}
				}
			}

			// Set only after every effect of every once-cast has been created.
			isLoaded = true;
		}

		//加载完成？
		public bool LoadComplete() {
			if (!isLoaded)
			{
				return false;
			}

			// Buffers load on their own, and a single incomplete buffer keeps the whole skill
			// reported as not loaded.
			foreach (BattleOnceCast onceCast in onceCasts)
			{
				foreach (BattleBuffer buffer in onceCast.buffers)
				{
					if (!buffer.LoadComplete())
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Arms the skill for battle: it becomes ready at once or after firstCooldown. Each
		/// once-cast is then given a camp relative to the caster.
		/// </summary>
		public virtual void Load() {
			if (isSpecial)
			{
				caster.hasSpecialSkill = true;
			}
			//如果技能冷却为0
			if (firstCooldown <= 0)
			{
				//设置准备好
				SetReady();
			} else {
				readyEvent = eventManager.CreateEvent(new EventCallback(this.SetReady), firstCooldown);
			}

			foreach (BattleOnceCast onceCast in onceCasts)
			{
				SkillSelector selector = onceCast.selector;
				TargetType targetType = selector.targetType;

				CampType camp = CampType.NONE;
				// Any caster camp other than PLAYER counts as the rival side. For a rival caster,
				// an enemy-targeting once-cast gets PLAYER and a friendly or self one gets RIVAL.
				// NONE stays CampType.NONE.
				switch (targetType)
				{
					case TargetType.NONE:
						break;
					//全部
					case TargetType.ALL:
						camp = CampType.BOTH;
						break;
					//敌人
					case TargetType.ENERMY:
						if (caster.camp == CampType.PLAYER)
						{
							camp = CampType.RIVAL;
						}
						else
						{
							camp = CampType.PLAYER;
						}
						break;
					//队友
					case TargetType.FRIEND:
					case TargetType.SELF:
						if (caster.camp == CampType.PLAYER)
						{
							camp = CampType.PLAYER;
						}
						else
						{
							camp = CampType.RIVAL;
						}
						break;
				}
				onceCast.camp = camp;
			}
		}

		public CampType GetCorrectCamp(CampType camp) {
			// Only PLAYER and RIVAL are swapped for a reversed caster; BOTH and NONE pass through
			// unchanged.
			if (caster.isReversed)
			{
				if (camp == CampType.PLAYER || camp == CampType.RIVAL)
				{
					return CampTool.Reverse(camp);
				}
			}

			return camp;
		}

		/// <summary>
		/// 处理角色死亡的技能
		/// </summary>
		public virtual void DeadCast(BattleCharactor dead, BattleCharactor killer) {
			// Schedules ExtraCast after deadCastDelay. ClearObj cancels this event.
			deadCastEvent = eventManager.CreateEvent(new EventCallback(this.ExtraCast), deadCastDelay);
		}

		public void ExtraCast() {
			// Fires only the first once-cast, so onceCasts must not be empty.
			Cast(onceCasts[0]);
		}

		public virtual void OrderedUpdate(float deltaTime) {
			// Prunes destroyed or inactive projectors before updating, then rechecks each one
			// after its update, since an update can deactivate it. RemoveAt(i--) keeps the index
			// on the element that shifted down.
			if (projectors != null && projectors.Count > 0)
			{
				for (int i = 0; i < projectors.Count; i++)
				{
					if (projectors[i] == null || !projectors[i].gameObject.activeInHierarchy)
					{
						projectors.RemoveAt(i--);
					}
				}

				for (int i = 0; i < projectors.Count; i++)
				{
					projectors[i].OrderedUpdate(deltaTime);
					// Guards against the list having shrunk during the update.
					if (i < projectors.Count)
					{
						if (projectors[i] == null || !projectors[i].gameObject.activeInHierarchy)
						{
							projectors.RemoveAt(i--);
						}
					}
				}
			}
		}

		/// <summary>
		/// 暂停
		/// </summary>
		public virtual void Pause() {
			// Repeated calls do nothing until Continue. Dead or null entries are dropped during
			// the walk, with i-- so the next element is not skipped.
			if (isPaused)
			{
				return;
			}
			isPaused = true;

			for (int i = 0; i < delayEvents.Count; i++)
			{
				if (delayEvents[i] == null || delayEvents[i].lifeCircle == EventDelayManger.EventLifeCircle.DEATH)
				{
					delayEvents.RemoveAt(i);
					i--;
				}
				else
				{
					eventManager.Pause(delayEvents[i]);
				}
			}

			// readyEvent is not in delayEvents, so the cooldown countdown is paused here
			// explicitly.
			if (readyEvent != null)
			{
				eventManager.Pause(readyEvent);
			}
		}

		/// <summary>
		/// 继续
		/// </summary>
		public virtual void Continue() {
			// Mirror of Pause: resumes what Pause froze and drops dead entries the same way.
			if (!isPaused)
			{
				return;
			}
			isPaused = false;

			for (int i = 0; i < delayEvents.Count; i++)
			{
				if (delayEvents[i] == null || delayEvents[i].lifeCircle == EventDelayManger.EventLifeCircle.DEATH)
				{
					delayEvents.RemoveAt(i);
					i--;
				}
				else
				{
					eventManager.Continue(delayEvents[i]);
				}
			}

			if (readyEvent != null)
			{
				eventManager.Continue(readyEvent);
			}
		}

		/// <summary>
		/// Cancels a cast in any phase, then restarts a full cooldown from the moment of
		/// interruption rather than from BeginCast.
		/// </summary>
		public virtual void Interrupt() {
			if (frontFillEvent != null)
			{
				delayEvents.Remove(frontFillEvent);
				eventManager.Delete(frontFillEvent);
			}
			if (castingEvent != null)
			{
				eventManager.Delete(castingEvent);
				delayEvents.Remove(castingEvent);
			}
			if (afterFillEvent != null)
			{
				eventManager.Delete(afterFillEvent);
				delayEvents.Remove(afterFillEvent);
			}
			if (divideEvent != null)
			{
				eventManager.Delete(divideEvent);
				delayEvents.Remove(divideEvent);
			}
			foreach (EventDelayManger.EventDelay delayEvent in castEvents)
			{
				if (delayEvent != null)
				{
					eventManager.Delete(delayEvent);
				}
			}

			// A type 0 skill interrupted before CastDivide still resets the caster's anger to
			// initAnger, as CastDivide would have done.
			if (skillType == 0 && !isDivided)
			{
				caster.SetAnger(caster.initAnger);
			}

			state = SkillState.NONE;
			castEvents.Clear();
			isCasting = false;
			//开始CD
			ResetCooldown();
			isDivided = false;
		}

		/// <summary>
		/// Cancels the current cast like Interrupt but leaves anger and cooldown alone. The ready
		/// countdown is dropped, the skill is marked ready immediately, and skipFrontFill makes the
		/// next FrontFill skip the wind-up.
		/// </summary>
		public virtual void Disturb() {
			if (frontFillEvent != null)
			{
				delayEvents.Remove(frontFillEvent);
				eventManager.Delete(frontFillEvent);
			}
			if (divideEvent != null)
			{
				eventManager.Delete(divideEvent);
			}
			if (afterFillEvent != null)
			{
				eventManager.Delete(afterFillEvent);
				delayEvents.Remove(afterFillEvent);
			}
			if (castingEvent != null)
			{
				eventManager.Delete(castingEvent);
				delayEvents.Remove(castingEvent);
			}
			foreach (EventDelayManger.EventDelay delayEvent in castEvents)
			{
				if (delayEvent != null)
				{
					eventManager.Delete(delayEvent);
				}
			}
			state = SkillState.NONE;
			foreach (EventDelayManger.EventDelay delayEvent in castEvents)
			{
				if (delayEvent != null)
				{
					eventManager.Delete(delayEvent);
					delayEvents.Remove(delayEvent);
				}
			}
			castEvents.Clear();
			if (readyEvent != null)
			{
				eventManager.Delete(readyEvent);
			}
			skipFrontFill = true;
			isReady = true;
			isDivided = false;
			isCasting = false;
		}

		//条件监测
		public virtual bool ConditionDetect(out float offset) {
			// Returns true only when the battle is running, the skill is ready, a type 0 skill has
			// full anger, and the nearest enemy is within castRange; in that case the caster is
			// turned toward the target.
			if (battleManager.battleState != BattleStateType.BATTLING || !isReady)
			{
				offset = 0;
				return false;
			}
			if (skillType == 0 && caster.anger != caster.maxAnger)
			{
				offset = 0;
				return false;
			}
			float distance;
			//取得最近的敌方角色
			BattleCharactor target = battleManager.GetNeareast(caster, caster.enemyCamp, out distance);
			if (target == null)
			{
				offset = 0;
				return false;
			}

			if (distance <= castRange)
			{
				caster.CorrectDirection(caster.position.x < target.position.x);
				offset = 0;
				return true;
			}
			// Out of range, offset carries the distance signed toward the target, positive when
			// the target has the greater x. Caster at 2, target at 7, reported distance 5 and
			// castRange 3 give an offset of 5 and a result of false.
			if (caster.position.x < target.position.x)
			{
				offset = distance;
			}
			else
			{
				offset = -distance;
			}

			return false;
		}

		/// <summary>
		/// FrontFill may run BeginCast0 synchronously. The cooldown then restarts at the start of
		/// the cast, so it runs alongside the cast itself.
		/// </summary>
		public virtual void BeginCast() {
			isDivided = false;
			isCasting = true;
			FrontFill();
			ResetCooldown();
		}

		public void FrontFill() {
			// A zero wind-up, or a pending skip from Disturb, starts casting at once. The skip
			// flag is consumed here.
			if (frontTime <= 0 || skipFrontFill)
			{
				skipFrontFill = false;
				BeginCast0();
				return;
			}
			state = SkillState.BEFORE_CAST;
			frontFillEvent = eventManager.CreateEvent(new EventCallback(this.BeginCast0), frontTime);
			delayEvents.Add(frontFillEvent);
		}

		public void AfterFill() {
			// Runs when castingEvent fires after castTime. A zero after time ends the cast
			// immediately.
			if (afterTime <= 0)
			{
				CastOver();
				return;
			}
			afterFillEvent = eventManager.CreateEvent(new EventCallback(this.CastOver), afterTime);
			state = SkillState.ALFTER_CAST;
			delayEvents.Add(afterFillEvent);
		}

		/// <summary>
		/// castTime, divideTime and every once-cast delay are measured from this call, that is,
		/// after the wind-up.
		/// </summary>
		protected virtual void BeginCast0() {
			if (soundName != null && soundName != string.Empty)
			{
				audioManager.Play(soundName);
			}

			//技能喊话
			if (wordTexture != null)
			{
				battleManager.ShowBattleWord(wordTexture);
			}
			caster.animPlayer.Play(actionName, false);

			state = SkillState.CASTING;
			castingEvent = eventManager.CreateEvent(new EventCallback(this.AfterFill), castTime);
			delayEvents.Add(castingEvent);

			// Events left from an earlier cast are deleted before new ones are scheduled, so they
			// cannot fire during this cast.
			foreach (EventDelayManger.EventDelay delayEvent in castEvents)
			{
				if (delayEvent != null)
				{
					eventManager.Delete(delayEvent);
				}
			}
			castEvents.Clear();
			divideEvent = eventManager.CreateEvent(new EventCallback(this.CastDivide), divideTime);
			for (int i = 0; i < onceCasts.Count; i++)
			{
				// Each once-cast runs its own CastOnce after its delay. Tracking the event in both
				// lists lets Interrupt cancel it and Pause freeze it.
				EventDelayManger.EventDelay delayEvent = eventManager.CreateEvent(new EventCallback(onceCasts[i].CastOnce), onceCasts[i].delay);
				castEvents.Add(delayEvent);
				delayEvents.Add(delayEvent);
			}

			delayEvents.Add(divideEvent);
		}

		/// <summary>
		/// Type 0 skills spend anger by resetting it to initAnger, while other types grant the
		/// caster 100 anger. isDivided tells Interrupt whether this has already happened.
		/// </summary>
		public void CastDivide() {
			if (skillType != 0)
			{
				caster.AddAnger(100f);
			}
			else
			{
				caster.SetAnger(caster.initAnger);
			}
			isDivided = true;
		}

		public virtual void Cast(BattleOnceCast onceCast) {
			Cast0(onceCast);
		}

		protected virtual void Cast0(BattleOnceCast onceCast) {
		}

		/// <summary>
		/// Applies a once-cast's shared consequences in a fixed order: hook, sound, interrupting
		/// targets, one hit roll per target, target curves, the caster's own curve, ground effect,
		/// buffers, then damage.
		/// </summary>
		public virtual void Effect(BattleOnceCast onceCast, List<BattleCharactor> targetList) {
			Effect0(onceCast, targetList);
			if (onceCast.soundName != null && onceCast.soundName != string.Empty)
			{
				audioManager.Play(onceCast.soundName);
			}
			//技能导致打断
			if (onceCast.causeInterrupt)
			{
				CauseInterrupt();
			}

			bool hasBuffer = onceCast.buffers != null && onceCast.buffers.Count > 0;
			// hitList is filled only when the once-cast has buffers. It holds one entry per target
			// in targetList order, so it is indexed in parallel with targetList.
			List<bool> hitList = new List<bool>();
			if (hasBuffer)
			{
				foreach (BattleCharactor target in targetList)
				{
					// Buffer hit chance is baseRate + (1 - baseRate) * ((effectLevel +
					// levelFactor) / (target.level + levelFactor))^3. With equal levels the ratio
					// is 1 and the roll always succeeds. A caster level above the target's pushes
					// the rate past 1, and a lower one pulls it toward baseRate.
					float ratio = (effectLevel + onceCast.levelFactor) / (target.level + onceCast.levelFactor);
					ratio = Mathf.Pow(ratio, 3);
					float rate = onceCast.baseRate + (1 - onceCast.baseRate) * ratio;
					if (BattleRandom.Next01 <= rate)
					{
						hitList.Add(true);
					}
					else
					{
						hitList.Add(false);
					}
				}
			}
			if (onceCast.targetCurve != BulletType.NONE)
			{
				for (int i = 0; i < targetList.Count; i++)
				{
					BattleCharactor target = targetList[i];
					if (target == null || target.isDead || target.isHidden)
						continue;
					if ((target.isMagicImmune && onceCast.attackType == AttackType.MAGIC) || (target.isPhysicsImmune && onceCast.attackType == AttackType.PHYSICS))
						continue;
					// Without buffers the curve always applies; with buffers, only targets whose
					// roll succeeded are moved.
					if (!hasBuffer || hitList[i])
					{
						target.MoveByCurve(onceCast.targetCurve, false, caster.faceRight);
					}
				}
			}
			caster.MoveByCurve(onceCast.selfCurve, true, caster.faceRight);
			// An index of -1 skips the ground effect. LoadResource0 assigns a valid index to every
			// once-cast that has a ground effect.
			if (onceCast.groundEffectIndex != -1)
			{
				CreateGroundEffect(onceCast);
			}

			if (onceCast.buffers != null && onceCast.buffers.Count > 0)
			{
				LoadBuffer(onceCast, targetList, hitList);
			}
			ExportHandle(onceCast, targetList);
		}

		protected virtual void Effect0(BattleOnceCast onceCast, List<BattleCharactor> targetList) {
		}

		/// <summary>
		/// Returns each effect object's pool entry and destroys it, then releases the swf behind
		/// each recorded path. Each distinct path was loaded once, so it is unloaded once.
		/// </summary>
		public virtual void UnloadResource() {
			isLoaded = false;
			foreach (GameObject effectObj in warnEffectObjs)
			{
				ObjectPoolManager.DestoryObjOfPool(effectObj);
				UnityEngine.Object.Destroy(effectObj);
			}
			warnEffectObjs.Clear();

			foreach (GameObject effectObj in groundEffectObjs)
			{
				ObjectPoolManager.DestoryObjOfPool(effectObj);
				UnityEngine.Object.Destroy(effectObj);
			}
			groundEffectObjs.Clear();

			foreach (GameObject effectObj in behitEffectObjs)
			{
				ObjectPoolManager.DestoryObjOfPool(effectObj);
				UnityEngine.Object.Destroy(effectObj);
			}
			behitEffectObjs.Clear();

			if (soundName != null && soundName != string.Empty)
			{
				audioManager.UnloadAudioResource(soundName);
			}
			//技能喊话取消加载
			if (wordTextureName != null && wordTextureName != string.Empty)
			{
				// Unlike loading, this runs for any skill type or camp that has a shout name.
				wordTexture = null;
				resourceManager.DeleteBattleWordTexture(wordTextureName);
			}

			foreach (EffectData effectData in warnEffectDatas)
			{
				string path = effectData.path;
				path = path.Substring(0, path.IndexOf(".swf:"));
				resourceManager.UnloadSwf(path);
			}

			foreach (EffectData effectData in groundEffectDatas)
			{
				string path = effectData.path;
				path = path.Substring(0, path.IndexOf(".swf:"));
				resourceManager.UnloadSwf(path);
			}

			foreach (EffectData effectData in behitEffectDatas)
			{
				string path = effectData.path;
				path = path.Substring(0, path.IndexOf(".swf:"));
				resourceManager.UnloadSwf(path);
			}

			foreach (BattleOnceCast onceCast in onceCasts)
			{
				foreach (BattleBuffer buffer in onceCast.buffers)
				{
					buffer.UnloadResource();
				}
			}
		}

		/// <summary>
		/// 清除技能逻辑相关的操作
		/// </summary>
		public virtual void ClearObj() {
			// Cancels every tracked event plus the cooldown and death-cast events, returns
			// projectors to the pool and clears the flags. isReady ends false, so the skill stays
			// unusable until something sets it ready again.
			foreach (EventDelayManger.EventDelay delayEvent in delayEvents)
			{
				eventManager.Delete(delayEvent);
			}
			delayEvents.Clear();
			if (readyEvent != null)
			{
				eventManager.Delete(readyEvent);
			}
			if (deadCastEvent != null)
			{
				eventManager.Delete(deadCastEvent);
			}
			foreach (SkillProjector projector in projectors)
			{
				ObjectPoolManager.Unspawn(projector.gameObject);
			}
			projectors.Clear();

			skipFrontFill = false;
			isDivided = false;
			isReady = false;
			isCasting = false;
		}

		/// <summary>
		/// 技能施法结束
		/// </summary>
		protected virtual void CastOver() {
			// Ends the cast and lets the caster choose its next action.
			state = SkillState.NONE;
			isCasting = false;
			isDivided = false;
			caster.CheckWhatToDo();
		}

		/// <summary>
		/// 重新计算技能CD
		/// </summary>
		protected void ResetCooldown() {
			// Any pending countdown is replaced, so only one readyEvent exists at a time. It runs
			// for the speed-adjusted cooldown.
			if (readyEvent != null)
			{
				eventManager.Delete(readyEvent);
			}
			isReady = false;
			readyEvent = eventManager.CreateEvent(new EventCallback(SetReady), cooldown);
		}

		protected void SetReady() {
			isReady = true;
		}

		/// <summary>
		/// 清理垃圾数据
		/// </summary>
		protected void ClearUpDelayList() {
			// Removes entries whose event has died. Every entry must be non-null here, whereas
			// Pause and Continue also drop nulls.
			for (int i = 0; i < delayEvents.Count; i++)
			{
				if (delayEvents[i].lifeCircle == EventDelayManger.EventLifeCircle.DEATH)
				{
					delayEvents.RemoveAt(i--);
				}
			}
		}

		protected virtual void OnDisappearProject(SkillProjector projector) {

		}

		/// <summary>
		/// 在目标上显示被击中效果
		/// </summary>
		public void ShowBehitEffect(BattleCharactor target, GameObject effectPrefab, BufferPositionType positionType, float duration) {
			// A missing prefab is logged with the caster and action names, and nothing is shown.
			if (effectPrefab == null)
			{
				Debug.LogError(caster.charactorName + ": " + actionName + " behit particle null");
				return;
			}

			GameObject effect = battleManager.SpawnParticleWorld(effectPrefab);
			Vector3 scale = target.transform.localScale;

			// The effect takes the target's scale, but its x sign follows the caster's facing, so
			// it mirrors with the attacker rather than the target.
			if (caster.faceRight)
			{
				scale.x = Mathf.Abs(scale.x);
			}
			else
			{
				scale.x = -Mathf.Abs(scale.x);
			}
			effect.transform.localScale = scale;
			// Parented to the target so it follows it, placed at the target's hit point for
			// positionType, and returned to the pool after duration.
			effect.transform.parent = target.transform;

			Vector3 localPosition = target.GetBehitChildPoint(positionType);
			effect.transform.localPosition = localPosition;
			//显示特效
			effect.SetActive(true);
			//特效存活时间
			ObjectPoolManager.Unspawn(effect, duration);
		}


		/// <summary>
		/// targetList and hitList are parallel. index advances before the skip test, so skipped
		/// targets still use up their hitList slot.
		/// </summary>
		public void LoadBuffer(BattleOnceCast onceCast, List<BattleCharactor> targetList, List<bool> hitList) {
			int index = -1;
			foreach (BattleCharactor target in targetList) {
				index++;
				if (target == null || target.isOut || target.isDead || target.isHidden) {
					continue;
				}
				if (hitList[index]) {
					foreach (BattleBuffer buffer in onceCast.buffers) {
						bool canAdd = true;
						// A control-immune target refuses any buffer with a LOST, MISSING, STUN,
						// NIHILITY or SILENCE influence and shows a tip instead. Other buffers of
						// the same once-cast still apply.
						if (target.isControlImmune) {
							foreach (Influence influence in buffer.influences) {
								if (influence.influenceType == BufferInfluenceType.LOST || influence.influenceType == BufferInfluenceType.MISSING ||
								    influence.influenceType == BufferInfluenceType.STUN || influence.influenceType == BufferInfluenceType.NIHILITY ||
								    influence.influenceType == BufferInfluenceType.SILENCE) {
									//显示图标信息
									WordsTip wordsTip = battleManager.SpawnWordTip();
									wordsTip.ShowPicWord("UI_wmz", target);
									canAdd = false;
									break;
								}
							}
						}
						if (canAdd) {
							//克隆buffer
							BattleBuffer clone = buffer.Clone();
							clone.LoadBuffer(caster, target);
						}
					}
				} else {
					WordsTip wordsTip = battleManager.SpawnWordTip();
					wordsTip.ShowPicWord("UI_wmz", target);
				}
			}
		}

		public void CauseInterrupt() {
			// Acts on the targets field from the last SelectTarget, not on the list passed to
			// Effect. Dead, out, hidden and control-immune targets are skipped.
			foreach (BattleCharactor target in targets) {
				if (target.isDead || target.isOut || target.isHidden || target.isControlImmune) {
					continue;
				}
				target.Interrupt();
			}
		}


		public virtual void ExportHandle(BattleOnceCast onceCast, List<BattleCharactor> targetList) {
			AttackType attackType = onceCast.attackType;

			if (attackType == AttackType.NONE) {
				return;
			}
			// The amount is the once-cast's base value plus a caster value keyed by transType and
			// skillLevel. A total of exactly zero skips all targets, including their hit effects.
			float value = onceCast.baseValue + caster.GetTransValue(onceCast.transType, skillLevel);
			if (value == 0) {
				return;
			}
			foreach (BattleCharactor target in targetList) {
				if (target == null || target.isOut || target.isDead || target.isHidden) {
					continue;
				}
				if (onceCast.behitEffectIndex != -1) {
					ShowBehitEffect(target, behitEffectObjs[onceCast.behitEffectIndex], onceCast.behitPosition, onceCast.behitEffect.duration);
				}

				switch (attackType) {
					case AttackType.PHYSICS:
					case AttackType.MAGIC:
					case AttackType.ADDITION:
					case AttackType.HOLY:
						AttackPackage package = new AttackPackage();
						package.attacker = caster;
						package.target = target;
						package.attackType = onceCast.attackType;
						package.value = value;
						package.skill = this;

						// Friendly or self-targeted once-casts, and any skill whose type is not 1
						// and which is not special, land without a roll and gain
						// caster.damageBonus: a bonus of 0.25 turns 100 into 125. Otherwise the
						// roll must pass hitRate * (1 - dodgeRate); for example, 0.9 and 0.2 give
						// 0.72. A miss only shows a tip.
						if (onceCast.selector.targetType == TargetType.FRIEND || onceCast.selector.targetType == TargetType.SELF || (skillType != 1 && !isSpecial))
						{
							package.value = value * (1 + caster.damageBonus);
							target.DoHpChange(package, true);
						}
						// 命中判定
						else if (BattleRandom.Next01 <= caster.hitRate * (1 - target.dodgeRate))
						{
							target.DoHpChange(package, true);
						}
						else
						{
							WordsTip wordsTip = battleManager.SpawnWordTip();
							wordsTip.ShowPicWord("UI_shanbi", target);
						}
						break;
					case AttackType.ANGER_CHANGE:
						// Anger changes are truncated to int, so 12.7 adds 12.
						target.AddAnger((int)value, true);
						break;
				}
			}
		}

		/// <summary>
		/// Returns a point at distance ahead of the caster's centre in its facing direction. x 5,
		/// centerOffset 1 and distance 3 give 9 facing right and 1 facing left.
		/// </summary>
		public float DistanceToPoint(float distance) {
			float pointX;
			if (caster.faceRight)
			{
				pointX = caster.transform.localPosition.x + caster.centerOffset + distance;
			}
			else
			{
				pointX = caster.transform.localPosition.x - caster.centerOffset - distance;
			}
			return pointX;
		}

		/// <summary>
		/// SAME_AS_BEFORE returns before targets or targetPointX are touched, reusing the previous
		/// once-cast's selection.
		/// </summary>
		protected void SelectTarget(BattleOnceCast onceCast) {
			SkillSelector selector = onceCast.selector;
			BattleCharactor target = null;
			SelectTargetStrategy strategy = selector.strategy;
			// 同上一个施法的选择目标策略
			if (strategy == SelectTargetStrategy.SAME_AS_BEFORE)
			{
				return;
			}

			// Default aim point. Strategies centred on a chosen character move it onto that
			// character's x, and CreateGroundEffect places the ground effect there.
			targetPointX = DistanceToPoint(onceCast.distance);
			targets.Clear();
			TargetType targetType = selector.targetType;
			CampType camp;
			// The camp comes from the caster's current camp and enemyCamp, not from the camp Load
			// stored on the once-cast. SELF selects the caster alone, and NONE selects nothing.
			switch (targetType)
			{
				// 无效果
				case TargetType.NONE:
					return;
				// 双方
				case TargetType.ALL:
					camp = CampType.BOTH;
					break;
				// 敌人
				case TargetType.ENERMY:
					camp = caster.enemyCamp;
					break;
				// 友军
				case TargetType.FRIEND:
					camp = caster.camp;
					break;
				// 自己
				case TargetType.SELF:
					targets.Add(caster);
					return;
				default:
					return;
			}
			switch (strategy)
			{
				// 最近的目标
				case SelectTargetStrategy.NEAREST:
					float nearestDistance;
					target = battleManager.GetNeareast(caster, camp, out nearestDistance);
					if (target != null)
						targets.Add(target);
					break;
				// 血量比例最少的目标
				case SelectTargetStrategy.HP_RATIO_LEAST:
					target = battleManager.GetHpRatioLeast(caster, camp);
					if (target != null)
						targets.Add(target);
					break;
				// 血量最少的目标
				case SelectTargetStrategy.HP_LEAST:
					target = battleManager.GetHpLeast(caster, camp);
					if (target != null)
						targets.Add(target);
					break;
				// 随机目标
				case SelectTargetStrategy.RANDOM:
					target = battleManager.GetRandom(camp);
					if (target != null)
						targets.Add(target);
					break;
				// 最需要怒气的目标
				case SelectTargetStrategy.MOST_NEED_ANGER:
					target = battleManager.GetMostNeedAnger(camp);
					if (target != null)
						targets.Add(target);
					break;
				// 范围内血量比例最少的目标
				case SelectTargetStrategy.RANGE_HP_RATIO_LEAST:
					float pointX = DistanceToPoint(onceCast.distance);
					target = battleManager.GetRangeHpRadioLeast(caster, camp, pointX, onceCast.range);
					if (target != null)
						targets.Add(target);
					break;
				// 最近目标范围内非智力型的目标
				case SelectTargetStrategy.ATTRIBUTE_SA:
					float attributeDistance;
					target = battleManager.GetNeareast(caster, camp, out attributeDistance);
					if (target != null)
					{
						targetPointX = target.position.x;
						List<BattleCharactor> rangeList = battleManager.GetCharactorByRange(targetPointX, onceCast.range, camp);
						foreach (BattleCharactor charactor in rangeList)
						{
							if (charactor.attributeType != AttributeType.INTELLIGENCE)
							{
								targets.Add(charactor);
							}
						}
					}
					break;
				// 阵营内全部
				case SelectTargetStrategy.ALL:
					// Several strategies replace targets with the list returned by battleManager
					// instead of filling the existing list.
					targets = battleManager.GetCharactorsByCamp(camp);
					break;
				// 范围内血量最少的目标
				case SelectTargetStrategy.RANGE_HP_LEAST:
					targets = battleManager.GetCharactorByRange(DistanceToPoint(onceCast.distance), onceCast.range, camp);
					BattleCharactor leastHpTarget = null;
					// The range query is narrowed to the single lowest-hp character; an empty
					// range leaves targets empty.
					double leastHp = double.MaxValue;
					foreach (BattleCharactor charactor in targets)
					{
						if (charactor.hp < leastHp)
						{
							leastHp = charactor.hp;
							leastHpTarget = charactor;
						}
					}
					targets.Clear();
					if (leastHpTarget != null)
						targets.Add(leastHpTarget);
					break;
				// 范围内目标
				case SelectTargetStrategy.RANGE:
					targets = battleManager.GetCharactorByRange(DistanceToPoint(onceCast.distance), onceCast.range, camp);
					break;
				// 智力最高的目标
				case SelectTargetStrategy.HIGHEST_INTELLIGENCE:
					target = battleManager.GetHighestIntel(caster, camp);
					if (target != null)
						targets.Add(target);
					break;
				// 最近目标附近列表
				case SelectTargetStrategy.RANGE_NEAREST_CENTER:
					float centerDistance;
					// 获取最近目标
					target = battleManager.GetNeareast(caster, camp, out centerDistance);
					if (target != null)
					{
						// 获取最近目标的坐标
						targetPointX = target.position.x;
						targets = battleManager.GetCharactorByRange(targetPointX, onceCast.range, camp);
					}
					break;
				// 随机目标附近列表
				case SelectTargetStrategy.RANGE_RANDOM_CENTER:
					target = battleManager.GetRandom(camp);
					if (target != null)
					{
						targetPointX = target.position.x;
						targets = battleManager.GetCharactorByRange(targetPointX, onceCast.range, camp);
					}
					break;
				// 最快目标
				case SelectTargetStrategy.FAST:
					target = battleManager.GetFast(caster, camp);
					if (target != null)
						targets.Add(target);
					break;
				// 最快目标附近列表
				case SelectTargetStrategy.RANGE_FAST_CENTER:
					target = battleManager.GetFast(caster, camp);
					if (target != null)
					{
						targetPointX = target.position.x;
						targets = battleManager.GetCharactorByRange(targetPointX, onceCast.range, camp);
					}
					break;
				// 范围内最近的单体目标
				case SelectTargetStrategy.RANGE_SINGE_NEAREST:
					targets = battleManager.GetCharactorByRange(DistanceToPoint(onceCast.distance), onceCast.range, camp);
					float minDistance = float.MaxValue;
					BattleCharactor nearestTarget = null;
					for (int i = 0; i < targets.Count; i++)
					{
						// Nearest is measured by x distance to the caster, not to the aim point.
						float distance = Mathf.Abs(caster.position.x - targets[i].position.x);
						if (distance < minDistance)
						{
							minDistance = distance;
							nearestTarget = targets[i];
						}
					}
					targets.Clear();
					if (nearestTarget != null)
						targets.Add(nearestTarget);
					break;
			}

			// An enemy-targeting selection never keeps the caster itself.
			if (selector.targetType == TargetType.ENERMY)
			{
				targets.Remove(caster);
			}
		}

		/// <summary>
		/// Spawns the ground effect at targetPointX on the ground line (y 0) with the caster's z,
		/// mirrored through the caster's scale, and returns it to the pool after the effect's
		/// duration.
		/// </summary>
		protected void CreateGroundEffect(BattleOnceCast onceCast) {
			GameObject effect = battleManager.SpawnParticleWorld(groundEffectObjs[onceCast.groundEffectIndex]);
			effect.transform.localScale = Vector3.one;
			Vector3 position = caster.position;
			position.x = targetPointX;
			position.y = 0;

			effect.transform.localPosition = position;

			effect.transform.localScale = caster.transform.localScale;
			effect.SetActive(true);
			ObjectPoolManager.Unspawn(effect, groundEffectDatas[onceCast.groundEffectIndex].duration);
		}
	}
}
