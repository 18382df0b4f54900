/*
 * Holds the client-side state of the world boss event, read and written through the shared
 * StaticData.worldBossData, and sends its server requests. Static methods build a request object
 * and send it over HTTP with a message code and the caller's callback; callbacks such as those in
 * the rank window write results back into these fields. Two requests reset the event and buff
 * state first, and the fight request reads the stored buff state. GenerageWorldBossBattleData
 * turns a battle start response into boss UIHero models, while killCD and inCD derive the clear-CD
 * cost and timer state from stored counts and times.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using NetWork.Layer;
using UnityEngine;
using DictHero = Com.Cyvenex.H1.DbModel.DictHero;
using InstHeroSkill = Com.Cyvenex.H1.DbModel.InstHeroSkill;
using InstPlayerHero = Com.Cyvenex.H1.DbModel.InstPlayerHero;
namespace UI
{
    public partial class RankInfo
    {
        /// <summary>
        /// One row of the damage ranking, filled from the server's top list; rank is the key used
        /// for sorting and for the row position in the rank window.
        /// </summary>
        public long heroId;
        public int rank;
        public string nickName;
        public long damage;
    }

    public partial class WorldBossData
    {
        public static int BUFF_STEP = 10;
        public static int MAX_RESET = 220;
        /// <summary>
        /// 世界BOSS活动状态
        /// </summary>
        public WORLD_BOSS_STATE state = WORLD_BOSS_STATE.NONE;

        /// <summary>
        /// 世界BOSS开启时间
        /// </summary>
        public DateTime startTime;
        /// <summary>
        /// 世界BOSS关闭时间
        /// </summary>
        public DateTime closeTime;
        /// <summary>
        /// 世界BOSS结算时间
        /// </summary>
        public DateTime endTime;
        /// <summary>
        /// 世界BOSS模型
        /// </summary>
        public DictHero bossModel = null;
        /// <summary>
        /// 世界BOSS总HP
        /// </summary>
        public long bossTotalHp;
        /// <summary>
        /// 世界BOSS当前HP
        /// </summary>
        public long bossCurrentHp;
        /// <summary>
        /// 世界BOSS挑战CD
        /// </summary>
        public int worldBossCD = 0;

        /// <summary>
        /// 世界BOSS排行榜
        /// </summary>
        public List<RankInfo> worldBossrankings = new List<RankInfo>();

        public List<int> idList = new List<int>();

        /// <summary>
        /// 世界BOSS战斗数据
        /// </summary>
        public string worldBossBattleString;

        //获得伤害
        public long damageShow;

        //获得碎片
        public long chipsShow;

        //buff的状态
        public BUFF_STATE buffState = BUFF_STATE.NONE;

        //当天已经击杀次数
        public int killCDTimes = 0;

        //可退出重置次数
        public int maxOutRefreshtimes = 5;

        /// <summary>
        /// consume RUBY to reduce CD to 0
        /// </summary>
        public int killCD
        {
            // Reads StaticData.brzx as '|'-separated entries, either min:max:cost or min:cost, and
            // returns the cost of the first entry matching the next clear, killCDTimes + 1.
            // Example: with killCDTimes 2, entry 3:5:20 matches because 3 >= 3 and 2 <= 5, giving
            // 20. A two-part entry matches any count at or above its min. Entries with another
            // part count are logged and skipped; an empty string or no match gives 0, and a
            // non-numeric part makes Convert.ToInt32 throw.
            get
            {
                if (StaticData.brzx == string.Empty)
                {
                    return 0;
                }
                string[] strs = StaticData.brzx.Split('|');
                for (int i = 0; i < strs.Length; ++i)
                {
                    string[] temp = strs[i].Split(':');
                    if (3 == temp.Length)
                    {
                        //min,max,return_costs
                        int min = Convert.ToInt32(temp[0]);
                        int max = Convert.ToInt32(temp[1]);
                        int costs = Convert.ToInt32(temp[2]);
                        if (killCDTimes + 1 >= min && killCDTimes <= max)
                        {
                            return costs;
                        }
                    }
                    else if (2 == temp.Length)
                    {
                        int min = Convert.ToInt32(temp[0]);
                        int costs = Convert.ToInt32(temp[1]);
                        if (killCDTimes + 1 >= min)
                        {
                            return costs;
                        }
                    }
                    else
                    {
                        Debug.LogError("Wrong Config For WorldBoss KillCD");
                        continue;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// 奖励
        /// </summary>
        public List<ObjCondition> rankRewards = new List<ObjCondition>();

        //自己的排名
        public int myRank = 0;

        //我的总伤害
        public long myDamage = 0;

        //上几名的排名信息
        public List<RankInfo> ranks = new List<RankInfo>();

        //我的奖品领取状态 1:可以领取 2：已领取
        public int myRewardState = 0;

        //CD是否已结束
        public bool inCD
        {
            // True once the server's accurate time has moved past cdInTime; equal times give
            // false.
            get
            {
                if ((ServerTimerTool.AccurateTime - cdInTime).Ticks > 0)
                {
                    return true;
                }
                return false;
            }
        }
        public DateTime cdInTime;

        //角色模型
        public List<UIHero> heros = new List<UIHero>();
        /// <summary>
        /// The seed lives in the int field StaticData.mGameRandomSeed, so a set value outside int
        /// range loses its high bits in the cast.
        /// </summary>
        public long battleRandomSeed { get { return StaticData.mGameRandomSeed; } set { StaticData.mGameRandomSeed = (int)value; } }
        public WorldBossBattleInfluence bossinfluence;

        /// <summary>
        /// Sets the exit reset count to 5, the same value as its field initializer.
        /// </summary>
        public WorldBossData()
        {
            maxOutRefreshtimes = 5;
        }

        /// <summary>
        /// Grants every entry of rankRewards in one call; the rank window calls it after a
        /// successful claim.
        /// </summary>
        public void GetReward()
        {
            ObjHelper.AddObject(rankRewards);
        }

        /// <summary>
        /// UIHero model data
        /// </summary>
        /// <param name="a_data"></param>
        public void GenerageWorldBossBattleData(SCBeginBattleWorldBoss a_data)
        {
            // Seed and boss HP are taken from the response before the models are built.
            battleRandomSeed = a_data.battleRandomSeed;
            bossTotalHp = a_data.bossTotalHp;
            bossCurrentHp = a_data.bossCurrentHp;

            // The old models are cleared, so the list holds exactly one UIHero per entry of
            // bossInfo.
            heros.Clear();
            foreach (HeroInfo pHero in a_data.bossInfo)
            {
                InstPlayerHero cPlayerHero = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerHero(pHero.instPlayerHeros);
                List<InstHeroSkill> instHeroSkills = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroSkills(pHero.instHeroSkills);

                // Each model starts from the shared bossModel, then gets instance data and every
                // skill before RefreshHeroAttribute recalculates its attributes; IsBoss is set
                // only after that.
                UIHero uihero = new UIHero(bossModel);
                uihero.SetHeroData(cPlayerHero);

                for (int i = 0; i < instHeroSkills.Count; ++i)
                {
                    uihero.SetSkill(instHeroSkills[i]);
                }
                uihero.RefreshHeroAttribute();
                heros.Add(uihero);

                uihero.IsBoss = true;
                // Assigned inside the loop, so an empty bossInfo leaves the previous bossinfluence
                // unchanged.
                bossinfluence = a_data.influence;
            }
        }

        /// <summary>
        /// Ask World's Boss List from Server
        /// </summary>
        /// <param name="Delegate"></param>
        public static void AskWorldBossData(HttpHandler Delegate)
        {
            // Both states read NONE from here until something sets them again, including while the
            // request is in flight.
            StaticData.worldBossData.state = WORLD_BOSS_STATE.NONE;
            StaticData.worldBossData.buffState = BUFF_STATE.NONE;

            CSEnterWorldBoss json = new CSEnterWorldBoss();
            NetManager.Instance.SendHttp(10220, json, Delegate, true);
        }

        public static void RefreshWorldBossData(HttpHandler Delegate)
        {
            StaticData.worldBossData.state = WORLD_BOSS_STATE.NONE;
            StaticData.worldBossData.buffState = BUFF_STATE.NONE;
            CSRefreshWorldBossData json = new CSRefreshWorldBossData();
            NetManager.Instance.SendHttp(10222, json, Delegate, true);
        }

        public static void AskWorldBossFightBuff(int a_buffId, HttpHandler Delegate)
        {
            CSBuyBattleBuff json = new CSBuyBattleBuff();
            json.buffId = a_buffId;
            NetManager.Instance.SendHttp(10230, json, Delegate, true);
        }

        public static void AskWorldBossRankDetailInfo(HttpHandler Delegate)
        {
            CSWorldBossDamageRank json = new CSWorldBossDamageRank();
            NetManager.Instance.SendHttp(10224, json, Delegate, true);
        }

        public static void GetWorldBossRankReward(HttpHandler a_callback)
        {
            CSTakeRankReward json = new CSTakeRankReward();
            NetManager.Instance.SendHttp(10232, json, a_callback, true);
        }

        public static void GetWorldBossFightInfo(List<int> a_members, HttpHandler Delegate)
        {
            CSBeginBattleWorldBoss json = new CSBeginBattleWorldBoss();
            // The stored buff state is sent as the buff id through its enum value, followed by
            // each given hero id.
            json.buffId = (int)StaticData.worldBossData.buffState;
            foreach (int i in a_members)
            {
                json.heroIds.Add(i);
            }
            NetManager.Instance.SendHttp(10226, json, Delegate, true);
        }

        public static void KillCDTime(HttpHandler a_callBack)
        {
            CSClearWorldBossBattleCD json = new CSClearWorldBossBattleCD();
            NetManager.Instance.SendHttp(10228, json, a_callBack, true);
        }
    }
}
