/*
 * Shows the winning side celebrating, records survivors and stars, reports the result for the
 * battle type, and then moves to RESULT. Enter switches the winners to their celebrate animation
 * and fills the survivor id lists and star count. It then resets colours and calls
 * SendBattleMessage, which either sends a request whose callback sets canOpenResult or sets that
 * flag at once. OrderedUpdate keeps ticking characters until celebrateTime has passed and
 * canOpenResult is true, so a slow reply keeps the celebration running. The callbacks copy the
 * server's reply into StaticData.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Cyvenex.H1.Communication;
using Communication;
using Com.Cyvenex.H1.DbModel;
using UnityEngine;
using System;
using Battle;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Communication;
using NetWork.Layer;
using UI;
using InstPlayer = Com.Cyvenex.H1.Communication.InstPlayer;
using InstPlayerHero = Com.Cyvenex.H1.Communication.InstPlayerHero;

namespace Battle
{
    public class CelebrateState : BattleFieldState
    {
        /// <summary>
        /// Minimum seconds of celebration before the result state may open.
        /// </summary>
        private const float celebrateTime = 3.0f;
        /// <summary>
        /// Seconds spent in this state, summed from deltaTime and reset in Enter.
        /// </summary>
        private float mTimer;
        /// <summary>
        /// Set by SendBattleMessage or by a request callback. The switch to RESULT waits for it.
        /// </summary>
        private bool canOpenResult;

        public CelebrateState(BattleManager manager)
            : base(manager)
        {
            mState = BattleStateType.CELEBRATE;
        }

        public override void Enter()
        {

            if (mParent.mIsAttackerWin)
            {
                foreach (BattleCharactor c in mParent.mAttackers)
                {
                    c.ChangeToCelebrate();
                }

                // Drop kits are launched only on a win.
                foreach (GameObject obj in mParent.mBattleScriptableObjectDropKits)
                {
                    obj.GetComponent<DropKit>().BeginFly();
                }
                
                if(AudioManager.Instance.mEffectOn)
                    AudioSource.PlayClipAtPoint(mParent.win, Vector3.zero);
            }
            else
            {
                foreach (BattleCharactor c in mParent.mDefenders)
                {
                    c.ChangeToCelebrate();
                }
            }
  
            // LastAttackState activated mResult; it is hidden again here.
            mParent.mResult.SetActive(false);

            mTimer = 0;
            canOpenResult = false;

            // Stars start at 3 and lose one per dead attacker. A win keeps at least 1, so 1 death
            // gives 2 and 4 deaths give 1; a loss always gives 0.
            int starNum = 3;
            // The survivor lists record every character id in each camp, including dead ones.
            StaticData.LeftOurCharacters.Clear();
            foreach (BattleCharactor c in mParent.mAttackers)
            {
                StaticData.LeftOurCharacters.Add(c.mCharactorID);
                if (c.mDead)
                {
                    starNum--;
                }
            }

            StaticData.LeftOtherCharacters.Clear();
            foreach (BattleCharactor c in mParent.mDefenders)
            {
                StaticData.LeftOtherCharacters.Add(c.mCharactorID);
            }

            if (mParent.mIsAttackerWin)
            {
                StaticData.levelDatas.starNum = Mathf.Max(1, starNum);
            }
            else
            {
	            StaticData.levelDatas.starNum = 0;
            }
            RebackColor();
            SendBattleMessage();
        }

        /// <summary>
        /// Resets the material colour of every active character, and the UI background colour, to
        /// white.
        /// </summary>
        public void RebackColor ()
        {
            foreach (BattleCharactor c in mParent.mAttackers)
            {
                if (c != null && c.gameObject.activeSelf)
                {
                    c.mMaterial.mColor = Color.white;
                }
            }
            foreach (BattleCharactor c in mParent.mDefenders)
            {
                if (c != null && c.gameObject.activeSelf)
                {
                    c.mMaterial.mColor = Color.white;
                }
            }

            mParent.mUiObj.bkColor = Color.white;
            
        }
        
        
        private void SendBattleMessage()
        {
            // PVP, LEVEL, ELITE, CAVERN, TRIAL, TREASURE and CRUSADE send a request and let its
            // callback open the result. GUARD, WORLD_BOSS and WULIN open it directly.
            switch (mParent.mBattleType)
            {
                case CopyType.PVP:
                {
                    // A cached PVP battle is not reported, and the result may open at once.
                    if (!StaticData.levelDatas.isCached)
                    {
                        CSArenaResult csCopyDatas = new CSArenaResult();
                        csCopyDatas.seed = StaticData.pvpRandomSeed;
                        csCopyDatas.result = mParent.mIsAttackerWin ? 1 : 0;

                        NetManager.Instance.SendHttp(10114, csCopyDatas, SendPvpOver, true);
                    }
                    else
                    {
                        canOpenResult = true;
                    }

                    
                    break;

                }
                case CopyType.LEVEL:
                case CopyType.ELITE:
                case CopyType.CAVERN:
                case CopyType.TRIAL:
                {
                    CSEndBattle csEndBattle = new CSEndBattle();
                    csEndBattle.copyId = StaticData.currentSelectCopyData;
                    csEndBattle.seed = StaticData.copyRandomSeed;

                    foreach (BattleCharactor ch in mParent.mAttackers)
                    {
                        // Hired heroes are removed from the normal-level employ list and reported
                        // with the hiring player's id; own heroes use the current player's id. On
                        // a loss every hero is reported dead.
                        if (ch.mEmployInfo.mIsEmploy)
                        {
                            UI.UIEmploy.ClearNormalLevelEmploy(ch.mEmployInfo.mHeroID);
                            csEndBattle.battleHeros.Add(new BattleHero
                            {
                                heroId = ch.mHeroID,
                                isEmp = 1,
                                isDead = ch.mDead || (!mParent.mIsAttackerWin) ? 1 : 0,
                                pid = ch.mEmployInfo.mEmployPlayerID
                            });
                        }
                        else
                        {
                            csEndBattle.battleHeros.Add(new BattleHero
                            {
                                heroId = ch.mHeroID,
                                isEmp = 0,
                                isDead = ch.mDead || (!mParent.mIsAttackerWin) ? 1 :0,
                                pid = StaticData.currentPlayer.playerId
                            });
                        }
                    }
                   
				
                    // The skills used during the battle are sent with the result.
                    csEndBattle.heroSkillReleaseList.AddRange(mParent.mCurrentUseSkillList);
                    NetManager.Instance.SendHttp(10030, csEndBattle, SendOver, true);
                    break;
                }
                case CopyType.TREASURE:
                {
                    CSEndAttackMineral csEndAttackMineral = new CSEndAttackMineral();
                    // The attacker block describes the current player.
                    csEndAttackMineral.mnum = UI.GumuPage.mGrabData.mMineraInst;
                    csEndAttackMineral.attacker = new PlayerFightingObj();
                    csEndAttackMineral.attacker.instPlayers = new InstPlayer();
                    csEndAttackMineral.attacker.instPlayers.PId = StaticData.currentPlayer.playerId;
                    csEndAttackMineral.attacker.instPlayers.HPId = StaticData.currentPlayer.curPortraitID;
                    csEndAttackMineral.attacker.instPlayers.NickName = StaticData.currentPlayer.nickName;
                    csEndAttackMineral.attacker.instPlayers.PLId = StaticData.currentPlayer.playerLevel;
                    //Attack team
                    foreach (BattleCharactor c in mParent.mAttackers)
                    {
                        HeroInfo info = new HeroInfo();
                        // Remaining HP and anger are sent as percentages rounded up, but only for
                        // living attackers on a win; otherwise both are 0. For example, anger 50
                        // of 200 gives 25.
                        if (c.mDead)
                        {
                            info.spareHP = 0.0f;
                            info.sparePower = 0.0f;
                        }
                        else if (mParent.mIsAttackerWin)
                        {
                            info.spareHP = Mathf.Ceil((float)(c.mHp / c.mMaxHp * 100d));
                            info.sparePower = Mathf.Ceil((float)c.mAnger / c.mMaxAnger * 100);
                        }
                        else
                        {
                            info.spareHP = 0.0f;
                            info.sparePower = 0.0f;
                        }
                        UIHero hero = null;
                        // For a hired hero, the employ instance gets the new percentages and is
                        // refreshed; otherwise the hero is looked up by id. An entry is added only
                        // when a hero is found.
                        if (c.mEmployInfo.mIsEmploy)
                        {
                            hero = UIEmploy.GetMineralAttackEmployHeroInst();
                            UIEmploy.GetMineraAttackEmployInst().mData.hp = info.spareHP;
                            UIEmploy.GetMineraAttackEmployInst().mData.anger = info.sparePower;
                            UIEmploy.GetMineraAttackEmployInst().refresh(info.spareHP,info.sparePower);
                        }
                        else
                        {
                            hero = UIHero.GetHeroById(c.mHeroID);
                        }
                        if (hero != null)
                        {
                            info.instPlayerHeros = new InstPlayerHero();
                            info.instPlayerHeros.HeroId = hero.TheId;
                            info.instPlayerHeros.PId = hero.PlayerId;
                            info.instPlayerHeros.HQId = hero.Quality;
                            info.instPlayerHeros.LevelId = hero.Level;
                            info.instPlayerHeros.StartId = hero.Star;
                            csEndAttackMineral.attacker.heroInfos.Add(info);
                        }
     

                        if (c.mEmployInfo.mIsEmploy)
                        {
                            
                        }
                        else
                        {
                            // Own heroes' percentages go into attackHeroMaps, either refreshing
                            // the entry for this hero id or adding a new one keyed by its own id.
                            if (StaticData.attackEnemys.attackHeroMaps.ContainsKey(c.mHeroID))
                            {
                                StaticData.attackEnemys.attackHeroMaps[c.mHeroID].refresh(info.spareHP, info.sparePower);
                            }
                            else
                            {
                                MineralAttackHero mineralAttackHero = new MineralAttackHero(info);
                                StaticData.attackEnemys.attackHeroMaps.Add(mineralAttackHero.id, mineralAttackHero);
                            }
                        }
                    }
                    csEndAttackMineral.defender = new PlayerFightingObj();
                    csEndAttackMineral.defender.instPlayers = new InstPlayer();
                    csEndAttackMineral.defender.instPlayers.PId = UI.GumuPage.mGrabData.mPlayerId;
                    csEndAttackMineral.defender.instPlayers.HPId = UI.GumuPage.mGrabData.mProtraitId;
                    csEndAttackMineral.defender.instPlayers.NickName = UI.GumuPage.mGrabData.mPlayerName;
                    csEndAttackMineral.defender.instPlayers.PLId = UI.GumuPage.mGrabData.mPlayerLevel;

                    //Defender team
                    int attackerIndex = 0;
                    // Pairs each defender, in order, with the next stored hero whose spareHP is
                    // above 0. attackerIndex carries over between defenders, so each stored entry
                    // is used at most once and is overwritten in place. For example, stored HP [0,
                    // 80, 60] pairs defender 0 with entry 1 and defender 1 with entry 2.
                    for (int i = 0; i < mParent.mDefenders.Count; i++)
                    {
                        for (; attackerIndex < UI.GumuPage.mGrabData.mHeroInfos.Count; attackerIndex++)
                        {
                            HeroInfo one = UI.GumuPage.mGrabData.mHeroInfos[attackerIndex];

                            if (one.spareHP <= 0)
                                continue;
                            BattleCharactor attackers = mParent.mDefenders[i];
                            // A defender's stats are zeroed if the attackers won or it died;
                            // otherwise they become rounded-up percentages.
                            if (mParent.mIsAttackerWin || attackers.mDead)
                            {
                                one.spareHP = 0.0f;
                                one.sparePower = 0.0f;
                            }
                            else
                            {
                                one.spareHP = Mathf.Ceil((float)(attackers.mHp / attackers.mMaxHp * 100d));
                                one.sparePower = Mathf.Ceil((float)attackers.mAnger / attackers.mMaxAnger * 100);
                            }
                        
                            csEndAttackMineral.defender.heroInfos.Add(one);
                            attackerIndex++;
                            break;
                        }
                        
                    }
                   
                    csEndAttackMineral.heroSkillReleaseList.AddRange(mParent.mCurrentUseSkillList);
                    // Both seeds are sent with the skill list.
                    csEndAttackMineral.randomSeed = StaticData.mGameRandomSeed;
                    csEndAttackMineral.seed = StaticData.copyRandomSeed;
                    NetManager.Instance.SendHttp(10136, csEndAttackMineral, SendTreasureOver, true);
                    break;
                }
                case CopyType.CRUSADE:
                {
                    CSSettleExpedition csEndBattle = new CSSettleExpedition();
                    csEndBattle.copyNum = StaticData.crusadeDatas.mCurrentCopy;

                    // A loss by timeout is also reported with isWin = 1.
                    if (mParent.mIsAttackerWin || (!mParent.mIsAttackerWin && mParent.mIsTimeover))
                        csEndBattle.isWin = 1;
                    else
                        csEndBattle.isWin = 0;

                    foreach (BattleCharactor ch in mParent.mAttackers)
                    {
                        HeroInfo info = new HeroInfo();

                        float hp = 0;
                        float anger = 0;
                        if (ch.mDead)
                        {
                            hp = 0;
                            anger = 0;
                        }
                        else if (mParent.mIsAttackerWin)
                        {
                            hp = Mathf.Ceil((float)(ch.mHp / ch.mMaxHp * 100d));
                            anger = Mathf.Ceil((float)ch.mAnger / ch.mMaxAnger * 100);
                        }
                        else
                        {
                            hp = 0;
                            anger = 0;
                        }

                        info.instPlayerHeros = new InstPlayerHero();
                        
                        info.instPlayerHeros.HeroId  = ch.mHeroID;
                        // PId is the hiring player's id for a hired hero, otherwise the current
                        // player's.
                        info.instPlayerHeros.PId       = ch.mEmployInfo.mIsEmploy ? ch.mEmployInfo.mEmployPlayerID : StaticData.currentPlayer.playerId;
                        
                        info.spareHP = hp;
                        info.sparePower = anger;

                        // A hired hero's percentages are also stored on the expedition employ
                        // object.
                        if (ch.mEmployInfo.mIsEmploy)
                        {
                            UI.UIEmploy employ = UI.UIEmploy.GetEmpeditionEmploy();
                            employ.hp = info.spareHP;
                            employ.anger = info.sparePower;
                        }

                        csEndBattle.myHeroInfo.Add(info);
                    }

                    foreach (BattleCharactor ch in mParent.mDefenders)
                    {
                        // Defender entries come from the current chapter's stored data and are
                        // updated in place with rounded-up percentages. A timeout loss reports
                        // them as 0.
                        HeroInfo info = StaticData.crusadeDatas.chapterDatas[StaticData.crusadeDatas.mCurrentCopy].GetInstData(ch.mHeroID);
                        info.spareHP = Mathf.Ceil((float)(ch.mHp / ch.mMaxHp * 100d));
                        info.sparePower = Mathf.Ceil((float)ch.mAnger / ch.mMaxAnger * 100);
                        
                        if (!mParent.mIsAttackerWin && mParent.mIsTimeover)
                        {
                            info.spareHP = 0;
                            info.sparePower = 0;
                        }
                        csEndBattle.battleHeroInfo.Add(info);
                    }

                    csEndBattle.seed = StaticData.copyRandomSeed;
                    csEndBattle.randomSeed = StaticData.mGameRandomSeed;
                    csEndBattle.heroSkillReleaseList.AddRange(mParent.mCurrentUseSkillList);
                    
                    NetManager.Instance.SendHttp(10120, csEndBattle, SendCrusadeOver, true);
                    break;
                }
                case CopyType.GUARD:
                {
                    // These types send no request, so the result may open once celebrateTime has
                    // passed.
                    canOpenResult = true;
                    break;
                }
                case CopyType.WORLD_BOSS:
                {
                    canOpenResult = true;
                    DataMessageTool.AddMessage(DataMessage.BATTLE_OVER);
                    break;
                }
                case CopyType.WULIN:
                {
                    canOpenResult = true;
                    break;
                }
                // Other battle types leave canOpenResult false, so OrderedUpdate keeps ticking
                // characters and does not switch to RESULT.
                default:
                {
                    break;
                }
                
                
            }
        }

        /// <summary>
        /// canOpenResult is set whether the request succeeded or not. Only on success is the mine
        /// state refreshed, BATTLE_OVER queued, and the gift list passed to ObjHelper and then
        /// emptied.
        /// </summary>
        void SendTreasureOver (Packet pak, bool ret)
        {
            canOpenResult = true;
            if (ret)
            {
                SCEndAttackMineral scEndAttackMineral = (SCEndAttackMineral)pak.ServerPak;
                StaticData.attackEnemys.BatttleOverRefresh(scEndAttackMineral.PMId);
                canOpenResult = true;
                DataMessageTool.AddMessage(DataMessage.BATTLE_OVER);

                ObjHelper.AddObject (StaticData.giftList);
                StaticData.giftList.Clear ();
            }

        }

        /// <summary>
        /// On success, stores each attacker's rounded-up HP and anger percentages: hired heroes on
        /// the expedition employ object, own heroes in ownHeroData by hero id. It then updates each
        /// defender's chapter data and marks the copy passed or not passed by the win flag.
        /// </summary>
        void SendCrusadeOver(Packet pak, bool ret)
        {
            canOpenResult = true;
            if (ret)
            {
				Debug.Log ("SencCrusadOver");
                for (int i = 0; i < mParent.mAttackers.Count; i++)
                {
                    BattleCharactor attacker = mParent.mAttackers[i];

                    if (attacker.mEmployInfo.mIsEmploy)
                    {
                        UIEmploy.GetEmpeditionEmploy().hp = Mathf.Ceil((float)((float)attacker.mHp / (float)attacker.mMaxHp) * 100);
                        UIEmploy.GetEmpeditionEmploy().anger = Mathf.Ceil((float)(attacker.mAnger / (float)attacker.mMaxAnger) * 100);
                    }
                    else
                    {
                        StaticData.crusadeDatas.ownHeroData[attacker.mHeroID].mHpPercent = Mathf.Ceil((float)((float)attacker.mHp / (float)attacker.mMaxHp) * 100);
                        StaticData.crusadeDatas.ownHeroData[attacker.mHeroID].mAngerPercent = Mathf.Ceil((float)(attacker.mAnger / (float)attacker.mMaxAnger) * 100);
                    }
                }

                for (int i = 0; i < mParent.mDefenders.Count; i++ )
                {
                    BattleCharactor defender = mParent.mDefenders[i];
                    StaticData.crusadeDatas.chapterDatas[StaticData.crusadeDatas.mCurrentCopy].SetAfterBattleData(defender);
                    
                }

                canOpenResult = true;
                
                if(mParent.mIsAttackerWin)
                    StaticData.crusadeDatas.PassCopy();
                else
                    StaticData.crusadeDatas.NoPassCopy();
            }
        }

        /// <summary>
        /// The ruby reward, rank gain and new rank are stored and BATTLE_OVER queued only for a
        /// successful request on a win. For example, beforeRank 120 and afterRank 95 give
        /// pvpAddRank 25.
        /// </summary>
        void SendPvpOver(Packet pak, bool ret)
        {
            canOpenResult = true;

            if (ret)
            {
                canOpenResult = true;
                
                if (mParent.mIsAttackerWin)
                {
                    SCArenaResult scCopyDatas = (SCArenaResult)pak.ServerPak;

                    StaticData.pvpRewardRuby = scCopyDatas.addRuby;
                    StaticData.pvpAddRank = scCopyDatas.beforeRank - scCopyDatas.afterRank;
                    StaticData.pvpCurrentRank = scCopyDatas.afterRank;

                    DataMessageTool.AddMessage(DataMessage.BATTLE_OVER);
                }
            }
        }
        
        private void SendOver(Packet pak, bool ret)
        {
            canOpenResult = true;
            if (ret)
            {
                // The level rewards are rebuilt from the reply's drops.
                SCEndBattle scCopyDatas = (SCEndBattle)pak.ServerPak;
				string[] expArr = scCopyDatas.playerExpStr.Split('|');
                List<DictCopyDrop> dropList = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toDictCopyDrops(scCopyDatas.drops);

                StaticData.levelRewards.Clear();
                StaticData.levelRewards.SetData(dropList);

				// playerExpStr must split on '|' into exactly two parts, read as playerExp and
				// playerOldAllExp. For example, "300|4500" gives 300 and 4500; any other shape
				// stores -1 in both.
				if(expArr.Length == 2)
				{
					StaticData.playerExp = Convert.ToInt32(expArr[0]);
					StaticData.playerOldAllExp = Convert.ToInt32(expArr[1]);
				}
				else
				{
					StaticData.playerExp = -1;
					StaticData.playerOldAllExp = -1;
				}
                

                // extProp may be null; the elite counters change only when it is present.
                if (scCopyDatas.extProp != null)
                {
                    StaticData.eliteRewardTimes = scCopyDatas.extProp.Times;
                    StaticData.eliteChallengeTimes = scCopyDatas.extProp.Time;
                }

                canOpenResult = true;
                if (mParent.mIsAttackerWin)
                {
                    DataMessageTool.AddMessage(DataMessage.BATTLE_OVER);
                }
                StaticData.SetExternalShop(scCopyDatas.specialShopStr);
				//如果有外显的黑市商店，那么就显示出来
				if (scCopyDatas.specialShopStr != string.Empty) 
                {
					// Entries are separated by ';'. Each entry that splits on '|' into exactly two
					// parts opens the shop window for its first number.
					string[] shopStr = scCopyDatas.specialShopStr.Split(new char[]{';'});
					foreach (string str in shopStr) 
                    {
					    string[] detailStr = str.Split(new char[]{'|'});
					    if (detailStr.Length != 2) continue;
					    int shopId = Convert.ToInt32(detailStr[0]);
					    BoxManager.ShowShopOpenWindow(shopId);
					}
				}

                // Guide flag 0 is marked shown here. Flag 4 is marked only when the guide manager
                // is waiting for it, and that wait flag is then cleared.
                if (!StaticData.currentPlayer.guideData.IsShowed[0])
                {
                    StaticData.currentPlayer.guideData.SetIsShowed(0);
                }

                if (!StaticData.currentPlayer.guideData.IsShowed[4] && GuideManager.Instance.mWaitSeeGuideEmployRemind)
                {
                    StaticData.currentPlayer.guideData.SetIsShowed(4);
                    GuideManager.Instance.mWaitSeeGuideEmployRemind = false;
                }
            }
        }
        
        private void EndCelebrate()
        {
            mParent.SwitchState(BattleStateType.RESULT);
        }

        /// <summary>
        /// Both conditions must hold before switching. Until then, characters keep animating
        /// through the base tick; on the frame that switches, no tick runs.
        /// </summary>
        public override void OrderedUpdate(float deltaTime)
        {
            mTimer += deltaTime;
            if (mTimer > celebrateTime && canOpenResult)
            {
                EndCelebrate();
            }
            else
            {
                base.OrderedUpdate(deltaTime);
            }
        }

        public override void Leave()
        {

            
        }
    }
}
