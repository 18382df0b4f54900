/*
 * Adds public scene references and counters to BattleManager, plus alternative names for its
 * private state. Paired names such as mAttackers and playerCharactors return the same list object,
 * so changes made through one are seen through the other. Of these properties, only mSubLevel and
 * mIsAttackerWin can write back.
 */
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using UnityEngine;

namespace Battle
{
    // The names the battle states use for the manager's own fields, and the scene objects and
    // counters only the states read.
    public partial class BattleManager
    {
        public GameObject BattlePlayer;
        public GameObject monsterAssetDataTemp;
        public Transform playerPoint;
        public Transform mDefenderPoint;
        public GameObject mResult;
        public AudioClip win;
        public BattleBuffer propertyInfluence;
        public bool mIsBattling;
        public bool mIsTimeover;
        public int mExecudeCount;
        public int allyCount;
        public float startTime;

        /// <summary>
        /// mAttackers and playerCharactors return _playerCharactors; mDefenders and enemyCharactors
        /// below return _rivalCharactors.
        /// </summary>
        public List<BattleCharactor> mAttackers { get { return _playerCharactors; } }
        public List<BattleCharactor> playerCharactors { get { return _playerCharactors; } }
        public List<BattleCharactor> mDefenders { get { return _rivalCharactors; } }
        public List<BattleCharactor> enemyCharactors { get { return _rivalCharactors; } }
        public CopyType mBattleType { get { return _copyType; } }
        public CopyType copyType { get { return _copyType; } }
        /// <summary>
        /// Assigning mSubLevel changes _levelIndex directly.
        /// </summary>
        public int mSubLevel { get { return _levelIndex; } set { _levelIndex = value; } }
        public BattleUIObj mUiObj { get { return _battleUI; } }
        public BattleUIObj battleUIManager { get { return _battleUI; } }
        public EventDelayManger mEventManager { get { return _eventManager; } }
        public bool mIsAttackerWin { get { return _playerWin; } set { _playerWin = value; } }
        /// <summary>
        /// Negation of _playerWin: after mIsAttackerWin = false, isResultFailed reads true.
        /// </summary>
        public bool isResultFailed { get { return !_playerWin; } }
        public List<GameObject> mBattleScriptableObjectDropKits { get { return _dropKits; } }
        public List<SkillRelease> mCurrentUseSkillList { get { return _castInfo; } }
        /// <summary>
        /// Returns the public propertyInfluence field, so it is null until that field is assigned.
        /// </summary>
        public BattleBuffer mMapCharactorBuffer { get { return propertyInfluence; } }
        /// <summary>
        /// Another name for the BattlePlayer field.
        /// </summary>
        public GameObject charactorPrefab { get { return BattlePlayer; } }
        public BattleStateType battleState { get { return _curState; } }
        public Transform particlePref_Container { get { return _particleContainer; } }
    }

    public partial class BattleFieldState
    {
        /// <summary>
        /// Read-only view of mParent.
        /// </summary>
        public BattleManager mBattleCtrl { get { return mParent; } }
    }
}
