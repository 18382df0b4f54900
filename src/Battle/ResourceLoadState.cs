/*
 * Prepares a battle before it starts. Enter spawns a character object for each player and enemy
 * data entry, and sets the background, the HP bar source and any special immunity buffer.
 * OrderedUpdate starts the asynchronous load on its first tick, then switches to BATTLE_PREPARE
 * once completeBattleCharactorResource is true. Leave records how long the whole load took,
 * measured from starTime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logger = LoggerHelper.Logger;
using Random = UnityEngine.Random;

namespace Battle
{
    /// <summary>
    /// 资源加载状态
    /// </summary>
    public partial class ResourceLoadState : BattleFieldState
    {
        public ResourceLoadState(BattleManager p)
            : base(p)
        {
            mState = BattleStateType.RESOURCES_LOAD;
        }

        public override void Leave()
        {
            // The title object hidden in Enter is shown again only for these four copy types.
            if (mBattleCtrl.copyType == CopyType.LEVEL || mBattleCtrl.copyType == CopyType.ELITE ||
                mBattleCtrl.copyType == CopyType.CAVERN || mBattleCtrl.copyType == CopyType.TRIAL)
            {
                mBattleCtrl.battleUIManager.title.SetActive(true);
            }

            // startTime receives the elapsed seconds spent in this state, not a timestamp;
            // entering at 12.0 and leaving at 15.5 stores 3.5.
            mBattleCtrl.startTime = Time.realtimeSinceStartup - starTime;

            Debug.Log("Resource load time: " + mBattleCtrl.startTime);
        }

        /// <summary>
        /// Real time taken in Enter, unaffected by Time.timeScale.
        /// </summary>
        private float starTime = 0;
        /// <summary>
        /// Set on the first update so the load coroutine is started only once.
        /// </summary>
        private bool completeUIEffect = false;
        private bool completeBattleCharactorResource = false;
        public override void Enter()
        {
            starTime = Time.realtimeSinceStartup;
            mBattleCtrl.allyCount = 1;
            mBattleCtrl.battleUIManager.title.SetActive(false);

            // Only the first barrage wave of enemies and the first scene are used here.
            StaticData.enemies = StaticData.battleInfo.barrageCharactorDatas[0];
            mBattleCtrl.battleUIManager.SetBackground(StaticData.battleInfo.sceneList[0]);


            foreach (CharactorData data in StaticData.battleCharactors)
            {
                // Spawned at x = -20 under playerPoint; the local scale is reset after parenting
                // because assigning a parent keeps the world scale.
                GameObject charactorObj = UnityEngine.Object.Instantiate(mBattleCtrl.BattlePlayer, new Vector3(-20f, 0f, 0f), Quaternion.identity) as GameObject;
                charactorObj.transform.parent = mBattleCtrl.playerPoint;
                charactorObj.transform.localScale = Vector3.one;
                BattleCharactor charactor = charactorObj.GetComponent<BattleCharactor>();
                charactor.battleCtrl = mBattleCtrl;
                charactor.InitCamp(CampType.PLAYER,mBattleCtrl);
                charactor.ReadConfigure(data);
                mBattleCtrl.playerCharactors.Add(charactor);
            }

            // Enemies use the same prefab and parent as players; only the camp and the target list
            // differ.
            foreach (CharactorData data in StaticData.enemies)
            {
                GameObject charactorObj = UnityEngine.Object.Instantiate(mBattleCtrl.BattlePlayer, new Vector3(-20f, 0f, 0f), Quaternion.identity) as GameObject;
                charactorObj.transform.parent = mBattleCtrl.playerPoint;
                charactorObj.transform.localScale = Vector3.one;
                BattleCharactor charactor = charactorObj.GetComponent<BattleCharactor>();
                charactor.battleCtrl = mBattleCtrl;
                charactor.InitCamp(CampType.RIVAL, mBattleCtrl);
                charactor.ReadConfigure(data);
                mBattleCtrl.enemyCharactors.Add(charactor);
            }

            // In a live barrage battle the HP bars follow the enemies in reverse list order; a
            // copy is reversed so enemyCharactors keeps its own order.
            if (StaticData.battleInfo.isBarrage && !StaticData.battleInfo.isReplayMode)
            {
                List<BattleCharactor> array = new List<BattleCharactor>(mBattleCtrl.enemyCharactors);
                array.Reverse();
                mBattleCtrl.battleUIManager.hpController.Init(array);
            }
            else {
                mBattleCtrl.battleUIManager.hpController.Init(mBattleCtrl.playerCharactors);
            }
          
            ObjectPoolManager.New(mBattleCtrl.monsterAssetDataTemp);
            // Cleared on every entry so no immunity buffer from an earlier battle carries over.
            mBattleCtrl.propertyInfluence = null;
            if (mBattleCtrl.copyType == CopyType.TRIAL || mBattleCtrl.copyType == CopyType.WORLD_BOSS) // 试炼添加特殊关卡攻防免疫
            {
                // Each immunity type reads its buffer settings from a fixed key in jsonConfigs and
                // keeps the buffer as propertyInfluence.
                if (StaticData.battleInfo.specialCopyType == SpecialCopyType.PHYSICS_IMMUNE) // 物理攻防免疫
                {
                    BufferData buffData = BattleDataCache.jsonConfigs[170];

                    BattleBuffer buff = BufferFactory.CreateBuffer(BufferClassId.PROPERTY_INFLUENCE);
                    // The buffer is attached to the first enemy, so this path needs at least one
                    // enemy.
                    buff.Init((BattleCharactor)mBattleCtrl.enemyCharactors[0], buffData, 1);

                    mBattleCtrl.propertyInfluence = buff;
                }
                else if (StaticData.battleInfo.specialCopyType == SpecialCopyType.MAGIC_IMMUNE) // 魔法攻防免疫
                {
                    BufferData buffData = BattleDataCache.jsonConfigs[159];

                    BattleBuffer buff = BufferFactory.CreateBuffer(BufferClassId.PROPERTY_INFLUENCE);
                    buff.Init((BattleCharactor)mBattleCtrl.enemyCharactors[0], buffData, 1);
                    mBattleCtrl.propertyInfluence = buff;
                }
            }

            // Reset at the end of Enter so a re-entered state starts loading again.
            completeUIEffect = false;
            completeBattleCharactorResource = false;
        }
        public override void OrderedUpdate(float interval)
        {
            if (!completeUIEffect)
            {
                completeUIEffect = true;
                LoadResource();
            }
            else if (completeBattleCharactorResource)
            {
                // Reached only after the coroutine has started and completeBattleCharactorResource
                // is true.
                mBattleCtrl.battleUIManager.loading.SetActive(false);
                mBattleCtrl.SwitchState(BattleStateType.BATTLE_PREPARE);
            }
        }

        public void LoadResource()
        {
            mBattleCtrl.StartCoroutine(AsynLoad());
        }
    }
}
