/*
 * Gives the rank row and the world boss state extra property names. Most of them read or write one
 * backing field, so a value set under one name shows under every other name for that field. The
 * two buff prices are static and shared by all instances, and bg and aliveTime are worked out
 * again on each read.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.Communication;
using DictHero = Com.Cyvenex.H1.DbModel.DictHero;

namespace UI
{
    // The names WorldBossPage reads a rank row by.
    public partial class RankInfo
    {
        public int m_Rank { get { return rank; } set { rank = value; } }
        public string m_Name { get { return nickName; } set { nickName = value; } }
        public long m_TotalDmg { get { return damage; } set { damage = value; } }
        public long m_HeroPropID { get { return heroId; } set { heroId = value; } }
    }

    // The names WorldBossPage reads the world boss state by, and what only the page keeps: the
    // boss level and background, when it revives, and the buff prices in rubies.
    public partial class WorldBossData
    {
        /// <summary>
        /// These are static and writable, so changing a price changes it for every reader.
        /// </summary>
        public static int m_NormalBuffDiamondPrice = 20;
        public static int m_SuperBuffDiamondPrice = 50;

        public int m_BossLv;
        public int m_BossBackGroundId;
        public DateTime m_ReviveTime;
        public long recordId;
        public long empbtd { get { return damageShow; } set { damageShow = value; } }
        public long emmas { get { return chipsShow; } set { chipsShow = value; } }

        public WORLD_BOSS_STATE m_ActiveState { get { return state; } set { state = value; } }
        public DictHero m_BossHero { get { return bossModel; } set { bossModel = value; } }
        public long m_BossCurrentHp { get { return bossCurrentHp; } set { bossCurrentHp = value; } }
        public long m_BossTotalHp { get { return bossTotalHp; } set { bossTotalHp = value; } }
        /// <summary>
        /// This and m_RankInfoList hand out the list object itself: callers can change its items
        /// but cannot replace the list.
        /// </summary>
        public List<int> m_WeakDropIdList { get { return idList; } }
        public DateTime m_BeginTime { get { return startTime; } set { startTime = value; } }
        public DateTime m_EndTime { get { return endTime; } set { endTime = value; } }
        public DateTime m_NextAttackTime { get { return cdInTime; } set { cdInTime = value; } }
        public bool m_IsCanAttack { get { return inCD; } }
        public int m_SelfRank { get { return myRank; } set { myRank = value; } }
        public long m_SelfDmgCount { get { return myDamage; } set { myDamage = value; } }
        public List<RankInfo> m_RankInfoList { get { return ranks; } }
        public BUFF_STATE m_BossBuffState { get { return buffState; } set { buffState = value; } }
        public int m_isRewarded { get { return myRewardState; } set { myRewardState = value; } }
        public int m_KillCDTimes { get { return killCDTimes; } set { killCDTimes = value; } }
        public int m_NeedRuby { get { return killCD; } }
        /// <summary>
        /// Reads the same buffState as m_BossBuffState, but has no setter.
        /// </summary>
        public BUFF_STATE status { get { return buffState; } }
        /// <summary>
        /// The background id as text: an id of 3 gives "3".
        /// </summary>
        public string bg { get { return m_BossBackGroundId.ToString(); } }
        /// <summary>
        /// Seconds from startTime to the server clock now: a start 90 seconds ago gives 90.0, and a
        /// start still ahead gives a negative number.
        /// </summary>
        public double aliveTime { get { return (ServerTimerTool.CurrentSysTime - startTime).TotalSeconds; } }
        public List<UIHero> initHeros { get { return heros; } }
        public WorldBossBattleInfluence percent { get { return bossinfluence; } }
        public long fullHp { get { return bossTotalHp; } }
        public long currentHp { get { return bossCurrentHp; } }
        /// <summary>
        /// Both currentHp and this read bossCurrentHp, the same value as m_BossCurrentHp; fullHp
        /// matches m_BossTotalHp.
        /// </summary>
        public long currentEnemyTotalHp { get { return bossCurrentHp; } }
        /// <summary>
        /// damage and empbtd both write damageShow, and coin and emmas both write chipsShow, so
        /// each pair always reads the same.
        /// </summary>
        public long damage { get { return damageShow; } set { damageShow = value; } }
        public long coin { get { return chipsShow; } set { chipsShow = value; } }
    }
}
