/*
 * Holds the player's expedition state and the network calls around it. The state covers the
 * remaining attempts, the progress stage DoneCopyId, each own hero's remaining HP and power in
 * SpareHeros, every received stage record in copyInfo, and the chosen team in HerosId.
 * AskExpeditionInfo sends the initial request. Its callback converts the reply, creates
 * StaticData.expeditionInfo if needed, loads it through SetData, prepares hired-unit info and
 * opens the expedition page. Within a stage, BeginBattle sends the team and its remaining values,
 * and PassCopy or NoPassCopy updates the team afterwards. OpenTreasure marks the box opened and
 * advances DoneCopyId, capped at TOTAL_COPY.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using NetWork.Layer;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;
using Com.Cyvenex.H1.DictEnum;
using Com.Cyvenex.H1.Blo;
using Battle;

namespace UI
{
    /// <summary>
    /// 远征信息
    /// </summary>
    public partial class ExpeditionInfo
    {
        /// <summary>
        /// Upper bound for DoneCopyId in OpenTreasure; TREASURE_MONEY also has exactly this many
        /// entries.
        /// </summary>
        public const int TOTAL_COPY = 15;
        /// <summary>
        /// 是否完成了初始化
        /// </summary>
        public bool IsComplete;
        /// <summary>
        /// 剩余远征训练
        /// </summary>
        public int SpareTimes;
        /// <summary>
        /// 当前关卡
        /// </summary>
        public int CopyId = -1;

        /// <summary>
        /// 已经探索关卡,其实是玩家存档关卡
        /// </summary>
        public int DoneCopyId;

        /// <summary>
        /// 是否达成大奖
        /// </summary>
        public bool IsGetPrize;

        /// <summary>
        /// 远征总次数
        /// </summary>
        public int LMaxYZTimes;

        /// <summary>
        /// 佣兵团
        /// </summary>
        public Dictionary<int, ExpeditionHeroInfo> SpareHeros = new Dictionary<int, ExpeditionHeroInfo>();

        /// <summary>
        /// 所有关卡数据
        /// </summary>
        public Dictionary<int, ExpeditionCopyInfo> copyInfo = new Dictionary<int, ExpeditionCopyInfo>();

        /// <summary>
        /// 远征队伍信息
        /// </summary>
        public List<int> HerosId = new List<int>();

        /// <summary>
        /// 偷袭时雇佣军信息
        /// </summary>
        public string EmployInforInBattle;

        /// <summary>
        /// 挑战PId
        /// </summary>
        public long PId;

        /// <summary>
        /// Reads the LONG_COPY module flag on each access.
        /// </summary>
        public bool IsModuleOpen
        {
            get
            {
                return StaticData.isModuleOpen(DictModuleEnum.LONG_COPY);
            }
        }

        /// <summary>
        /// 宝藏价格
        /// </summary>
        private static int[] TREASURE_MONEY = new int[] { 6000, 8000, 10000, 12000, 14000, 16000, 18000, 20000, 22000, 24000, 26000, 28000, 30000, 32000, 34000 };

        /// <summary>
        /// Needs StaticData.vipData to be set, since the attempt limit depends on VIP level. Every
        /// dictionary hero gets an entry with zero HP and power, and the real values arrive later
        /// through SetData.
        /// </summary>
        public ExpeditionInfo()
        {
            SpareTimes = 0;
            DoneCopyId = 0;
            IsGetPrize = false;
            
            LMaxYZTimes = DictVIPDataBlo.GetYuanZhengTotalTimesByVIP(StaticData.vipData.Level);
            foreach (var hero in DictHerosBlo.GetAllHeros())
            {
                ExpeditionHeroInfo cTemp = new ExpeditionHeroInfo(hero);
                SpareHeros[cTemp.HeroId] = cTemp;
            }

            HerosId.Clear();
        }

        /// <summary>
        /// Local restart: uses up one attempt, puts progress back at stage 1, drops all stage
        /// records, rebuilds every hero at 100 HP and 0 power, and empties the team.
        /// </summary>
        public void ResetData()
        {
            SpareTimes--;
            DoneCopyId = 1;
            IsGetPrize = false;
            copyInfo.Clear();
            SpareHeros.Clear();
            foreach (var hero in DictHerosBlo.GetAllHeros())
            {
                ExpeditionHeroInfo cTemp = new ExpeditionHeroInfo(hero);
                cTemp.SparePower = 0;
                cTemp.SpareHP = 100;
                SpareHeros[cTemp.HeroId] = cTemp;
            }
            HerosId.Clear();

        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public void SetData(Com.Cyvenex.H1.DbModel.InstPlayerExtendsProp tPro, Com.Cyvenex.H1.DbModel.InstExpeditionPlayer ciep, List<Com.Cyvenex.H1.DbModel.InstExpeditionMyHero> herosInfo, List<ExpeditionPlayerCopy> copysInfo)
        {
            // Remaining attempts equal the VIP limit minus attempts used, e.g. a limit of 3 with 1
            // used leaves 2.
            SpareTimes = LMaxYZTimes - tPro.ExpeditionTimes.Value;
            DoneCopyId = ciep.CopyId.Value;
            // Server rows overwrite the spare values of known heroes; a hero missing from
            // SpareHeros gets a new entry built from its dictionary row first.
            foreach (var item in herosInfo)
            {
                if (SpareHeros.ContainsKey(item.HeroId.Value))
                {
                    SpareHeros[item.HeroId.Value].SetExpeditionHeroData(item.HeroId.Value, (float)item.SpareHP.Value, (float)item.SpareCollisionValue.Value);
                }
                else
                {
                    var dictHero = DictHeroDataBlo.GetDictHeroByHeroId(item.HeroId.Value);
                    var cTemp = new ExpeditionHeroInfo(dictHero);
                    SpareHeros[item.HeroId.Value] = cTemp;
                    SpareHeros[item.HeroId.Value].SetExpeditionHeroData(item.HeroId.Value, (float)item.SpareHP.Value, (float)item.SpareCollisionValue.Value);
                }
            }

            
            // Each stage record may raise DoneCopyId to its own CopyId, so after this loop
            // DoneCopyId is at least the highest stage received.
            foreach(var item in copysInfo)
            {
                SetData(item);
            }

            // If the progress stage is both passed and opened, the player is already past it, e.g.
            // stage 4 passed and opened gives 5; with no record and a progress value of 0,
            // progress starts at stage 1.
            if (copyInfo.ContainsKey(DoneCopyId))
            {
                if(copyInfo[DoneCopyId].IsPass && copyInfo[DoneCopyId].IsOpenTreasure)
                {
                    DoneCopyId++;
                }
            }
            else if (DoneCopyId == 0)
            {
                DoneCopyId = 1;
            }

            IsComplete = true;
        }

        /// <summary>
        /// The parameter shadows the copyInfo field, which is why the dictionary is reached through
        /// this.copyInfo.
        /// </summary>
        public void SetData(ExpeditionPlayerCopy copyInfo)
        {
            var copyPlayer = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstExpeditionCopyPlayer(copyInfo.copyInfo);

            var expCopy = new ExpeditionCopyInfo(copyPlayer, copyInfo.copy.heroInfos);
            
            // Assigning through the indexer replaces an earlier record for the same stage, where
            // Dictionary.Add would throw on the duplicate key.
            if (this.copyInfo.ContainsKey(expCopy.CopyId))
            {
                this.copyInfo[expCopy.CopyId] = expCopy;
            }
            else
            {
                this.copyInfo.Add(expCopy.CopyId, expCopy);
            }

            if(expCopy.CopyId > DoneCopyId)
            {
                DoneCopyId = expCopy.CopyId;
            }
        }

        /// <summary>
        /// 获取当期关卡的对手
        /// </summary>
        /// <returns></returns>
        public List<ExpeditionEnemyHeroInfo> GetEnemyHeros(int copyID)
        {
            if (copyInfo.ContainsKey(copyID))
            {
                List<ExpeditionEnemyHeroInfo> heroinfo = new List<ExpeditionEnemyHeroInfo>();
                foreach (var item in copyInfo[copyID].EnemyHeroInfo)
                {
                    if (item.Value.IsLive)
                    {
                        heroinfo.Add(item.Value);
                    }
                }

                for (int i = 0; i < heroinfo.Count; i++)
                {
                    for (int j = i; j < heroinfo.Count; j++)
                    {
                        if (heroinfo[i].fightingValue > heroinfo[j].fightingValue)
                        {
                            ExpeditionEnemyHeroInfo temp = heroinfo[i];
                            heroinfo[i] = heroinfo[j];
                            heroinfo[j] = temp;
                        }
                    }
                }
                return heroinfo;
            }
            return null;
        }

        /// <summary>
        /// 通过关卡
        /// </summary>
        public void PassCopy()
        {
            //前端标志记录这个关卡通过，不传服务端了，服务端都存着
            copyInfo[DoneCopyId].IsPass = true;
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet; team heroes with no HP left are dropped.
            for(var i = HerosId.Count - 1;i >= 0;i--)
            {
                if (!SpareHeros[HerosId[i]].IsLive)
                {
                    HerosId.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A failed stage discards the whole team.
        /// </summary>
        public void NoPassCopy()
        {
            HerosId.Clear();
        }

        /// <summary>
        /// 打开宝箱
        /// </summary>
        public void OpenTreasure()
        {
            //开箱子就可以进入下一关
            copyInfo[DoneCopyId].IsOpenTreasure = true;
            // Progress is capped at the last stage, e.g. opening stage 15's box gives 16, which is
            // set back to 15.
            DoneCopyId++;
            if(DoneCopyId > TOTAL_COPY)
            {
                DoneCopyId = TOTAL_COPY;
            }
        }


        /// <summary>
        /// Restores an owned hero to 100 HP and zero power; the hero must already be a key in
        /// SpareHeros.
        /// </summary>
        public void GetNewHero(int heroID)
        {
            SpareHeros[heroID].SparePower = 0;
            SpareHeros[heroID].SpareHP = 100;
        }

        #region 远征网络请求
        public static void AskExpeditionInfo()
        {
            var tCSAskExpeditionInfo = new CSAskExpeditionInfo();
            // The reply is handled by AskExpeditionInfoCallBack.
            NetManager.Instance.SendHttp(10116, tCSAskExpeditionInfo, AskExpeditionInfoCallBack, true);
        }
        /// <summary>
        /// 请求所有远征信息
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="isSucceed"></param>
        public static void AskExpeditionInfoCallBack(Packet packet, bool isSucceed)
        {
            // A failed request changes nothing and opens no page.
            if (isSucceed)
            {
                var scAskInitInfo = (SCAskExpeditionInfo)packet.csb;
                var tPro = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerExtendsProp(scAskInitInfo.prop);
                var playerInfo = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstExpeditionPlayer(scAskInitInfo.playerInfo);
                var herosInfo = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstExpeditionMyHeros(scAskInitInfo.myHero);

                // An existing instance is reused, and SetData overwrites its entries one by one
                // without clearing them.
                if (StaticData.expeditionInfo == null)
                {
                    StaticData.expeditionInfo = new ExpeditionInfo();
                }

                StaticData.expeditionInfo.SetData(tPro, playerInfo,herosInfo, scAskInitInfo.copyInfo);

                PlayerFightingObj tdTemp = scAskInitInfo.employInfo;

                // Only when the reply carries hire info is a selectable UIEmploy for this battle
                // type built and passed to FillExpeditonEmploy.
                if (tdTemp != null)
                {
                    UIEmploy emp = new UIEmploy();
                    emp.SetHeroExpeditionInst(tdTemp);
                    emp.IsCanSelect = true;
                    emp.IsLeftMonster = false;
                    emp.CurBattleType = UIEmploy.BattleType.YuanZheng;
                    UIEmploy.FillExpeditonEmploy(emp);
                }

                // The page opens only after the shared state is loaded.
                PageManager.GetInstance().OpenPage("YuanZhengPage", string.Empty);
            }
        }

        /// <summary>
        /// 请求单个关卡信息
        /// </summary>
        /// <param name="copyID"></param>
        /// <param name="OnCallBack"></param>
        public static void AskExpeditionSingleCopyInfo(int copyID, HttpHandler OnCallBack)
        {
            // Sends only the stage number; the caller's handler processes the reply.
            CSInitExpeditionCopy pCS = new CSInitExpeditionCopy();
            pCS.copyNum = copyID;
            NetManager.Instance.SendHttp(10126, pCS, OnCallBack, true);
        }

        /// <summary>
        /// Reads one object from the bytes with BinaryFormatter; the using block disposes the
        /// MemoryStream.
        /// </summary>
        public static object ConvertByte2Object(byte[] arrBytes)
        {
            using (MemoryStream memStream = new MemoryStream(arrBytes))
            {
                IFormatter binFormat = new BinaryFormatter();
                return binFormat.Deserialize(memStream);
            }
        }

        /// <summary>
        /// copyInfo must contain copyID and SpareHeros must contain every team id, otherwise the
        /// indexers throw. Each team hero is sent along with its current spare HP and power.
        /// </summary>
        public static void BeginBattle(int copyID,HttpHandler OnCallBack)
        {
            CSStartExpedition pCS = new CSStartExpedition();
            pCS.copyNum = copyID;
            pCS.PId = StaticData.expeditionInfo.copyInfo[copyID].PId;
            foreach (var item in StaticData.expeditionInfo.HerosId)
            {
                pCS.heroIds.Add(item);
                HeroCheckInfo checkInfo = new HeroCheckInfo();
                checkInfo.heroId = item;
                checkInfo.spareHP = StaticData.expeditionInfo.SpareHeros[item].SpareHP;
                checkInfo.sparePower = StaticData.expeditionInfo.SpareHeros[item].SparePower;
                pCS.heroCheckInfos.Add(checkInfo);
            }
            NetManager.Instance.SendHttp(10128, pCS, OnCallBack, true);
        }

        /// <summary>
        /// Asks the server to reset; the local state is reset separately through ResetData.
        /// </summary>
        public static void ResetExpedition(HttpHandler OnCallBack)
        {
            CSResetExpedition pCS = new CSResetExpedition();
            NetManager.Instance.SendHttp(10118, pCS, OnCallBack, true);
        }

        /// <summary>
        /// 获取该当宝藏价格
        /// </summary>
        /// <param name="tLevel"></param>
        /// <returns></returns>
        public static int GetTreasureMoneyByIndex(int tLevel)
        {
            var money = (int)((TREASURE_MONEY[tLevel] + StaticData.vipData.RoundNum * 100) * (1 + StaticData.vipData.RoundNum * 0.015f));
            return money;
        }

        /// <summary>
        /// Sends the stage number whose box is being opened; the caller's handler processes the
        /// reply.
        /// </summary>
        public static void AskTreasure(int copyID,HttpHandler tHttpHandler)
        {
            CSExpeditionBox tCS = new CSExpeditionBox();
            tCS.copyNum = copyID;
            NetManager.Instance.SendHttp(10122, tCS, tHttpHandler, true);
        }


        #endregion
    }
}
