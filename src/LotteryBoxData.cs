/*
 * Holds one lottery box's settings and the player's free-draw state, and turns them into UI
 * strings. The constructor copies configuration from the box's dictionary entry and the cost
 * tables. Update stores the server's free cooldown as an absolute deadline. Every label method
 * then compares that deadline with ServerTimerTool.serverTime through CDTimeOver.
 */
using System;
using System.Collections.Generic;
using Com.Cyvenex.H1.DbModel;
using Com.Cyvenex.H1.Communication;
using Com.Cyvenex.H1.Communication.DbModel;
using Com.Cyvenex.H1.Communication.Res;
using Com.Cyvenex.H1.Blo;

public class LotteryBoxData
{
    /// <summary>
    /// 抽奖类型Id
    /// </summary>
    public int in_Id;

    /// <summary>
    /// 倒计时冷却时间
    /// </summary>
    public int m_rCTime;

    /// <summary>
    /// 宝箱名称
    /// </summary>
    public string m_typeName;

    /// <summary>
    /// 【本周】免费次数【总次数】
    /// </summary>
    public int m_freeCount;

    /// <summary>
    /// 【今天】免费剩余次数
    /// </summary>
    public int m_LeftFreeCount;

    /// <summary>
    /// 免费冷却剩余时间(秒)
    /// </summary>
    public float m_duration;

    /// <summary>
    /// VIP限制免费次数
    /// </summary>
    public int m_limitFreeCount;

    /// <summary>
    /// 下次免费抽奖时间
    /// </summary>
    public DateTime serverTime;
    /// <summary>
    /// 本周热门武将
    /// </summary>
    public int m_weekHotHero;

    /// <summary>
    /// 当天热门武将
    /// </summary>
    public List<int> m_todayHotHero;

    /// <summary>
    /// 抽奖类型消耗
    /// </summary>
    public int m_cost;

    /// <summary>
    /// 至少寻访武将等级
    /// </summary>
    public int m_attainLV;

    /// <summary>
    /// 至少寻访类型
    /// </summary>
    public string m_attainText;

    /// <summary>
    /// vip等级限制
    /// </summary>
    public int m_vipLimit;

    /// <summary>
    /// 该玩家vip等级 修改用的
    /// </summary>
    public int m_vip;

    /// <summary>
    /// 消耗类型
    /// </summary>
    public int m_swb;

    /// <summary>
    /// Nullable configuration values are read with .Value, which throws InvalidOperationException
    /// when an entry is null. VIP limits are resolved through DictVipLevelBlo, and the cost and its
    /// type through DictBoxCostBlo by box id.
    /// </summary>
    public LotteryBoxData(DictBoxType dictBoxType)
    {
        in_Id = dictBoxType.id;
        m_typeName = dictBoxType.typeName;
        m_limitFreeCount = dictBoxType.tipDayLimitCount.Value;
        m_rCTime = dictBoxType.cD.Value;
        m_attainLV = dictBoxType.tipWeekLimitCount.Value;
        m_attainText = dictBoxType.recentHeroLv;
        m_freeCount = dictBoxType.freeCount.Value;
        m_vipLimit = DictVipLevelBlo.GetVepLevelById(dictBoxType.freeCountVipAddAmount.Value);
        m_vip = DictVipLevelBlo.GetVepLevelById(dictBoxType.recentVipLv.Value);

        m_cost = DictBoxCostBlo.GetCostByBoxTypeId(in_Id);
        m_swb = DictBoxCostBlo.GetCostTypeByBoxTypeId(in_Id);
    }

    /// <summary>
    /// 更新寻访玩家信息
    /// </summary>
    public void Update(PlayerBox playerBox)
    {
        // FreeCD is in milliseconds: 90000 gives an m_duration of 90 seconds and a deadline 90
        // seconds after the current server time. A FreeCD of 0 makes the cooldown already over.
        m_duration = playerBox.FreeCD / 1000f;
        serverTime = ServerTimerTool.serverTime.AddMilliseconds(playerBox.FreeCD);
        m_LeftFreeCount = playerBox.FreeCount;
        m_weekHotHero = playerBox.WeekHotHero;
        m_todayHotHero = playerBox.DayHotHeros;
    }

    /// <summary>
    /// 获取铜币抽奖次数文字
    /// </summary>
    public string GetMoneyCountLabel()
    {
        // After the cooldown this shows remaining and total free draws, or a fixed text once none
        // are left; during the cooldown it shows the countdown.
        if (CDTimeOver())
        {
            if (m_LeftFreeCount > 0)
            {
                return string.Format(LanguageTools.GetText(LanguageConfigText._2403), m_LeftFreeCount, m_freeCount);
            }
            else
            {
                return LanguageTools.GetText(LanguageConfigText._2401);
            }
        }
        return string.Format(LanguageTools.GetText(LanguageConfigText._2402), GetCDTimeString());
    }

    /// <summary>
    /// 获取元宝抽奖次数文字
    /// </summary>
    public string GetGoldCountLabel()
    {
        if (CDTimeOver())
        {
            // Once its cooldown is over, this box always reports 1 of 1 free draw.
            return string.Format(LanguageTools.GetText(LanguageConfigText._2403), 1, 1);
        }
        return string.Format(LanguageTools.GetText(LanguageConfigText._2402), GetCDTimeString());
    }

    /// <summary>
    /// 获取铜币抽奖消耗文字
    /// </summary>
    public string GetMoneyCostLabel()
    {
        // The free text replaces the cost only when the cooldown is over and a free draw remains.
        if (CDTimeOver() && m_LeftFreeCount > 0)
        {
            return LanguageTools.GetText(LanguageConfigText._2404);
        }
        return m_cost.ToString();
    }

    /// <summary>
    /// 获取元宝抽奖消耗文字
    /// </summary>
    public string GetGoldCostLabel()
    {
        if (CDTimeOver())
        {
            return LanguageTools.GetText(LanguageConfigText._2404);
        }
        return m_cost.ToString();
    }

    /// <summary>
    /// 检查倒计时是否结束
    /// </summary>
    public bool CDTimeOver()
    {
        // The comparison is inclusive: at the exact deadline the cooldown counts as over.
        return ServerTimerTool.serverTime >= serverTime;
    }

    /// <summary>
    /// 获取倒计时剩余时间
    /// </summary>
    public float GetCDTime()
    {
        // Seconds left until the deadline; the value turns negative once the deadline has passed.
        var m_time = (float)((serverTime - ServerTimerTool.serverTime).TotalMilliseconds / (1000));
        return m_time;
    }

    /// <summary>
    /// 获取倒计时剩余时间字符串
    /// </summary>
    public string GetCDTimeString()
    {
        var timeSpan = serverTime - ServerTimerTool.serverTime;
        // From one hour up, the hour part is total hours and can exceed 23, so 1 h 5 min 3 s gives
        // "1:05:03". Below an hour, 125 s gives "02:05".
        if (timeSpan.TotalSeconds >= (60 * 60))
        {
            return string.Format("{0}:{1:00}:{2:00}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
        }
        else
        {
            return string.Format("{0:00}:{1:00}", timeSpan.Minutes, timeSpan.Seconds);
        }
    }
}
