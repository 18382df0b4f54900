/*
 * Moves the battle from one sub-level wave to the next. Enter sends every living attacker into
 * MOVE_TO_NEXT, applies its pending HP and anger, and launches the drop kits. OrderedUpdate ticks
 * all characters and waits until every living attacker is ready again. On the first such frame it
 * calls LoadNextEnemy, which advances the sub-level, spawns the next wave and starts loading its
 * resources. On later frames it switches to BATTLE_PREPARE once every new character has loaded.
 * Leave then installs the new wave as defenders, or destroys it if loading never finished.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class BattleForwardToNextState : BattleFieldState
    {
		/// <summary>
		/// Real time at which loading started. It is read only by the log line in Leave.
		/// </summary>
		private float _time;
        /// <summary>
        /// Set once LoadNextEnemy has run in this visit, so the next wave is spawned only once.
        /// Enter clears it.
        /// </summary>
        private bool _isLoad = false;
        public List<BattleCharactor> mNextCharacters;
        /// <summary>
        /// Becomes true only after every next character has loaded. Leave uses it to choose between
        /// installing the wave and destroying it.
        /// </summary>
        bool mResourceIsReady = true;

        public BattleForwardToNextState(BattleManager manager)
            : base(manager)
        {
            mState = BattleStateType.FORWARD_TO_NEXT;
        }

        public override void Enter()
        {
            _isLoad = false;
            mResourceIsReady = false;
            foreach (BattleCharactor c in mParent.mAttackers)
            {
                if (!c.mDead)
                {
                    c.mIsReady = false;
                    c.mState = CharactorState.MOVE_TO_NEXT;
                    // A positive mHpData is applied as healing: an ADDITION package aimed at the
                    // character itself, weighted by that amount.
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

            foreach (GameObject obj in mParent.mBattleScriptableObjectDropKits)
            {
                obj.GetComponent<DropKit>().BeginFly();
            }
        }

        public override void OrderedUpdate(float deltaTime)
        {
            List<BattleCharactor> charactors = this.mParent.mAttackers;
            if (charactors != null && charactors.Count > 0)
            {
                foreach (BattleCharactor ch in charactors)
                {
                    if (ch != null)
                    {
                        ch.OrderedUpdate(deltaTime);
                    }
                }
            }
            charactors = this.mParent.mDefenders;
            if (charactors != null && charactors.Count > 0)
            {
                foreach (BattleCharactor ch in charactors)
                {
                    if (ch != null)
                    {
                        ch.OrderedUpdate(deltaTime);
                    }
                }
            }

            // Returns early while any living attacker still has mIsReady false. Enter cleared the
            // flag, so this waits for each attacker to set it again.
            foreach (BattleCharactor c in mParent.mAttackers)
            {
                if (!c.mDead && !c.mIsReady)
                {
                    return;
                }
            }

            if (!_isLoad)
            {
                // Real time is used, so the logged duration ignores Time.timeScale.
                this._time = Time.realtimeSinceStartup;
                _isLoad = true;
                LoadNextEnemy();
            }
            else
            {
                // Any next character still loading makes this frame return, and the check repeats
                // on the next frame.
                foreach (BattleCharactor c in mNextCharacters)
                {
                    if (!c.LoadComplete())
                        return;
                }
                mResourceIsReady = true;
                Resources.UnloadUnusedAssets();
                SwitchTo(BattleStateType.BATTLE_PREPARE);
            }
        }

        public override void Leave()
        {
            // When leaving before loading finished, the new wave's objects are destroyed and the
            // current defenders stay as they are.
            if (!mResourceIsReady)
            {
                if (mNextCharacters != null)
                {
                    foreach (BattleCharactor ch in mNextCharacters)
                    {
                        GameObject.Destroy(ch.gameObject);
                    }
                }    
                return;
            }
            // LoadNextEnemy already incremented the 1-based mSubLevel, so mSubLevel - 1 is the new
            // wave's index. For example, moving to wave 2 reads background entry 1.
            BattleUIObj.GetInstance().SetBackground(StaticData.levelDatas.battleBackgroundTexture[mParent.mSubLevel - 1]);
            // The old rival characters are cleared before the new wave joins mDefenders.
            mParent.ClearCharactors(CampType.RIVAL);
            mParent.mDefenders.AddRange(mNextCharacters);
            if (mParent.mBattleType == CopyType.LEVEL || mParent.mBattleType == CopyType.ELITE || mParent.mBattleType == CopyType.CAVERN
                || mParent.mBattleType == CopyType.TRIAL)
            {
                mParent.mUiObj.mMask.SetActive(true);
            }
            // The list now lives on in mDefenders, so this state drops its own reference.
            mNextCharacters = null;
			Debug.Log ("forward "+ mParent.mSubLevel + " time " + (Time.realtimeSinceStartup - _time));
        }

        public void LoadNextEnemy()
        {
            // mSubLevel is 1-based. It is incremented first, so mSubLevel - 1 indexes the new
            // wave's enemy list.
            mParent.mSubLevel++;
            mNextCharacters = new List<BattleCharactor>();

            // The previous wave's data is kept before StaticData.mEnemys is overwritten, so the
            // two can be compared.
            List<CharactorData> charactorData = StaticData.mEnemys;
            StaticData.mEnemys = StaticData.levelDatas.enemys[mParent.mSubLevel - 1];

            // Collects the indexes of old-wave entries whose id also appears in the new wave. For
            // example, old ids [5, 7, 9] and new ids [7, 11] give [1]. These indexes go to
            // ClearCharactorsWithoutIndex.
            List<int> oldMonsIndex = new List<int>();
            for (int i = 0; i < charactorData.Count; i++)
            {
                for (int j = 0; j < StaticData.mEnemys.Count; j++)
                {
                    if (charactorData[i].mId == StaticData.mEnemys[j].mId)
                    {
                        oldMonsIndex.Add(i);
                        break;
                    }
                }
            }
            mParent.ClearCharactorsWithoutIndex(oldMonsIndex);

            Resources.UnloadUnusedAssets();
            foreach (CharactorData monsterData in StaticData.mEnemys)
            {
                // Each enemy is created at world x = -2000, then parented to the defender point
                // with unit scale.
                GameObject go = GameObject.Instantiate(mParent.charactorPrefab, new Vector3(-2000, 0, 0), Quaternion.identity) as GameObject;
                go.transform.parent = mParent.mDefenderPoint;
                go.transform.localScale = Vector3.one;
                BattleCharactor bc = go.GetComponent<BattleCharactor>();
                bc.InitCamp(CampType.RIVAL, mParent);
                bc.ReadConfigure(monsterData);
                mNextCharacters.Add(bc);
            }

            LoadEnemys();
        }

        private void LoadEnemys()
        {
            // The UI mask is hidden while loading. Leave turns it back on for LEVEL, ELITE, CAVERN
            // and TRIAL battles.
            mParent.mUiObj.mMask.SetActive(false);
            foreach (BattleCharactor ch in mNextCharacters)
            {
                ch.LoadResource();
            }
        }
        /// <summary>
        /// This only drops the pending list; its objects are not destroyed here.
        /// </summary>
        public override void Clear()
        {
            mNextCharacters = null;
        }
    }
}
