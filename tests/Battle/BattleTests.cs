/*
 * Tests of the battle core outside the page harness. NewManager builds a BattleManager by hand and
 * disables it, so it moves only on explicit OrderedUpdate calls. NewUnit places units into the
 * camp lists, and Hit builds attack packages. A buffer is set up with Init on a template, and then
 * a clone is loaded onto its host. Time is advanced through the shared event manager's
 * OrderedUpdate, which NewManager clears first so that events from earlier tests cannot fire.
 */
using System.Collections.Generic;
using Battle;
using UnityEngine;
using Xunit;

namespace Tests.Battle
{
	public class BattleTests
	{
		// A manager with its states, resting in PAUSE, as the one tagged object the skills and
		// buffers find.
		private static BattleManager NewManager()
		{
			GameObject old;
			// Earlier tests' managers may still be tagged. Each one is untagged so that the tag
			// lookup finds only this one.
			while ((old = GameObject.FindWithTag("BattleManager")) != null)
				old.tag = "Untagged";
			GameObject go = new GameObject("Battle");
			go.tag = "BattleManager";
			BattleManager manager = go.AddComponent<BattleManager>();
			// Disabled so that engine frames never update it; only the test's OrderedUpdate calls
			// move the battle.
			manager.enabled = false;
			manager._wordTipRef = PlayerLoop.Placeholder("WordTip");
			manager._battleTipContainer = new GameObject("Tips").transform;
			manager._eventManager = EventDelayManger.GetInstance();
			// The event manager comes from GetInstance and is shared between tests, so leftover
			// delayed events are dropped here.
			manager._eventManager.ClearAllEvent();
			ObjectPoolManager.Init();
			manager.InitBattleStates();
			manager.SwitchState(BattleStateType.PAUSE);
			return manager;
		}

		private static BattleCharactor NewUnit(BattleManager manager, CampType camp, float x, float hp)
		{
			BattleCharactor unit = new GameObject("Unit").AddComponent<BattleCharactor>();
			unit.InitCamp(camp, manager);
			unit.centerPos = new Vector3(x, 0f, 0f);
			unit.maxHp = hp;
			unit.currentHp = hp;
			(camp == CampType.PLAYER ? manager._playerCharactors : manager._rivalCharactors).Add(unit);
			return unit;
		}

		private static AttackPackage Hit(BattleCharactor from, BattleCharactor to, AttackType type, float value)
		{
			return new AttackPackage { attacker = from, target = to, attackType = type, value = value };
		}

		[Fact]
		public void AStateIsEnteredAtOnceThenSwitchedOverTwoFrames()
		{
			BattleManager manager = NewManager();
			manager.mResult = PlayerLoop.Placeholder("Result");
			Assert.Equal(BattleStateType.PAUSE, manager._curFieldState.mState);

			// The switch is not applied on the first update, where PAUSE is still current. It
			// takes effect on the second.
			manager.SwitchState(BattleStateType.LAST_ATTACK_STATE);
			manager.OrderedUpdate(0.1f);
			Assert.Equal(BattleStateType.PAUSE, manager._curFieldState.mState);
			manager.OrderedUpdate(0.1f);
			Assert.Equal(BattleStateType.LAST_ATTACK_STATE, manager._curFieldState.mState);
			// Entering LAST_ATTACK_STATE slows time to 0.3. Time.timeScale is global, so the test
			// resets it to 1 at the end.
			Assert.Equal(0.3f, Time.timeScale);

			manager.OrderedUpdate(2f);
			Assert.Equal(BattleStateType.CELEBRATE, manager._curState);
			Time.timeScale = 1f;
		}

		[Fact]
		public void TargetQueriesSeeBothCampsAndTheNearestRival()
		{
			BattleManager manager = NewManager();
			BattleCharactor player = NewUnit(manager, CampType.PLAYER, 0f, 100f);
			BattleCharactor near = NewUnit(manager, CampType.RIVAL, 300f, 100f);
			BattleCharactor fallen = NewUnit(manager, CampType.RIVAL, 600f, 0f);
			fallen.isDead = true;

			// Three units exist, but the dead one is not counted, which leaves two.
			Assert.Equal(3 - 1, manager.GetCharactorsByCamp(CampType.BOTH).Count);
			float distance;
			// The living rival at x = 300 is chosen. The unit at 600 is dead.
			Assert.Same(near, manager.GetNeareast(player, CampType.RIVAL, out distance));
			Assert.False(manager.IsOver());

			// A 500 holy hit on 100 HP kills the last living rival, which ends the battle in the
			// player's favour.
			near.DoHpChange(Hit(player, near, AttackType.HOLY, 500f), true);
			Assert.True(near.isDead);
			Assert.True(manager.IsOver());
			Assert.True(manager._playerWin);
		}

