/*
 * Builds the enemy line-up and battle settings for each kind of fight before a battle starts.
 * Every Set…Data method begins with ClearData. Each then fills the stage count, the per-stage
 * background names and timer offsets, the enemies matrix with one inner list per stage, and the
 * multipliers. Several also write shared StaticData values such as rivalHeroList, the total enemy
 * HP figures or the objective list. SetData reads level configuration stage by stage and caches
 * enemy CharactorData by enemy id in BattleDataCache; the other setters build one stage from
 * heroes passed in or held in StaticData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Communication.Res;
using Com.Cyvenex.H1.Blo;
using UI;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;
using InstHeroEquip = Com.Cyvenex.H1.DbModel.InstHeroEquip;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using DictHero = Com.Cyvenex.H1.DbModel.DictHero;

namespace Battle
{
    public partial class LevelData
    {

        /// <summary>
        /// Kind of fight the data was built for. Each setter assigns it except SetSweepData, which
        /// keeps the value from an earlier call because ClearData does not reset it.
        /// </summary>
        public CopyType targetCopyType = CopyType.LEVEL;

        /// <summary>
        /// Difficulty factor: 1 after ClearData, 1.5 for a world boss while its buff status is ALL
        /// or ONCE, and the copy's copyHelp value in SetData.
        /// </summary>
        public float hardMultiplier = 1.0f;

        /// <summary>
        /// Reset to 1 by ClearData; only SetData assigns another value, taken from the copy's
        /// iconID.
        /// </summary>
        public float numMultiplier = 1f;

        /// <summary>
        /// -1 in the PvP, arena, mineral, expedition and world boss setups, 0 for guard, cutTime in
        /// SetData and copyId in SetSweepData. SetData also uses it as the key into
        /// StaticData.allStarConditions.
        /// </summary>
        public int fightTime;

        // stage count in total
        public int stageCount;

        // Current and Total wave of the level/copy
        public int curWaveCnt;

        /// <summary>
        /// SetData fills it from copyMonsterNum, the mineral setup fixes it at 6 alongside
        /// curWaveCnt, and SetSweepData stores its cutTime argument here.
        /// </summary>
        public int totalWaveCnt;

        /// <summary>
        /// SetData copies starScore here and SetPvpData sums (int)(MAXHP * 2) over the attackers;
        /// the other setters leave it 0.
        /// </summary>
        public int starCount;

        /// <summary>
        /// First term of the star condition that SetData picks by fightTime; 0 after ClearData.
        /// </summary>
        public int starConditionTerm;

        /// <summary>
        /// Only SetData chooses a value other than NONE, and only for TRIAL copies; ClearData does
        /// not reset it.
        /// </summary>
        public SpecialCopyType specialCopyType = SpecialCopyType.NONE;

        // enemies matrix 
        // enemies[i][j] is the j th enemy in the i th stage
        public List<List<CharactorData>> enemies;

        // enemiesTimerOffset[i] is the offset of the enemies timer in the i th stage  (Stage Timer Length)
        public List<float> enemiesTimerOffset;

        // init dict for evetybody init create count use; _key == enemy id; _value == count;
        public Dictionary<int, int> enemiesStats;

        /// <summary>
        /// Sum of every configured enemy number in SetData, the boss aliveTime in SetWorldBossData,
        /// the enemyCount argument in SetSweepData, and 0 elsewhere.
        /// </summary>
        public int monsterDeadAll;

        /// <summary>
        /// One background name per stage, in the same index order as enemies and
        /// enemiesTimerOffset.
        /// </summary>
        public List<string> stageBackgroundName;

        public List<List<DictCopyLevelStory>> storys = new List<List<DictCopyLevelStory>>();

        /// <summary>
        /// True only after the two replay setters; every other setter except SetSweepData sets it
        /// false.
        /// </summary>
        public bool isPvp = false;

        public SimplePlayerInfoData leftPlayerInfo;

        public SimplePlayerInfoData rightPlayerInfo;

        /// <summary>
        /// Only SetWorldBossData writes this here, storing the boss's full HP; it writes the
        /// current HP to othersDefUid and the record id to player_defense_id.
        /// </summary>
        public long user_id;

        public long othersDefUid;

        public long player_defense_id;

        public bool IsBattleResult = false;

        /// <summary>
        /// Receives the win argument in the two replay setters; ClearData resets it to false.
        /// </summary>
        public bool isReplay = false;

        // Replay data of pvp
        public void SetPvpReplayData( List<UIHero> defense, List<UIHero> attack, bool win)
        {
            // Every setter starts here, so lists and counters from an earlier battle do not carry
            // into this one.
            ClearData();

            hardMultiplier = 1.0f;
            numMultiplier = 1f;
            targetCopyType = CopyType.PVP;

            stageBackgroundName = new List<string>();
            stageBackgroundName.Add("huashan");

            enemiesTimerOffset = new List<float>();
            enemiesTimerOffset.Add(90f);

            stageCount = 1;
            fightTime = -1;
            isReplay = win;

            enemies = new List<List<CharactorData>>(stageCount);

            enemiesStats = new Dictionary<int, int>();
            monsterDeadAll = 0;
            // The attacking heroes form the only stage, and enemies[0] has to exist before the
            // loop appends to it.
            enemies.Add(new List<CharactorData>(attack.Count));
            starCount = 0;
            for (int i = 0; i < attack.Count; i++)
            {
                var h = new CharactorData(attack[i]);

                var list = new List<CharactorData>();

                list.Add(h);
                enemies[0].Add(h);

            }


            // The defending side goes to the shared StaticData.rivalHeroList, which is cleared
            // first so heroes from an earlier battle are dropped.
            StaticData.rivalHeroList.Clear();
            for (int i = 0; i < defense.Count; i++)
            {
                var h = new CharactorData(defense[i]);
                StaticData.rivalHeroList.Add(h);
            }

            isPvp = true;
        }

        // Replay data of arena
        public void SetArenaReplayData(List<UIHero> defense, List<UIHero> attack, bool win, float timeOffset )
        {
            ClearData();

            // Both hero lists go through UIHero.SortHero before any CharactorData is built from
            // them.
            UI.UIHero.SortHero(defense);
            UI.UIHero.SortHero(attack);

            hardMultiplier = 1.0f;
            numMultiplier = 1f;
            targetCopyType = CopyType.WULIN;

            stageBackgroundName = new List<string>();
            string[] arenaBg = new string[] {"yewai01", "yewai02", "linzhong01", "linzhong02" };
            // Random.Range with int bounds excludes the upper bound, so the index runs from 0 to 3
            // and any of the four backgrounds can be chosen.
            stageBackgroundName.Add(arenaBg[UnityEngine.Random.Range(0, arenaBg.Length)]);

            enemiesTimerOffset = new List<float>();
            // The stage timer offset comes from the caller here, unlike the fixed 90 used by the
            // other single-stage setups.
            enemiesTimerOffset.Add(timeOffset);

            stageCount = 1;
            fightTime = -1;
            isReplay = win;

            enemies = new List<List<CharactorData>>(stageCount);

            enemiesStats = new Dictionary<int, int>();
            monsterDeadAll = 0;
            enemies.Add(new List<CharactorData>(attack.Count));
            starCount = 0;
            for (int i = 0; i < attack.Count; i++)
            {
                var h = new CharactorData(attack[i]);

                var list = new List<CharactorData>();

                list.Add(h);
                enemies[0].Add(h);

            }


            StaticData.rivalHeroList.Clear();
            for (int i = 0; i < defense.Count; i++)
            {
                var h = new CharactorData(defense[i]);
                StaticData.rivalHeroList.Add(h);
            }

            isPvp = true;
        }


        // Set the data of pvp
        public void SetPvpData(List<UIHero> attack)
        {
            ClearData();

            hardMultiplier = 1.0f;
            numMultiplier = 1f;

            targetCopyType = CopyType.PVP;

            stageBackgroundName = new List<string>();
            stageBackgroundName.Add("huashan");

            enemiesTimerOffset = new List<float>();
            enemiesTimerOffset.Add(90f);

            stageCount = 1;
            fightTime = -1;

            starCount = 0;

            enemies = new List<List<CharactorData>>(stageCount);

            enemiesStats = new Dictionary<int, int>();
            monsterDeadAll = 0;
            enemies.Add(new List<CharactorData>(attack.Count));

            for (int i = 0; i < attack.Count; i++)
            {
                var h = new CharactorData(attack[i]);

                var list = new List<CharactorData>();

                list.Add(h);
                enemies[0].Add(h);

                // Builds a score from the attackers' max HP and truncates per hero: MAXHP 1000.6
                // and 500 give 2001 + 1000 = 3001.
                starCount += (int)(attack[i].MAXHP*2);
            }

            // This setup writes no rival list and leaves isPvp false.
            isPvp = false;
        }

        // Set Mineral data
        public void SetMineralData(List<HeroInfo> def, bool isFriendHelp)
        {
            ClearData();

            hardMultiplier = 1.0f;
            numMultiplier = 1f;

            targetCopyType = CopyType.TREASURE;

            // The mineral fight fixes both wave counters at 6.
            curWaveCnt = 6;

            totalWaveCnt = 6;

            stageBackgroundName = new List<string>();
            stageBackgroundName.Add("shamo");

            enemiesTimerOffset = new List<float>();
            enemiesTimerOffset.Add(90f);

            stageCount = 1;
            fightTime = -1;
            
            enemies = new List<List<CharactorData>>(stageCount);

            enemiesStats = new Dictionary<int, int>();
            monsterDeadAll = 0;
            // Reads the mineral selected on GumuPage. A Search mineral with a positive search
            // count adds an objective to StaticData.Objlist, which ClearData has just emptied.
            MineralInfo m = GumuPage.mineralInfo;
            if (m._Type == MineralInfo.MineralType.Search&&m.m_searchcount>0 )
            {
                ObjCondition _objCondition = new ObjCondition(m.dct_Id,m._ObjId,m._ObjType,m.m_searchcount);
                StaticData.Objlist.Add(_objCondition);
            }
            enemies.Add(new List<CharactorData>(def.Count));
            for (int i = 0; i < def.Count; i++)
            {
                // Dead hero do not enter the list
                if (def[i].spareHP <= 0)
                {
                    // enemies[0] may therefore hold fewer heroes than def, or none at all.
                    continue;
                }


                // Converts the protocol hero, equipment and skill records to model objects, then
                // rebuilds a UIHero from the hero's dictionary entry.
                InstPlayerHero instPlayerHero = ProtoToModel.toInstPlayerHero(def[i].instPlayerHeros);
                List<InstHeroEquip> heroEquips = ProtoToModel.toInstHeroEquips(def[i].instHeroEquips);
                List<InstHeroSkill> heroSkills = ProtoToModel.toInstHeroSkills(def[i].instHeroSkills);

                DictHero dictHero = DictHeroDataBlo.GetDictHeroByHeroId(instPlayerHero.heroId);
                var selectedHero_ = new UIHero(dictHero);

                selectedHero_.SetMineralEnemyData(instPlayerHero);

                foreach (var heroSkill in heroSkills)
                {
                    selectedHero_.SetSkill(heroSkill);
                }

                // In a friend-help fight every skill of skillType 1 is flagged isFriendHelp, and
                // the equipment block below is skipped.
                if (isFriendHelp)
                {
                    foreach (var skill in selectedHero_.heroSkills)
                    {
                        if (skill.skillType == 1)
                        {
                            skill.isFriendHelp = true;
                        }
                    }
                }
                //夺矿先不显示装备弄碎效果
                if (!isFriendHelp)
                {
                    // Entries with equipmentId 0 are not applied, and RefreshEqupmentsState runs
                    // after the last piece is set.
                    foreach (var equip in heroEquips)
                    {
                        if (equip.equipmentId != 0)
                        {
                            selectedHero_.SetEquip(equip);
                        }
                    }
                    // Refresh equipment's state
                    selectedHero_.RefreshEqupmentsState();
                }

                // Refresh attributes
                selectedHero_.RefreshHeroAttribute();
                // The UIHero's attributes are refreshed before the CharactorData is built from it.
                CharactorData chd = new CharactorData(selectedHero_);
                // spareHP and sparePower are percentages of the full values. HP 2000 with spareHP
                // 50 gives hp 1000, and powerMax 1500 with sparePower 50 gives power 750, with the
                // cast truncating any fraction.
                chd.hp = chd.HP * (def[i].spareHP * 0.01);
                chd.power = (int)(chd.powerMax * (def[i].sparePower * 0.01));

                var list = new List<CharactorData>();
                list.Add(chd);

                enemies[0].Add(chd);
            }

            isPvp = false;
        }

        // Set data of the expedition
        public void SetYuanZhengData(List<ExpeditionEnemyHeroInfo> expeditionEnemyHeroes)
        {
            ClearData();

            hardMultiplier = 1.0f;
            numMultiplier = 1f;

            targetCopyType = CopyType.CRUSADE;

            stageBackgroundName = new List<string>();
            stageBackgroundName.Add("shamo");

            enemiesTimerOffset = new List<float>();
            enemiesTimerOffset.Add(90f);

            stageCount = 1;
            fightTime = -1;

            enemies = new List<List<CharactorData>>(stageCount);

            enemiesStats = new Dictionary<int, int>();
            monsterDeadAll = 0;
            enemies.Add(new List<CharactorData>(expeditionEnemyHeroes.Count));
            for (int i = 0; i < expeditionEnemyHeroes.Count; i++)
            {
                // Each expedition enemy is converted to UIHero with an explicit cast and then
                // restored to its saved state. hpValue and powerSave are percentages, so HP 3000
                // with hpValue 25 gives hp 750.
                var h = new CharactorData((UIHero)expeditionEnemyHeroes[i]);
                h.hp = h.HP * (expeditionEnemyHeroes[i].hpValue * 0.01);
                h.power = (int)(h.powerMax * (expeditionEnemyHeroes[i].powerSave * 0.01));

                var list = new List<CharactorData>();
                list.Add(h);

                enemies[0].Add(h);
            }

            // The shared total enemy HP comes from the expedition record rather than from the
            // heroes built here.
            StaticData.allEnemyCurrentHP = StaticData.expeditionData.enemyTotalHp;

            isPvp = false;
        }

        // Set the world boss level data
        public void SetWorldBossData()
        {
            ClearData();
            // A boss buff in status ALL or ONCE raises the difficulty factor to 1.5; any other
            // status keeps 1.
            if ((StaticData.worldBossData.status == BUFF_STATE.ALL) || (StaticData.worldBossData.status == BUFF_STATE.ONCE))
            {
                hardMultiplier = 1.5f;
            }
            else
            {
                hardMultiplier = 1.0f;
            }
            numMultiplier = 1f;

            targetCopyType = CopyType.WORLD_BOSS;

            stageBackgroundName = new List<string>();
            stageBackgroundName.Add(StaticData.worldBossData.bg);

            enemiesTimerOffset = new List<float>();
            enemiesTimerOffset.Add(90f);

            stageCount = 1;
            fightTime = -1;

            // In this mode monsterDeadAll carries the boss's alive time.
            monsterDeadAll = (int)StaticData.worldBossData.aliveTime;

            // enemiesStats is not rebuilt here; ClearData only empties it when it already exists.
            enemies = new List<List<CharactorData>>(stageCount);
            var list = new List<CharactorData>();

            foreach(var hero in StaticData.worldBossData.initHeros)
            {
                var ch = new CharactorData(hero);

                // Each stat is scaled by the boss percent table; for example, ATKPhy 200 with
                // phyAtt 1.5 becomes 300.
                ch.ATKPhy *= StaticData.worldBossData.percent.phyAtt;
                ch.ATKMag *= StaticData.worldBossData.percent.magAtt;
                ch.DEFPhy *= StaticData.worldBossData.percent.phyDef;
                ch.DEFMag *= StaticData.worldBossData.percent.magDef ;
                ch.CriticalMag *= StaticData.worldBossData.percent.magCirt;
                ch.CriticalPhy *= StaticData.worldBossData.percent.phyCirt;

                // Every initial hero gets the boss's full and current HP, so all of them start
                // from the same values.
                ch.HP = StaticData.worldBossData.fullHp;
                ch.hp = StaticData.worldBossData.currentHp;
                list.Add(ch);
            }

            starCount = 0;
            enemies.Add(list);

            // The current and full totals both take currentEnemyTotalHp.
            StaticData.allEnemyCurrentHP = StaticData.worldBossData.currentEnemyTotalHp;
            StaticData.allEnemyFullHP = StaticData.worldBossData.currentEnemyTotalHp;
            user_id = StaticData.worldBossData.fullHp;
            othersDefUid = StaticData.worldBossData.currentHp;
            player_defense_id = StaticData.worldBossData.recordId;

            isPvp = false;
        }

        // Sets the data normally, usually for level and elite
        public void SetData(CopyData curCopyData)
        {
            ClearData();

            // Copy settings are spread over the fields: copyHelp to hardMultiplier, iconID to
            // numMultiplier, cutTime to fightTime, starScore to starCount, starCount to curWaveCnt
            // and copyMonsterNum to totalWaveCnt.
            hardMultiplier = curCopyData.copyHelp;
            numMultiplier = curCopyData.iconID;
            fightTime = curCopyData.cutTime;

            starCount = curCopyData.starScore;
            curWaveCnt = curCopyData.starCount;

            totalWaveCnt = curCopyData.copyMonsterNum;

            stageCount = curCopyData.copyList.Count;
            targetCopyType = curCopyData.dictCopy.copyType;

            specialCopyType = SpecialCopyType.NONE;
            // Only TRIAL copies get a special type: outAmount 47 selects PHYSICS_IMMUNE, 48
            // selects MAGIC_IMMUNE, and any other value leaves NONE.
            if (targetCopyType == CopyType.TRIAL)
            {
                if (curCopyData.dictCopy.outAmount == 47)
                {
                    specialCopyType = SpecialCopyType.PHYSICS_IMMUNE;
                }
                else if (curCopyData.dictCopy.outAmount == 48)
                {
                    specialCopyType = SpecialCopyType.MAGIC_IMMUNE;
                }
            }

            // New lists replace the ones ClearData emptied, sized to the number of stages in
            // copyList.
            enemies = new List<List<CharactorData>>(stageCount);
            enemiesTimerOffset = new List<float>(stageCount);

            enemiesStats = new Dictionary<int, int>();
            stageBackgroundName = new List<string>();

            monsterDeadAll = 0;

            // Uses the cutTime just stored in fightTime to pick the star condition.
            starConditionTerm = StaticData.allStarConditions[fightTime].firstTerm;
            // storys is cleared here because ClearData leaves it alone; the loop then adds exactly
            // one entry per stage.
            storys.Clear();

            // Each stage adds its timer offset, background, enemy list and story entry in the same
            // order, so index i matches across enemies, enemiesTimerOffset, stageBackgroundName
            // and storys.
            for (int i = 0; i < curCopyData.copyList.Count; i++)
            {
                DictCopyLev dictCopyLev = curCopyData.copyList[i];
                enemiesTimerOffset.Add(dictCopyLev.backgroundOffset);
                stageBackgroundName.Add( dictCopyLev.backgroundName);

                List<DictCopyEnemy> enemies_ = DictCopyEnemyBlo.GetCopyEnemysByCopyLev(dictCopyLev.copyLevelId);

                enemies.Add(new List<CharactorData>(enemies_.Count));
                for (int j = 0; j < enemies_.Count; j++)
                {
                    DictCopyEnemy dictCopyEnemy = enemies_[j];
                    // For example, enemies with numbers 3, 2 and 4 across the stages give
                    // monsterDeadAll 9.
                    monsterDeadAll += dictCopyEnemy.number;  // all enemy init count number add 

                    // Dictionary.Add throws ArgumentException on a repeated key, so each enemy id
                    // may appear only once in the whole copy.
                    enemiesStats.Add(dictCopyEnemy.enemyId, dictCopyEnemy.number); //   _key == enemy id; _value == count;

                    CharactorData chd;
                    // try to get cache charactor data
                    if (BattleDataCache.enemyDataCaches.TryGetValue(dictCopyEnemy.enemyId, out chd))
                    {
                        // A cached CharactorData is the same object used in earlier battles, so
                        // any change made to it during a fight stays on it the next time this
                        // enemy id loads.
                        enemies[i].Add(chd);
                    }
                    else // init charactor data
                    {
                        // On a cache miss the data is built from the configured enemy and stored
                        // under its id for later copies.
                        UIHero uIHero = UIHero.GetHeroInfo(dictCopyEnemy);

                        chd = new CharactorData(uIHero);
                        enemies[i].Add(chd);

                        // save cache
                        BattleDataCache.enemyDataCaches[dictCopyEnemy.enemyId] = chd;
                    }
                }
                // A per-user, per-stage PlayerPrefs flag of 0 means the stage's story is not yet
                // marked. A stage without stories is marked at once so the lookup is skipped next
                // time. The null entries keep storys aligned with the stage index.
                if (PlayerPrefs.GetInt("P" + StaticData.user.userId + "CLS" + dictCopyLev.copyLevelId, 0) == 0)
                {
                    List<DictCopyLevelStory> storys_ = DictCopyLevelStoryBlo.GetCopyStorys(dictCopyLev.copyLevelId);
                    if (storys_ == null || storys_.Count == 0)
                    {
                        PlayerPrefs.SetInt("P" + StaticData.user.userId + "CLS" + dictCopyLev.copyLevelId, 1);
                        storys.Add(null);
                    }
                    else
                    {
                        storys.Add(storys_);
                    }
                }
                else
                {
                    storys.Add(null);
                }
            }

            isPvp = false;
        }

        // Set the data of the guard battle
        public void SetGuardData()
        {
            ClearData();

            hardMultiplier = 1f;
            numMultiplier = 1f;

            fightTime = 0;

            starCount = 0;

            curWaveCnt = 0;

            totalWaveCnt = 0;

            stageCount = 1;
            targetCopyType = CopyType.GUARD;

            specialCopyType = SpecialCopyType.NONE;

            enemiesTimerOffset = new List<float>(1);
            enemiesTimerOffset.Add(90f);
            

            stageBackgroundName = new List<string>(1);
            stageBackgroundName.Add("wuding");

            monsterDeadAll = 0;

            // The guard fight reads all ten of its heroes from this fixed stage id.
            int wudingStageID = 100000;

            List<DictCopyEnemy> copyEnemys = DictCopyEnemyBlo.GetCopyEnemysByCopyLev(wudingStageID);
            // Init enemy list
            if (copyEnemys.Count != 10)
            {
                // A count other than 10 is only logged. The loops below index copyEnemys 0 through
                // 9, so fewer entries throw ArgumentOutOfRangeException.
                Debug.Log("hero count too small!!!");
            }

            storys.Clear();
            storys.Add(DictCopyLevelStoryBlo.GetCopyStorys(wudingStageID));

            // Init five friend hero CharactorData info.
            List<CharactorData> leftChs = new List<CharactorData>(5);
            // Entries 0 to 4 become the player-side heroes stored in StaticData.rivalHeroList;
            // entries 5 to 9 become the single enemy stage.
            for (int i = 0; i < 5; i++)
            {
                UIHero uIHero_ = UIHero.GetHeroInfo(copyEnemys[i]);

                CharactorData ch = new CharactorData(uIHero_);

                leftChs.Add(ch);
            }

            // set key hero calc info
            leftChs[0].powerMax = 20000;
            leftChs[1].power = 0;
            leftChs[1].powerMax = 1000;
            leftChs[1].hp *= 60;
            leftChs[1].HP *= 60;
            leftChs[2].power = 2400;
            leftChs[2].powerMax = 3000;
            leftChs[3].power = 1000;
            leftChs[3].powerMax = 1500;
            // Scaled and truncated to int: an hp of 1001 becomes (int)1501.5, which is 1501.
            leftChs[4].hp =  (int)(leftChs[4].hp * 1.5f);
            leftChs[4].HP = (int)(leftChs[4].HP * 1.5f);
            leftChs[4].power = 0;
            leftChs[4].powerMax = 500;

            // rivalHeroList now points at this new list instead of being cleared and refilled as
            // in the replay setups.
            StaticData.rivalHeroList = leftChs;

            enemies = new List<List<CharactorData>>(1);
            enemies.Add(new List<CharactorData>(5));
            for (int i = 5; i < 10; i++)
            {
                UIHero uIHero_ = UIHero.GetHeroInfo(copyEnemys[i]);

                CharactorData ch = new CharactorData(uIHero_);
                enemies[0].Add(ch);
            }

            // set key hero calc info
            enemies[0][0].hp *= 2;
            enemies[0][0].HP *= 2;
            enemies[0][0].power = 500;
            // Scaling hp and HP by the same factor keeps each hero at full health; for example,
            // enemy 1 goes from 400/400 to 12000/12000.
            enemies[0][1].hp *= 30;
            enemies[0][1].HP *= 30;
            enemies[0][1].power = 7600;
            enemies[0][1].powerMax = 8000;

            enemies[0][1].ATKMag *= 10;
            enemies[0][2].hp *= 2;
            enemies[0][2].HP *= 2;
            enemies[0][2].ATKPhy *= 0.8f;
            enemies[0][3].hp *= 10;
            enemies[0][3].HP *= 10;

            isPvp = false;

            // Overrides the shared enemy HP totals with a fixed value once the line-up is built.
            GuardBattleSpecialData();
        }
        //_______________________________________________________防守信息
        public void GuardBattleSpecialData()
        {
            // Writes the same fixed number to both shared totals, so the guard fight starts with
            // current and full enemy HP equal.
            StaticData.allEnemyCurrentHP = 88888;
            StaticData.allEnemyFullHP = 88888;
        }
        /// <summary>
        /// This resets counters, lists, multipliers and the replay flag. It leaves isPvp,
        /// specialCopyType, storys, the player info fields and the battle cache untouched.
        /// </summary>
        public void ClearData()
        {
            fightTime = 0;
            isReplay = false;

            curWaveCnt = 0;
            totalWaveCnt = 0;
            starCount = 0;
            // It also empties the shared StaticData.battleObjlist and, at the end,
            // StaticData.Objlist, so a setter that adds objectives has to do so after this call.
            StaticData.battleObjlist.Clear();

            if (enemies != null)
            {
                // Inner stage lists are emptied before the outer list, so any other holder of a
                // stage list also sees it empty.
                foreach (List<CharactorData> list in enemies)
                {
                    list.Clear();
                }
                enemies.Clear();
            }

            if (enemiesTimerOffset != null)
            {
                enemiesTimerOffset.Clear();
            }

            if (enemiesStats != null)
            {
                enemiesStats.Clear();
            }

            if (stageBackgroundName != null)
            {
                stageBackgroundName.Clear();
            }

            monsterDeadAll = 0;

            starConditionTerm = 0;

            hardMultiplier = 1f;
            numMultiplier = 1f;
            StaticData.Objlist.Clear();
        }

        /// <summary>
        /// Stores the sweep values in battle fields: copyId in fightTime, cutTime in totalWaveCnt,
        /// passCount in curWaveCnt and enemyCount in monsterDeadAll. No enemies or backgrounds are
        /// set, so the lists stay as ClearData left them.
        /// </summary>
        public void SetSweepData(int copyId, int cutTime, int passCount, int enemyCount)
        {
            ClearData();

            fightTime = copyId;

            totalWaveCnt = cutTime;

            curWaveCnt = passCount;

            monsterDeadAll = enemyCount;
        }

        // get enemy drop money
        public int GetEnemyDropMoney(int enemyID)
        {
            // Returns the configured count stored for the enemy id in enemiesStats, or 0 when the
            // id is absent. Only SetData adds entries, so the other setups record none.
            if (enemiesStats.ContainsKey(enemyID))
            {
                return enemiesStats[enemyID];
            }

            return 0;
        }
    }

}
