/*
 * Runs the fight for one sub-level. Enter sets the battling flag and starts the fight timer with
 * the sub-level's limit. It also readies the characters, gives each defender the map buffer, and
 * schedules enemy dialog for LEVEL and ELITE battles. For GUARD battles it adds the guard helper,
 * and it ends at once if either side is empty. Each frame it ticks characters, the timer and the
 * delayed events. OnCharactorDead picks the next state once the manager reports the battle over,
 * and the timer's TimeOver callback ends it as a loss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.DbModel;

namespace Battle
{
    public class BattlingState : BattleFieldState
    {
        /// <summary>
        /// Seconds allowed for the fight. Enter replaces it from the level data and falls back to
        /// 90 when no entry exists or the entry is zero or negative.
        /// </summary>
        public float mLimitTime = 90.0f;
        
        private FightTimer mTimer;
        private EventDelayManger mEventManager;
        private List<DictCopyLevelStory> mEnemyDialog = null;
        
		private BattleDemoGuard demoGuard;
        public BattlingState(BattleManager manager)
            : base(manager)
        {
            mState = BattleStateType.BATTLING;
        }

        public override void Enter()
        {
            mParent.mIsBattling = true;
            mTimer = mParent.mUiObj.mTimer;
            mEventManager = mParent.mEventManager;
            
            
            // dataTable is read by the 1-based sub-level. For example, sub-level 3 reads entry 2
            // when the table has at least 3 entries.
            if (mParent.mSubLevel <= StaticData.levelDatas.dataTable.Count)
            {
                mLimitTime = StaticData.levelDatas.dataTable[mParent.mSubLevel - 1];
            }
            else
            {
                mLimitTime = 90.0f;
            }
            if (mLimitTime <= 0f)
            {
                mLimitTime = 90.0f;
            }
            mTimer.ResetTimer(new TimeoverCallback(TimeOver), mLimitTime);

            mEventManager.Init();

            foreach (BattleCharactor c in mParent.mAttackers)
            {
                if(!c.mDead)
                    c.Ready();
            }
            foreach (BattleCharactor c in mParent.mDefenders)
            {
                c.Ready();
            }

            // Each defender gets its own clone of the map buffer, loaded with that defender as
            // both source and target.
            if (mParent.mMapCharactorBuffer != null)
            {
                foreach (BattleCharactor target in mParent.mDefenders)
                {
                    BattleBuffer mapBuffer = mParent.mMapCharactorBuffer.Clone();
                    mapBuffer.LoadBuffer(target, target);
                }
            }

            if (mParent.mBattleType == CopyType.LEVEL || mParent.mBattleType == CopyType.ELITE)
            {

                mEnemyDialog = StaticData.levelDatas.dialogData[mParent.mSubLevel - 1];
                if (mEnemyDialog != null)
                {
                    // The dialog appears after a 2 second delay through the event manager, which
                    // Leave closes.
                    mEventManager.CreateEvent(ShowDialog, 2.0f);
                }
            }
			if (mParent.mBattleType == CopyType.GUARD) {
				demoGuard = mParent.mUiObj.mDefenderPoint.gameObject.AddComponent<BattleDemoGuard>();
				demoGuard.Init ();
			}

			// Defenders are checked first, so when both sides are empty the attackers win.
			if (mParent.mDefenders.Count == 0)
			{
				mParent.mIsAttackerWin = true;
				mParent.SwitchState(BattleStateType.END);
				return;
			}
			if (mParent.mAttackers.Count == 0)
			{
				mParent.mIsAttackerWin = false;
				mParent.SwitchState(BattleStateType.END);
				return;
			}
            Debug.Log("enter battle sub level: " + mParent.mSubLevel + " execude count: " + mParent.mExecudeCount);
        }

        public void ShowDialog()
        {
            mParent.ShowBattleDialog(mEnemyDialog);
        }
        
        public override void Leave()
        {
            mEventManager.Close();
            mParent.mIsBattling = false;
            mEnemyDialog = null;
        }
        

    
		/// <summary>
		/// Acts only once the manager reports the battle over. A won battle with sub-levels
		/// remaining goes to WAIT_FORWARD; any other end goes to LAST_ATTACK_STATE.
		/// </summary>
		public void OnCharactorDead(BattleCharactor attacker)
        {
            if (mParent.IsOver())
            {
                mParent.mIsBattling = false;
                BattleUIObj.GetInstance().mTimer.Pause();
                if (mParent.mSubLevel < StaticData.levelDatas.maxSubLevel && mParent.mIsAttackerWin)
                {
                    mParent.SwitchState(BattleStateType.WAIT_FORWARD);
                }
                else
                {
                    mParent.mIsTimeover = false;
                    // In CRUSADE battles, surviving attackers get their pending HP and anger
                    // applied here. The values CelebrateState later reads therefore include these
                    // gains.
                    if (mParent.mBattleType == CopyType.CRUSADE)
                    {
                        foreach (BattleCharactor c in mParent.mAttackers)
                        {
                            if (c != null && (!c.mDead))
                            {
                                if (c.mHpData > 0)
                                {
                                    AttackPackage package = new AttackPackage();
                                    package.mPackageData = null;
                                    package.mTarget = c;
                                    package.mAttackType = AttackType.ADDITION;
                                    package.mPackageWeight = c.mHpData;
                                    c.DoHpChange(package, true);
                                }

                                if (c.mAngerData > 0)
                                {
                                    c.AddAnger(c.mAngerData, true);
                                }
                            }
                        }
                    }
                    // WULIN battles take their win flag from the level data, replacing the result
                    // of the fight.
                    if (StaticData.levelDatas.copyType == CopyType.WULIN)
                    {
                        mParent.mIsAttackerWin = StaticData.levelDatas.isWin;
                    }
                    mParent.SwitchState(BattleStateType.LAST_ATTACK_STATE);
                }
            }
        }

        public override void OrderedUpdate(float deltaTime)
        {
            base.OrderedUpdate(deltaTime);
            mTimer.OrderedUpdate(deltaTime);
            mEventManager.OrderedUpdate(deltaTime);
			// demoGuard is created in Enter only for GUARD battles, so only that type ticks it.
			if (mParent.mBattleType == CopyType.GUARD) {
				demoGuard.OrderedUpdate ( deltaTime);
			}
        }
        
        /// <summary>
        /// Running out of time counts as a loss and skips LAST_ATTACK_STATE, going straight to
        /// CELEBRATE with mIsTimeover set.
        /// </summary>
        public void TimeOver()
        {
            mParent.mIsAttackerWin = false;
            mParent.mIsTimeover = true;
            mParent.SwitchState(BattleStateType.CELEBRATE);
        }
        
    }
}