		[Fact]
		public void DefenceHalvesPhysicalDamageHealingStopsAtMaxAndImmunityBlocks()
		{
			BattleManager manager = NewManager();
			BattleCharactor attacker = NewUnit(manager, CampType.PLAYER, 0f, 100f);
			BattleCharactor target = NewUnit(manager, CampType.RIVAL, 100f, 1000f);
			// With defence at DEFENCE_FACTOR, a 200 physical hit takes only 100 (1000 → 900), as
			// the assert expects.
			target.armorProperty.Reset(BattleCharactor.DEFENCE_FACTOR);

			target.DoHpChange(Hit(attacker, target, AttackType.PHYSICS, 200f), true);
			Assert.Equal(900f, target.currentHp);

			// An ADDITION hit heals: 900 + 500 would be 1400, but HP stops at the 1000 maximum.
			target.DoHpChange(Hit(attacker, target, AttackType.ADDITION, 500f), true);
			Assert.Equal(1000f, target.currentHp);

			// Any nonzero immunePhysics blocks the whole physical hit.
			target.immunePhysics = 1;
			target.DoHpChange(Hit(attacker, target, AttackType.PHYSICS, 200f), true);
			Assert.Equal(1000f, target.currentHp);
		}

		[Fact]
		public void APhysicsShieldSoaksHitsUntilItBreaks()
		{
			BattleManager manager = NewManager();
			BattleCharactor caster = NewUnit(manager, CampType.PLAYER, 0f, 100f);
			BattleCharactor host = NewUnit(manager, CampType.PLAYER, 50f, 100f);
			BufferData data = new BufferData { delayTime = 10f };
			// The shield holds 50. The first hit of 30 is fully soaked, leaving 20. The second hit
			// of 40 passes 20 through (100 → 80), which breaks the shield and removes the buffer.
			data.vs_Inf.Add(new Influence { infType = BufferInfluenceType.PHYSICS_SHIELD, inf_value = 50f });
			BattleBuffer shield = BufferFactory.CreateBuffer(BufferClassId.HANDLE_BEHIT_BUFFER);
			shield.Init(caster, data, 1);
			shield.Clone().LoadBuffer(caster, host);

			host.DoHpChange(Hit(null, host, AttackType.PHYSICS, 30f), true);
			Assert.Equal(100f, host.currentHp);
			host.DoHpChange(Hit(null, host, AttackType.PHYSICS, 40f), true);
			Assert.Equal(80f, host.currentHp);
			Assert.Empty(host.buffers);
		}

		[Fact]
		public void APhysicsReductionBuffCutsPhysicsDamageUntilItRunsOut()
		{
			BattleManager manager = NewManager();
			BattleCharactor host = NewUnit(manager, CampType.PLAYER, 0f, 1000f);
			BufferData data = new BufferData { delayTime = 5f };
			data.influences.Add(new Influence { infType = BufferInfluenceType.PHYSICS_DAMAGE_REDUCE, inf_value = 0.5f });
			BattleBuffer buff = BufferFactory.CreateBuffer(BufferClassId.PROPERTY_INFLUENCE);
			buff.Init(host, data, 1);
			buff.Clone().LoadBuffer(host, host);

			// With 0.5 physical reduction, a 100 hit deals 50 (1000 → 950), and magic reduction
			// stays untouched.
			Assert.Equal(0.5f, host.physicsDamageReducePrecent);
			Assert.Equal(0f, host.magicDamageReducePrecent);
			host.DoHpChange(Hit(null, host, AttackType.PHYSICS, 100f), true);
			Assert.Equal(950f, host.currentHp);

			// 5 s equals delayTime, so the buffer ends and its reduction is taken back to zero,
			// compared to three decimals.
			manager._eventManager.OrderedUpdate(5f);
			Assert.Equal(0f, host.physicsDamageReducePrecent, 3);
		}

		[Fact]
		public void CounterAndStackedInfluencesAreUndoneExactlyWhenTheBuffEnds()
		{
			BattleManager manager = NewManager();
			BattleCharactor host = NewUnit(manager, CampType.PLAYER, 0f, 1000f);
			// The asserts fix the base speed at 200. Three ticks of +10 give 230, and the end of
			// the buffer restores 200.
			host.moveSpeedProperty.Reset(BattleCharactor.MOVE_SPEED);
			BufferData immune = new BufferData { delayTime = 5f };
			immune.influences.Add(new Influence { infType = BufferInfluenceType.PHYSICS_IMMUNE, inf_value = 1f });
			BattleBuffer once = BufferFactory.CreateBuffer(BufferClassId.PROPERTY_INFLUENCE);
			once.Init(host, immune, 1);
			once.Clone().LoadBuffer(host, host);
			// Two influences of one buffer need their own ids (skill_level).
			BufferData ticking = new BufferData { delayTime = 5f, activeCycle = 1f, activeTimes = 3f };
			ticking.influences.Add(new Influence { infType = BufferInfluenceType.MOVE_SPEED, inf_value = 10f, skill_level = 1 });
			ticking.influences.Add(new Influence { infType = BufferInfluenceType.STUN, inf_value = 1f, skill_level = 2 });
			BattleBuffer multi = BufferFactory.CreateBuffer(BufferClassId.MULTI_PROPERTY_INFLUENCE);
			multi.Init(host, ticking, 1);
			multi.Clone().LoadBuffer(host, host);

			for (int i = 0; i < 3; i++)
				manager._eventManager.OrderedUpdate(1f);
			// After three 1 s ticks, the immunity counter is 1 and the stun has been counted once
			// per tick.
			Assert.Equal(1, host.immunePhysics);
			Assert.Equal(230f, host.moveSpeedProperty.Value);
			Assert.Equal(3, host.stunCount);

			// A further 2 s reaches the 5 s delayTime. Both buffers end, and each counter and
			// stacked value returns to its start.
			manager._eventManager.OrderedUpdate(2f);
			Assert.Empty(host.buffers);
			Assert.Equal(0, host.immunePhysics);
			Assert.Equal(200f, host.moveSpeedProperty.Value);
			Assert.Equal(0, host.stunCount);
		}

		[Fact]
		public void AFuneralShieldLeavesItsHostOnOneHpFromAHitOfExactlyItsHp()
		{
			BattleManager manager = NewManager();
			BattleCharactor host = NewUnit(manager, CampType.PLAYER, 0f, 100f);
			BufferData data = new BufferData { delayTime = 10f };
			data.vs_Inf.Add(new Influence { infType = BufferInfluenceType.FUNERAL, inf_value = 50f });
			BattleBuffer funeral = BufferFactory.CreateBuffer(BufferClassId.HANDLE_BEHIT_BUFFER);
			funeral.Init(host, data, 1);
			funeral.Clone().LoadBuffer(host, host);

			host.DoHpChange(Hit(null, host, AttackType.HOLY, 100f), true);
			Assert.False(host.isDead);
			Assert.Equal(1f, host.currentHp);
		}

		[Fact]
		public void ATickingBuffWaitsWhileItsUnitIsPaused()
		{
			BattleManager manager = NewManager();
			BattleCharactor host = NewUnit(manager, CampType.PLAYER, 0f, 100f);
			BufferData data = new BufferData { delayTime = 10f, activeCycle = 1f, activeTimes = 3f };
			data.influences.Add(new Influence { infType = BufferInfluenceType.ATTACK_HIT_RATE, inf_value = 5f });
			BattleBuffer buff = BufferFactory.CreateBuffer(BufferClassId.MULTI_PROPERTY_INFLUENCE);
			buff.Init(host, data, 1);
			buff.Clone().LoadBuffer(host, host);

			manager._eventManager.OrderedUpdate(1f);
			// One 1 s tick adds 5 hit, giving 6. The 2 s spent paused add nothing, and the tick
			// after Resume makes it 11.
			Assert.Equal(6f, host.hit);
			host.Pause();
			manager._eventManager.OrderedUpdate(2f);
			Assert.Equal(6f, host.hit);
			host.Resume();
			manager._eventManager.OrderedUpdate(1f);
			Assert.Equal(11f, host.hit);
		}

		[Fact]
		public void ASpeedChangeRescalesTheTimeLeftOnTheCooldown()
		{
			BattleManager manager = NewManager();
			BattleCharactor caster = NewUnit(manager, CampType.PLAYER, 0f, 100f);
			SkillData data = new SkillData { CastCool = 10f, OnceCast = new List<OnceCast>(), firstCooldown = 10f };
			BattleSkill skill = new CommonSkill();
			skill.skillType = 1;
			skill.Init(caster, data, 1);
			skill.Load();

			// After 6 s of the 10 s first cooldown, 4 s are left.
			manager._eventManager.OrderedUpdate(6f);
			skill.Speed = 2f;
			// At speed 2 the cooldown becomes 10 / 2 = 5, and the 4 s left become 2. So the skill
			// is not ready at 1.9 s but is ready at 2.1 s.
			Assert.Equal(5f, skill.cooldown);
			manager._eventManager.OrderedUpdate(1.9f);
			Assert.False(skill.isReady);
			manager._eventManager.OrderedUpdate(0.2f);
			Assert.True(skill.isReady);
		}
	}
}
