/*
 * Keeps the client's session game state in static fields and builds it from a begin-game packet
 * plus local dictionary tables. The coroutine AsycInitBaseData runs the build in a fixed order,
 * yields a frame between stages and counts initProgress down from 25 to 0. Later stages depend on
 * earlier ones: InitEquips scans the allCopys built by InitCopys, and ExtendPropHandle writes into
 * userData, allChapters and shops, so all three must exist first. Several stages subscribe
 * DataMessageTool handlers, such as CopyBattleEnd for BATTLE_OVER. Each Reset method returns one
 * group of fields to empty or default values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public static partial class StaticData
{
    /// <summary>
    /// Chapter type code for normal copies. It is compared with a chapter's ࣃ and with the type
    /// arguments of NextChapterNew and CopyIsLast.
    /// </summary>
    private const int NORMAL_COPY_TYPE = 22;
    /// <summary>
    /// Chapter type code for elite copies, used in the same comparisons as NORMAL_COPY_TYPE.
    /// </summary>
    private const int ELITE_COPY_TYPE = 20;
    /// <summary>
    /// Task id that InitPlayerTasks and the YK branch of ExtendPropHandle build by hand and add to
    /// openTasks when it is not already there.
    /// </summary>
    private const int WATCH_TASK_ID = 7;
    /// <summary>
    /// Caps how many entries PreLoadCamp reads from a saved camp string. The count runs over the
    /// split entries before duplicates are removed.
    /// </summary>
    private const int MAX_CAMP_HERO_COUNT = 5;
    /// <summary>
    /// Used by AsycInitBaseData when the begin-game packet carries an autoFightLimit of zero.
    /// </summary>
    private const int DEFAULT_AUTO_FIGHT_LIMIT = 2;

    public static string serverUrl;
    /// <summary>
    /// Holds a single {0} placeholder for the host part.
    /// </summary>
    public static string apiUrlFormat = "http://{0}/h1webserver/api";    // 完整的http请求地址是 http://域名/h1webserver/api
    /// <summary>
    /// Overwritten at the end of AsycInitBaseData with the packet value, or with
    /// DEFAULT_AUTO_FIGHT_LIMIT when that value is zero.
    /// </summary>
    public static int autoFightLimit = 2;
    public static UI.WorldBossAutoType worldBossAutoType = UI.WorldBossAutoType.NONE;
    public static int preloadProgress = 0;
    public static SceneType sceneType = SceneType.UI;
    public static bool isInBattle = false;       // 是否正在进行战斗
    public static string urlPath;
    public static UserData userData;
    /// <summary>
    /// ResetUserdata replaces this list and the four selection fields below it with new empty lists
    /// and -1 ids.
    /// </summary>
    public static List<Battle.CharactorData> userCharactors = new List<Battle.CharactorData>();
    public static List<int> selectedHeroIds = new List<int>();
    public static List<int> selectedEquipIds = new List<int>();
    public static int selectedHeroId = -1;
    public static int selectedEquipId = -1;
    public static UI.UnionData unionData = null;
    public static int defaultCount = 8;
    public static List<int> sweepCopyIds = new List<int>();
    public static bool isSweep = false;
    public static bool isSweepTen = false;
    public static int currentChapterIndex;
    /// <summary>
    /// These chapter maps and allCopys are recreated on every InitCopys call, so references held
    /// from an earlier call go stale.
    /// </summary>
    public static OrderDictionary<int, UI.ChapterData> normalChapters;
    public static OrderDictionary<int, UI.ChapterData> eliteChapters;
    public static OrderDictionary<int, UI.ChapterData> treasureChapters;
    public static OrderDictionary<int, UI.ChapterData> activityChapters;
    public static OrderDictionary<int, UI.ChapterData> allChapters;
    public static OrderDictionary<int, CopyData> allCopys;
    /// <summary>
    /// CopyBattleEnd takes the absolute value of this field, adds it to the copy's atz (or 1 when
    /// it is zero), then sets it back to 0.
    /// </summary>
    public static int sweepCount;
    /// <summary>
    /// CopyBattleEnd records the finished copy id here. ResetCopy puts it back to -1.
    /// </summary>
    public static int lastCopyId = -1;
    public static int lastCopyStar = 0;
    public static int sweepTenVipLevel;
    /// <summary>
    /// Maps a 0-based position in the config's '|' list to a cost. InitBuyPowerDic and
    /// InitBuyPvpCountDic fill these two maps.
    /// </summary>
    public static Dictionary<int, int> buyPowerCostDic;
    public static Dictionary<int, int> buyPvpCountCostDic;
    public static UI.PvpRival pvpRival;
    public static int pvpRank;
    public static List<int> pvpRivalIds;
    public static string pvpInfo;
    public static int mineralId;
    public static GumuData mineralData;
    public static bool isPvpBattle = false;
    public static int mineralSearchCount;
    public static int mineralState = 0;
    public static int pvpWinCount = 0;
    public static int pvpLoseCount = 0;
    public static int pvpScore = 0;
    public static List<UI.ObjCondition> objConditions = new List<UI.ObjCondition>();
    public static OrderDictionary<int, UI.ShopData> shops = new OrderDictionary<int, UI.ShopData>();
    public static OrderDictionary<int, UI.UIHero> heros;
    public static List<int> newHeroIds = new List<int>();
    public static OrderDictionary<int, UI.UIEquipment> equipments;
    public static List<int> newEquipIds = new List<int>();
    public static List<int> newSoulIds = new List<int>();
    public static OrderDictionary<int, UI.UIMail> mails;
    public static bool hasNewMail = false;
    public static bool mailLoaded = false;
    public static bool isSignShown = false;
    public static bool isTaskShown = false;
    public static List<int> normalCamp;
    public static List<int> pvpCamp;
    public static List<int> physicsCamp;
    public static List<int> magicCamp;
    public static List<int> girlCamp;
    public static List<int> crusadeCamp;
    public static List<int> stoneHouseCamp;
    public static List<int> worldBossCamp;
    public static List<int> otherCamp;
    public static List<int> tempCamp;
    public static OrderDictionary<int, UI.UISign> signRewards;
    public static int signDay;
    public static int signState = -1;
    public static int signTimes = -1;
    public static int chapterChallengeCount;
    public static long chapterChallengeTime;
    /// <summary>
    /// CopyBattleEnd reads ࢼ, cej and cel from this object to decide whether and how to update the
    /// finished copy.
    /// </summary>
    public static Battle.LevelData levelData = new Battle.LevelData();
    public static List<Battle.CharactorData> playerHeros = new List<Battle.CharactorData>();
    public static List<Battle.CharactorData> enemyHeros = new List<Battle.CharactorData>();
    public static List<float> playerHpList = new List<float>();
    public static List<float> enemyHpList = new List<float>();
    public static bool isBattleWin = false;
    public static DropGoodsKit dropGoodsKit = new DropGoodsKit();
    /// <summary>
    /// Starts at 26, which ResetSdyncInit restores. AsycInitBaseData lowers it step by step to 0
    /// once initialisation has finished.
    /// </summary>
    public static int initProgress = 26;
    public static List<UI.RechargeItem> rechargeItems = new List<UI.RechargeItem>();
    /// <summary>
    /// Keyed by each DictModule's ࢊ. isModuleShow and isModuleOpen read thresholds from it.
    /// </summary>
    public static Dictionary<int, Com.Cyvenex.H1.DbModel.DictModule> moduleLimits = new Dictionary<int, Com.Cyvenex.H1.DbModel.DictModule>();
    /// <summary>
    /// InitPlayerTasks sorts each task into openTasks or closedTasks by the task's cox flag.
    /// </summary>
    public static OrderDictionary<int, UI.UITask> openTasks = new OrderDictionary<int, UI.UITask>();
    public static OrderDictionary<int, UI.UITask> closedTasks = new OrderDictionary<int, UI.UITask>();
    public static long lastRefreshTime;
    public static bool otherFlag2 = false;
    public static long lastUpdateTime;
    public static bool otherFlag1 = false;
    public static bool otherFlag3 = false;
    public static bool otherFlag4 = false;
    public static bool enableFlag = true;
    public static string tempText;
    public static bool otherFlag5 = false;
    public static bool otherFlag6 = false;
    public static UI.WorldBossData worldBossData = new UI.WorldBossData();
    public static UI.ExpeditionInfo expeditionInfo;
    public static bool stateFlag1 = false;
    public static bool stateFlag2 = false;
    public static bool stateFlag3 = false;
    public static string worldBossKillCD;



    /// <summary>
    /// 根据域名转换ip
    /// </summary>
    /// <param name="domain"></param>
    /// <returns></returns>
    public static string Domain2Ip(string domain)
    {
        // Stays empty when resolution throws, so callers get an empty string instead of an
        // exception.
        string ip = string.Empty;
        try
        {
            // dns解析会自动判断是否是直接ip访问
            IPHostEntry info = Dns.GetHostEntry(domain);
            IPAddress[] ips = info.AddressList;
            // Only the first resolved address is used. Any further addresses are ignored.
            ip = ips[0].ToString();
        }
        catch (System.Exception ex)
        {
            // Any exception from the lookup is logged and swallowed, so the method returns the
            // empty string set above.
            Debug.LogError("IPHostEntry Error! " + ex.Message);
        }
        return ip;

    }

    /// <summary>
    /// [静态属性] 版本号.
    /// </summary>
    public static string Version
    {
        get
        {
            // VersionNumbers parses this string, so every dot-separated part must be a plain
            // integer.
            return "2.4.13.5.1";
        }
    }

    public static int[] VersionNumbers
    {
        get
        {
            // Splits Version on dots, dropping empty parts, and parses each part. For example
            // "1.2..3" would give {1, 2, 3}.
            string[] v_arr = StaticData.Version.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
            int[] version_arr = new int[v_arr.Length];
            for (int i = 0; i < v_arr.Length; i++)
            {
                // int.Parse throws FormatException if a part is not numeric.
                version_arr[i] = int.Parse(v_arr[i]);
            }
            return version_arr;
        }
    }

    /// <summary>
    /// 重设预加载场景的数据.
    /// </summary>
    public static void ResetPreload()
    {
        // Only the preload progress is cleared. No other preload state is kept in this class.
        preloadProgress = 0;
    }

    public static void ResetScene()
    {
        // Returns to the UI scene type and clears the in-battle flag together, so the two stay
        // consistent.
        sceneType = SceneType.UI;
        isInBattle = false;
    }

    public static void ResetUserdata()
    {
        // userData is set to null, so any code that dereferences it, such as CopyBattleEnd or
        // GameConfigs, needs AsycInitBaseData to run again first.
        userData = null;
        userCharactors = new List<Battle.CharactorData>();
        selectedHeroIds = new List<int>();
        selectedEquipIds = new List<int>();
        selectedHeroId = -1;
        selectedEquipId = -1;
    }

    public static void ResetUnionData()
    {
        unionData = null;
    }

    public static void InitCopys(List<Com.Cyvenex.H1.DbModel.InstPlayerCopy> instPlayerCopys, bool enterBattle)
    {
        // Builds the chapter and copy tables from scratch in four passes: chapters, chapter
        // limits, copies with their limits, then the player's progress.
        normalChapters = new OrderDictionary<int, UI.ChapterData>();
        eliteChapters = new OrderDictionary<int, UI.ChapterData>();
        treasureChapters = new OrderDictionary<int, UI.ChapterData>();
        activityChapters = new OrderDictionary<int, UI.ChapterData>();
        allChapters = new OrderDictionary<int, UI.ChapterData>();
        allCopys = new OrderDictionary<int, CopyData>();
        List<Com.Cyvenex.H1.DbModel.DictBigCopy> bigcopyL = Com.Cyvenex.H1.Blo.DictBigCopyBlo.GetAllBigCopys();
        foreach (Com.Cyvenex.H1.DbModel.DictBigCopy data in bigcopyL)
        {
            // The constructed object is not stored here, so any chapter that later lookups find in
            // allChapters must have been registered during construction.
            new UI.ChapterData(data);
        }
        List<Com.Cyvenex.H1.DbModel.DictBigCopyLimit> dictBigCopyLimitList = Com.Cyvenex.H1.Blo.DictBigCopyLimitBlo.GetAll();
        for (int i = 0; i < dictBigCopyLimitList.Count; i++)
        {
            Com.Cyvenex.H1.DbModel.DictBigCopyLimit limit = dictBigCopyLimitList[i];
            // Only limit rows with ixw equal to 0 and ixy equal to 26 are applied, and only to
            // chapters already in allChapters. Their ixz goes into the chapter's ࡴ.
            if (limit.ixw == 0 && limit.ixy == 26)
            {
                if (allChapters.ContainsKey(limit.ixv))
                {
                    allChapters[limit.ixv].ࡴ = (int)limit.ixz;
                }
            }
        }

        List<Com.Cyvenex.H1.DbModel.DictCopy> copyData = Com.Cyvenex.H1.Blo.DictCopyBlo.GetAllCopys();
        foreach (Com.Cyvenex.H1.DbModel.DictCopy data in copyData)
        {
            // A copy whose chapter id ࡰ is not in allChapters is skipped entirely and does not
            // appear in allCopys either.
            if (allChapters.ContainsKey(data.ࡰ))
            {
                CopyData copy = new CopyData(data);
                // Links the copy back to its chapter. CopyIsLast and CopyBattleEnd later reach the
                // chapter through this ࡎ link.
                copy.ࡎ = allChapters[data.ࡰ];
                allChapters[data.ࡰ].ࢫ.Add(copy.atv, copy);
                allCopys.Add(copy.atv, copy);
            }
        }
        List<Com.Cyvenex.H1.DbModel.DictCopyLimit> copyLimitList = Com.Cyvenex.H1.Blo.DictCopyLimitBlo.GetAll();
        for (int i = 0; i < copyLimitList.Count; i++)
        {
            Com.Cyvenex.H1.DbModel.DictCopyLimit limit = copyLimitList[i];
            // Copy limits for copy ids not in allCopys are dropped.
            if (allCopys.ContainsKey(limit.ࡒ))
            {
                allCopys[limit.ࡒ].aue.Add(limit);
            }
        }

        foreach (Com.Cyvenex.H1.DbModel.InstPlayerCopy data in instPlayerCopys)
        {
            // Player progress rows are applied only to known copies, keyed by ࠨ cast to int.
            if (allCopys.ContainsKey((int)data.ࠨ))
            {
                allCopys[(int)data.ࠨ].Update(data);
            }
        }
        // Runs after every progress row has been applied, so each copy's state is computed from
        // the full set of updates.
        UpdateCopyData();

        // When enterBattle is true the BATTLE_OVER handler is not added, so CopyBattleEnd will not
        // run for that initialisation.
        if (!enterBattle)
        {
            DataMessageTool.AddHandler(DataMessage.BATTLE_OVER, CopyBattleEnd);
        }
    }

    /// <summary>
    /// Calls UpdateState on every copy in allCopys order. CopyBattleEnd calls it again after
    /// marking a copy passed.
    /// </summary>
    public static void UpdateCopyData()
    {
        foreach (CopyData copy in allCopys)
        {
            copy.UpdateState();
        }
    }

    /// <summary>
    /// Returns true only when the chapter that follows id in the chosen map's iteration order has
    /// at least one copy in the NEW state and none in the PASS state. For example, with chapters A,
    /// B and C and id equal to A's asz, only B's copies are examined: a passed copy in B gives
    /// false, and a new copy with no passed one gives true.
    /// </summary>
    public static bool NextChapterNew(int type, int id)
    {
        if (type == NORMAL_COPY_TYPE)
        {
            // An id not present in the map returns false at once.
            if (!normalChapters.ContainsKey(id))
            {
                return false;
            }
            bool needChange = false;
            foreach (UI.ChapterData temp in normalChapters)
            {
                // The chapter right after the match is the only one examined. Every path in this
                // block returns, so later chapters are never reached.
                if (needChange)
                {
                    bool haveNew = false;
                    foreach (CopyData data in temp.ࢫ)
                    {
                        if (data.ࣇ == SubCopyType.NORMAL_COPY_PASS)
                        {
                            return false;
                        }
                        else if (data.ࣇ == SubCopyType.NORMAL_COPY_NEW)
                        {
                            haveNew = true;
                        }
                    }
                    if (haveNew)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // The match is tested after the needChange block, so needChange turns on only for
                // the chapter that comes next.
                if (temp.asz == id)
                {
                    needChange = true;
                }
            }
            // Reached when id belongs to the last chapter in iteration order, because no following
            // chapter exists.
            return false;
        }
        else if (type == ELITE_COPY_TYPE)
        {
            // Same scan as the normal branch, but over eliteChapters and the ELITE sub-copy
            // states.
            if (!eliteChapters.ContainsKey(id))
            {
                return false;
            }
            bool needChange = false;
            foreach (UI.ChapterData temp in eliteChapters)
            {
                if (needChange)
                {
                    bool haveNew = false;
                    foreach (CopyData data in temp.ࢫ)
                    {
                        if (data.ࣇ == SubCopyType.ELITE_COPY_PASS)
                        {
                            return false;
                        }
                        else if (data.ࣇ == SubCopyType.ELITE_COPY_NEW)
                        {
                            haveNew = true;
                        }
                    }
                    if (haveNew)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                if (temp.asz == id)
                {
                    needChange = true;
                }
            }
        }
        // Types other than the normal and elite codes fall through to false, as does an elite id
        // on the last chapter.
        return false;
    }

    /// <summary>
    /// needChange is reassigned on every copy, so after the loop it reflects only the final copy in
    /// the chapter's ࢫ. The result is true exactly when that final copy's atv equals copyId. For
    /// example, with chapter copies 101, 102 and 103, only copyId 103 returns true.
    /// </summary>
    public static bool CopyIsLast(int copyType, int copyId)
    {
        if (copyType == NORMAL_COPY_TYPE || copyType == ELITE_COPY_TYPE)
        {
            // Unknown copy ids and copy types other than normal or elite return false.
            if (!allCopys.ContainsKey(copyId))
            {
                return false;
            }

            bool needChange = false;
            foreach (CopyData copyData in allCopys[copyId].ࡎ.ࢫ)
            {
                if (copyData.atv == copyId)
                {
                    needChange = true;
                }
                else
                {
                    needChange = false;
                }
            }
            if (needChange)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 副本战役结束
    /// </summary>
    /// <param name="msg"></param>
    private static void CopyBattleEnd(object msg)
    {
        // Treasure and world-boss battles return before lastCopyId is touched, so it keeps its
        // previous value.
        if (levelData.ࢼ == CopyType.TREASURE || levelData.ࢼ == CopyType.WORLD_BOSS)
        {
            return;
        }
        // lastCopyId is written before the positive-id check, so a zero or negative cej is still
        // recorded here.
        lastCopyId = levelData.cej;
        if (levelData.cej <= 0)
        {
            return;
        }

        // allCopys is indexed directly, so a positive cej must be a copy loaded by InitCopys.
        CopyData currentCopy = allCopys[levelData.cej];
        // Copies the static challenge count and time into the copy's chapter, so those statics
        // must be set before the BATTLE_OVER message fires.
        currentCopy.ࡎ.ࢶ = chapterChallengeCount;
        currentCopy.ࡎ.ata = chapterChallengeTime;

        // A negative sweepCount is made positive first. For example, -3 becomes 3, so atz grows by
        // 3, while 0 counts as a single run.
        sweepCount = Math.Abs(sweepCount);
        currentCopy.atz += sweepCount == 0 ? 1 : sweepCount;
        // Keeps the better of the stored ࡧ and this battle's cel.
        currentCopy.ࡧ = Mathf.Max(currentCopy.ࡧ, (int)levelData.cel);
        if (currentCopy.ࡎ.ࣃ == NORMAL_COPY_TYPE)
        {
            // The copy is marked passed before UpdateCopyData, so the states of the other copies
            // are recomputed with this pass already counted.
            currentCopy.ࣇ = SubCopyType.NORMAL_COPY_PASS;
            UpdateCopyData();
        }
        else if (currentCopy.ࡎ.ࣃ == ELITE_COPY_TYPE)
        {
            currentCopy.ࣇ = SubCopyType.ELITE_COPY_PASS;
            UpdateCopyData();
        }
        if (isSweep)
        {
            // A sweep takes ࠉ for each run. For example, ࠉ 6 with sweepCount 3 takes 18 from kae.
            userData.kae -= currentCopy.ࠉ * sweepCount;
        }
        else
        {
            // A normal run takes five sixths of ࠉ, truncated. For example, ࠉ 6 takes 5, and ࠉ 1
            // takes (int)0.83, which is 0.
            userData.kae -= (int)(currentCopy.ࠉ * 5 / 6.0f);
        }


        // Cleared here so the next battle starts from a zero count, whatever value the caller set
        // for this one.
        sweepCount = 0;
    }

    public static void ResetCopy()
    {
        // Clears only sweep and last-copy fields. sweepCount is reset by CopyBattleEnd instead.
        sweepCopyIds = new List<int>();
        isSweep = false;
        isSweepTen = false;
        lastCopyId = -1;
        lastCopyStar = 0;
    }


    public static void InitBuyPowerDic(Com.Cyvenex.H1.DbModel.InstGameConfig config)
    {
        buyPowerCostDic = new Dictionary<int, int>();
        // Splits the config value ࢩ on '|' and drops empty parts. For example, "10|20||50" gives
        // {0:10, 1:20, 2:50}. int.Parse throws on any non-numeric part.
        string[] values = config.ࢩ.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < values.Length; i++)
        {
            buyPowerCostDic.Add(i, int.Parse(values[i]));
        }
    }
    public static void InitBuyPvpCountDic(Com.Cyvenex.H1.DbModel.InstGameConfig config)
    {
        // Same parsing as InitBuyPowerDic, but it fills the PVP purchase cost map.
        buyPvpCountCostDic = new Dictionary<int, int>();
        string[] values = config.ࢩ.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < values.Length; i++)
        {
            buyPvpCountCostDic.Add(i, int.Parse(values[i]));
        }
    }

    public static void ResetPVP()
    {
        // Clears the rival and all win, lose and score counters, but leaves pvpRank and pvpInfo as
        // they are.
        pvpRival = null;
        pvpRivalIds = null;
        isPvpBattle = false;
        pvpWinCount = 0;
        pvpLoseCount = 0;
        pvpScore = 0;
    }


    /// <summary>
    /// Spreads each extended-property row to the state it belongs to, chosen by the enum value in
    /// jqk. userData, allChapters and shops must already be set up, because the branches index them
    /// directly.
    /// </summary>
    public static void ExtendPropHandle(List<Com.Cyvenex.H1.DbModel.InstPlayerExtendsProp> instPlayerExtendsProps)
    {
        for (int i = 0; i < instPlayerExtendsProps.Count; i++)
        {
            Com.Cyvenex.H1.DbModel.InstPlayerExtendsProp data = instPlayerExtendsProps[i];
            // jqk.Value throws if jqk has no value. Rows whose type matches no case below are
            // ignored.
            Com.Cyvenex.H1.DictEnum.DictPropEnum type = (Com.Cyvenex.H1.DictEnum.DictPropEnum)data.jqk.Value;
            switch (type)
            {
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.BuyMoney:
                    {    //玩家购买金币的次数
                        userData.crh = data.jql.Value;
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.Temple:
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.Dwarf:
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.Halberd:
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.Curse:
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.FemaleWarlord:
                    {
                        // Only the first chapter whose ࡺ equals the enum value is updated. The
                        // break leaves the chapter loop, not the switch.
                        foreach (UI.ChapterData chapterData in allChapters)
                        {
                            if (chapterData.ࡺ == (int)type)
                            {
                                chapterData.ࡣ = true;
                                chapterData.ࢶ = data.jql.Value;
                                chapterData.ata = data.ࡾ.Value;
                                break;
                            }
                        }
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.BuyPower:
                    {
                        userData.ࢮ = data.jql.Value;
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.RefreshPower:
                    {
                        userData.SetLastPowerTime(data.ࡾ.Value);   //体力恢复时间
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.BuySkillPointNum:
                    {
                        userData.SetBuySkillNum(data.jql.Value); //购买技能点的次数
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.BuyArenaTimes:
                    {
                        userData.ࠅ = data.jql.Value;            //购买Pvp次数
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.ShopRe:
                    {
                        // The shop branches index shops by constant id, so InitShopdatas must have
                        // loaded those shops first.
                        shops[Constant.NPC_SHOP_ID].ࡆ = data.jql.Value;  //神秘商店刷新次数
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.YZShopRe:
                    {
                        shops[Constant.YZ_SHOP_ID].ࡆ = data.jql.Value;   //远征商店刷新次数
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.PVPShopRe:
                    {
                        shops[Constant.PVP_SHOP_ID].ࡆ = data.jql.Value;  //PVP商店刷新次数
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.GoblinShopRe:
                    {
                        shops[Constant.DWARF_SHOP_ID].ࡆ = data.jql.Value; //小地精商店
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.BlackMarketRe:
                    {
                        shops[Constant.SKULL_SHOP_ID].ࡆ = data.jql.Value; //黑市商店
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.WorldBossShopRe:
                    {
                        shops[Constant.WORLD_BOSS_SHOP_ID].ࡆ = data.jql.Value; //世界boss商店
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.SearchMineral:
                    {
                        mineralSearchCount = data.jql.Value;			//矿山搜索次数
                    }
                    break;
                case Com.Cyvenex.H1.DictEnum.DictPropEnum.YK:
                    {
                        // ࡘ is compared with the string "1". Any other value, including null,
                        // takes the else branch and sets cqy to -1.
                        if (data.ࡘ == "1")
                        {
                            userData.cqy = data.jql.Value;
                            UI.UITask watchItem = UI.UITask.GetPlayerTaskByTaskId(WATCH_TASK_ID);
                            // The watch task is built by hand only when no player task with this
                            // id is found, so an existing one is never duplicated.
                            if (watchItem == null)
                            {
                                watchItem = new UI.UITask();
                                watchItem.cow = WATCH_TASK_ID;
                                watchItem.coz = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskTitleById(watchItem.cow);
                                watchItem.cpa = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskDescById(watchItem.cow);
                                watchItem.coy = (int)Com.Cyvenex.H1.DictEnum.DictTaskTypeEnum.All;
                                watchItem.ࡶ = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskLevelLimit(watchItem.cow);
                                watchItem.cpe = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskRewardsById(watchItem.cow);
                                watchItem.cpf = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskTargetsById(watchItem.cow);
                                watchItem.cox = true;
                                openTasks.Add(WATCH_TASK_ID, watchItem);
                            }
                        }
                        else
                        {
                            userData.cqy = -1;
                        }
                    }
                    break;
            }
        }

    }

    /// <summary>
    /// 多个配置项的处理方式
    /// </summary>
    /// <param name="configs"></param>
    private static void GameConfigs(List<Com.Cyvenex.H1.DbModel.InstGameConfig> configs)
    {
        foreach (Com.Cyvenex.H1.DbModel.InstGameConfig config in configs)
        {
            // Config rows are chosen by their ࢻ key string. Unknown keys are skipped, and the
            // userData branches need userData to exist.
            switch (config.ࢻ)
            {
                case "BuyPower":
                    {
                        //购买体力需要消耗的钻石配置
                        InitBuyPowerDic(config);
                    }
                    break;
                case "BuySkillPointCost":
                    {
                        //购买学习点所需要消耗的钻石配置
                        userData.SetBuySkillCost(config.ࢩ);
                    }
                    break;
                case "BuySkillPointNum":
                    {
                        //购买学习点所获得的数量配置
                        userData.SetBuySkillPointPerNum(config.ࢩ);
                    }
                    break;
                case "BuyArenaTimesCost":
                    {
                        //购买pvp次数所需钻石配置
                        InitBuyPvpCountDic(config);
                    }
                    break;
                case "WorldBossKillCD":
                    {
                        //世界BOSS的CD时间
                        worldBossKillCD = config.ࢩ;
                    }
                    break;
                case "ConfigUserMaxLevel":
                    {
                        //用户等级数据的上限
                        userData.SetLevLimit(config.ࢩ);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 重设矿山数据
    /// </summary>
    public static void ResetMineral()
    {
        mineralData = null;
    }

    /// <summary>
    /// 初始化商店数据
    /// </summary>
    private static void InitShopdatas()
    {
        // Keeps the existing map object when there is one and clears it, so other holders of the
        // same reference see the rebuilt contents.
        if (shops == null)
        {
            shops = new OrderDictionary<int, UI.ShopData>();
        }
        shops.Clear();
        List<Com.Cyvenex.H1.DbModel.DictShop> shopL = Com.Cyvenex.H1.Blo.DictShopBlo.GetAllShops();
        foreach (Com.Cyvenex.H1.DbModel.DictShop data in shopL)
        {
            UI.ShopData shopData = new UI.ShopData(data);
            // Shops are keyed by ࢬ cast to int, and these are the ids that ExtendPropHandle and
            // SetExternalShop look up.
            shops.Add((int)data.ࢬ, shopData);
        }
    }

    /// <summary>
    /// 设置特殊商店的数据
    /// </summary>
    /// <param name="shop"></param>
    public static void SetExternalShop(string shop)
    {
        // Expects entries such as "3|60000;5|120000". The first part is the shop id and the second
        // a millisecond offset added to ServerTimerTool.ࢰ, so 60000 gives that time plus one
        // minute.
        string[] shopArr = shop.Split(new char[] { ';' });
        foreach (string point in shopArr)
        {
            string[] pointArr = point.Split(new char[] { '|' });
            // Empty entries, such as the one after a trailing ';', and entries without exactly one
            // '|' are skipped. Non-numeric parts make Convert throw.
            if (pointArr.Length != 2)
            {
                continue;
            }
            int shopId = System.Convert.ToInt32(pointArr[0]);
            long shopTimeMsec = System.Convert.ToInt64(pointArr[1]);
            DateTime shopDateTime = ServerTimerTool.ࢰ.AddMilliseconds(shopTimeMsec);
            // Ids of shops not loaded by InitShopdatas are ignored.
            if (shops.Contains(shopId))
            {
                shops[shopId].ࣂ = shopDateTime;
            }
        }
    }

    /// <summary>
    /// 重设神秘商店
    /// </summary>
    public static void ResetShop()
    {
        // Leaves an empty map, so the shop branches of ExtendPropHandle need InitShopdatas to run
        // again before use.
        shops = new OrderDictionary<int, UI.ShopData>();
    }

    /// <summary>
    /// 初始化Hero数据
    /// </summary>
    public static void InitHeros()
    {
        List<Com.Cyvenex.H1.DbModel.DictHero> herosL = Com.Cyvenex.H1.Blo.DictHerosBlo.GetAllHeros();
        Debug.Log("Hero Total Count: " + herosL.Count);
        // Builds one UIHero for each dictionary hero, ordered by UIHero.Comparetor.
        // InitInstHeroData rebuilds this same map with player data on top.
        heros = new OrderDictionary<int, UI.UIHero>(UI.UIHero.Comparetor);
        foreach (Com.Cyvenex.H1.DbModel.DictHero data in herosL)
        {
            UI.UIHero heroStaticData = new UI.UIHero(data);
            heros.Add(heroStaticData.jza, heroStaticData);
        }
    }

    public static void ResetHeros()
    {
        // After this reset heros is null until InitHeros or InitInstHeroData runs again.
        heros = null;
        newHeroIds = new List<int>();
    }

    /// <summary>
    /// Builds the equipment table in four passes: base goods, descriptions, compound rules, then
    /// the copies that drop each item. It then sorts the table and subscribes to BATTLE_OVER.
    /// </summary>
    public static void InitEquips()
    {
        List<Com.Cyvenex.H1.DbModel.DictGoods> goodsL = Com.Cyvenex.H1.Blo.DictGoodsBlo.GetAllGoods();
        equipments = new OrderDictionary<int, UI.UIEquipment>(UI.UIEquipment.Comparetor);
        foreach (Com.Cyvenex.H1.DbModel.DictGoods data in goodsL)
        {
            UI.UIEquipment equipment = new UI.UIEquipment(data);
            equipments.Add(equipment.ࢥ, equipment);
        }

        List<Com.Cyvenex.H1.DbModel.DictGoodsDesc> goodsDescList = Com.Cyvenex.H1.Blo.DictGoodsBlo.GetAllGoodsDescs();
        for (int i = 0; i < goodsDescList.Count; i++)
        {
            Com.Cyvenex.H1.DbModel.DictGoodsDesc desc = goodsDescList[i];
            // Every description is appended to ࢳ. The first one seen for an item also becomes ࡵ
            // while ࡵ is still empty.
            if (equipments.ContainsKey((int)desc.jcb.Value))
            {
                equipments[(int)desc.jcb.Value].ࢳ.Add(desc.jcc);
                if (string.IsNullOrEmpty(equipments[(int)desc.jcb.Value].ࡵ))
                {
                    equipments[(int)desc.jcb.Value].ࡵ = desc.jcc;
                }

            }
        }

        List<Com.Cyvenex.H1.DbModel.DictGoodsCompoundRule> goodsNeedGoodsList = Com.Cyvenex.H1.Blo.DictGoodsBlo.GetAllCompoundGoodsNeedGoods();
        for (int i = 0; i < goodsNeedGoodsList.Count; i++)
        {
            Com.Cyvenex.H1.DbModel.DictGoodsCompoundRule needGoods = goodsNeedGoodsList[i];
            // Each compound rule adds its ࢣ to ࠏ and its ࢻ to cnb on the target item, so the two
            // lists stay index-aligned.
            if (equipments.ContainsKey(needGoods.ࡵ))
            {
                equipments[needGoods.ࡵ].ࠏ.Add((int)needGoods.ࢣ);
                equipments[needGoods.ࡵ].cnb.Add(needGoods.ࢻ);
            }
        }

        List<int> copyIds = new List<int>();
        foreach (CopyData copyData in allCopys)
        {
            // && binds tighter than ||, so this keeps normal copies with ࡐ of 0 or less, plus
            // every elite copy whatever its ࡐ. It needs InitCopys to have filled allCopys first.
            if (copyData.ࡎ.ࣃ == NORMAL_COPY_TYPE && copyData.ࡐ <= 0 ||
                copyData.ࡎ.ࣃ == ELITE_COPY_TYPE)
            {
                copyIds.Add(copyData.atv);
            }
        }
        List<Com.Cyvenex.H1.DbModel.DictCopyDrop> allCopyDrops = Com.Cyvenex.H1.Blo.DictGoodsBlo.getAllCopyDrops(copyIds);
        for (int i = 0; i < allCopyDrops.Count; i++)
        {
            Com.Cyvenex.H1.DbModel.DictCopyDrop drop = allCopyDrops[i];
            // A copy id is added to an item's cnc only once, even when several drop rows repeat
            // the pair.
            if (equipments.ContainsKey((int)drop.izv) && !equipments[(int)drop.izv].cnc.Contains((int)drop.izu))
            {
                equipments[(int)drop.izv].cnc.Add((int)drop.izu);
            }
        }
        equipments.Sort();
        // Each call adds the handler again, so calling InitEquips twice subscribes AddEquipemnt
        // twice.
        DataMessageTool.AddHandler(DataMessage.BATTLE_OVER, UI.UIEquipment.AddEquipemnt);
    }

    /// <summary>
    /// Adds each count to the item's ࢭ and clamps the result between 0 and ࢶ. For example, 8 plus 5
    /// with ࢶ 10 gives 10, and 8 minus 10 gives 0. The item's time is stamped and the table
    /// re-sorted.
    /// </summary>
    public static void AddEquipment(Dictionary<int, int> value)
    {
        bool fragHasChanged = false;
        bool soulHasChanged = false;
        foreach (KeyValuePair<int, int> kv in value)
        {
            Debug.Log("ITEM ID:" + kv.Key + " ITEM NUM:" + kv.Value);
            // The key is used directly, so every id in value must already exist in equipments.
            equipments[kv.Key].ࢭ += kv.Value;
            equipments[kv.Key].ࢭ = Mathf.Clamp(equipments[kv.Key].ࢭ, 0, equipments[kv.Key].ࢶ);
            equipments[kv.Key].cna = Utils.Time.GetTime();
            UI.EquipmentType type = equipments[kv.Key].ࡓ;
            // Fragments, equipment and type 0 raise ADD_EQUIPMENT with 0, and soul stones raise it
            // with 1. A batch holding both kinds sends both messages, each once.
            if (type == UI.EquipmentType.EQUIP_FRAGMEN ||
                type == UI.EquipmentType.ROULEAU_FRAGMEN ||
                type == UI.EquipmentType.EQUIPMENT || (int)type == 0)
            {
                fragHasChanged = true;
            }
            if (type == UI.EquipmentType.SOUL_STONE)
            {
                soulHasChanged = true;
            }
        }
        equipments.Sort();
        if (fragHasChanged)
        {
            DataMessageTool.AddMessage(DataMessage.ADD_EQUIPMENT, 0);
        }
        if (soulHasChanged)
        {
            DataMessageTool.AddMessage(DataMessage.ADD_EQUIPMENT, 1);
        }
    }

    /// <summary>
    /// Builds the full dictionary table, then overlays the player's owned goods. Goods ids missing
    /// from the table are logged and skipped.
    /// </summary>
    public static void InitEquips(List<Com.Cyvenex.H1.DbModel.InstPlayerGoods> playerGoodsL)
    {
        InitEquips();
        foreach (Com.Cyvenex.H1.DbModel.InstPlayerGoods data in playerGoodsL)
        {
            if (equipments.ContainsKey((int)data.ࡥ))
            {
                equipments[(int)data.ࡥ].InitByGoods(data);
            }
            else
            {
                Debug.LogError(string.Empty + data.ࡥ + "doesn't in the dictionary");
            }

        }
    }

    public static void ResetEquips()
    {
        equipments = null;
        newEquipIds = new List<int>();
        newSoulIds = new List<int>();
    }

    public static void InitMail(List<Com.Cyvenex.H1.DbModel.InstPlayerMailbox> playerMailboxL)
    {
        // Replaces the mailbox map, keying each mail by jrn, and subscribes the ASK_MAIL handler.
        mails = new OrderDictionary<int, UI.UIMail>();
        foreach (Com.Cyvenex.H1.DbModel.InstPlayerMailbox data in playerMailboxL)
        {
            UI.UIMail instMail = new UI.UIMail(data);
            mails.Add((int)data.jrn, instMail);
        }
        DataMessageTool.AddHandler(DataMessage.ASK_MAIL, UI.UIMail.AskMail);
    }

    public static void InitMailAnnex(List<Com.Cyvenex.H1.DbModel.InstPlayerMailAccessory> playerMailAccessoryL)
    {
        foreach (Com.Cyvenex.H1.DbModel.InstPlayerMailAccessory data in playerMailAccessoryL)
        {
            UI.UIAnnex InstAnnex = new UI.UIAnnex(data);
            // An attachment whose mail id is not in mails is dropped.
            if (mails.ContainsKey((int)data.jrf.Value))
            {
                mails[(int)data.jrf.Value].cor.Add(InstAnnex);
            }
        }
    }

    /// <summary>
    /// Overload for the network model, keyed by PMId. Unlike the other overload, it does not
    /// subscribe ASK_MAIL.
    /// </summary>
    public static void InitMail(List<Com.Cyvenex.H1.Communication.InstPlayerMailbox> playerMailboxL)
    {
        mails = new OrderDictionary<int, UI.UIMail>();
        foreach (Com.Cyvenex.H1.Communication.InstPlayerMailbox data in playerMailboxL)
        {
            UI.UIMail instMail = new UI.UIMail(data);
            mails.Add((int)data.PMId, instMail);
        }
    }

    public static void InitMailAnnex(List<Com.Cyvenex.H1.Communication.InstPlayerMailAccessory> playerInstPlayerMailAccessoryL)
    {
        foreach (Com.Cyvenex.H1.Communication.InstPlayerMailAccessory data in playerInstPlayerMailAccessoryL)
        {
            UI.UIAnnex mailAnnex = new UI.UIAnnex(data);
            // The mail is looked up by PMId before the null test, so the attachment's mail must
            // already be loaded by InitMail.
            if (mails[(int)data.PMId] != null)
            {
                mails[(int)data.PMId].cor.Add(mailAnnex);
            }
        }
    }

    public static void ResetMail()
    {
        // mails becomes null, so InitMailAnnex needs InitMail to run first.
        hasNewMail = false;
        mailLoaded = false;
        mails = null;
    }
    /// <summary>
    /// Restores the eight saved camps from PlayerPrefs. The key strings must match those in
    /// SaveCamp exactly. otherCamp and tempCamp are not loaded here.
    /// </summary>
    public static void LoadCamp()
    {
        PreLoadCamp("normalCamp", out normalCamp);
        PreLoadCamp("magicCamp", out magicCamp);
        PreLoadCamp("physicsCamp", out physicsCamp);
        PreLoadCamp("girlCamp", out girlCamp);
        PreLoadCamp("pvpCamp", out pvpCamp);
        PreLoadCamp("crasudeCamp", out crusadeCamp);
        PreLoadCamp("stoneHouseCamp", out stoneHouseCamp);
        PreLoadCamp("worldBossCamp", out worldBossCamp);
    }

    /// <summary>
    /// The key prefix comes from NetManager.ࡂ.csq, so saved camps are kept apart for each value of
    /// it. The list is recreated even when nothing is stored.
    /// </summary>
    private static void PreLoadCamp(string campName, out List<int> campList)
    {
        string cacheNameId = NetManager.ࡂ.csq + campName;
        string campStr = PlayerPrefs.GetString(cacheNameId, string.Empty);
        campList = new List<int>();
        if (string.IsNullOrEmpty(campStr))
        {
            campList.Clear();
        }
        else
        {
            char[] split = new char[] { ':' };
            // Empty parts are dropped, so the trailing ':' that PreSaveCamp writes is harmless.
            string[] itemArr = campStr.Split(split, System.StringSplitOptions.RemoveEmptyEntries);
            campList.Clear();
            // The cap applies to raw entries before duplicates are removed. For example,
            // "4:4:4:4:4:9" yields only [4], and "12:7:12:3:" yields [12, 7, 3]. int.Parse throws
            // on non-numeric text.
            for (int i = 0; i < MAX_CAMP_HERO_COUNT && i < itemArr.Length; i++)
            {
                int heroId = int.Parse(itemArr[i]);
                if (!campList.Contains(heroId))
                {
                    campList.Add(heroId);
                }
            }
        }
    }

    /// <summary>
    /// Writes all eight camps back to PlayerPrefs, leaving out heroId. The in-memory lists
    /// themselves are not changed.
    /// </summary>
    public static void SaveCamp(int heroId)
    {
        PreSaveCamp("normalCamp", normalCamp, heroId);
        PreSaveCamp("magicCamp", magicCamp, heroId);
        PreSaveCamp("physicsCamp", physicsCamp, heroId);
        PreSaveCamp("girlCamp", girlCamp, heroId);
        PreSaveCamp("pvpCamp", pvpCamp, heroId);
        PreSaveCamp("crasudeCamp", crusadeCamp, heroId);
        PreSaveCamp("stoneHouseCamp", stoneHouseCamp, heroId);
        PreSaveCamp("worldBossCamp", worldBossCamp, heroId);
    }

    /// <summary>
    /// 保存阵容
    /// </summary>
    private static void PreSaveCamp(string campName, List<int> campList, int heroId)
    {
        // A null or empty camp is not written, so whatever string was stored before stays in
        // PlayerPrefs.
        if (campList == null || campList.Count <= 0)
        {
            return;
        }
        string cacheNameId = NetManager.ࡂ.csq + campName;
        string campStr = string.Empty;
        foreach (int i1 in campList)
        {
            if (i1 != heroId)
            {
                // Each kept id is followed by ':'. For example, [12, 7, 3] with heroId 7 stores
                // "12:3:".
                campStr = campStr + i1 + ":";
            }
        }
        PlayerPrefs.SetString(cacheNameId, campStr);
    }

    //-------------------------SIGN START...
    /// <summary>
    /// 初始化签到数据
    /// </summary>
    /// <param name="rewardItem"></param>
    private static void InitSign(List<Com.Cyvenex.H1.DbModel.DictSignInReward> rewardItem)
    {
        signRewards = new OrderDictionary<int, UI.UISign>();
        foreach (Com.Cyvenex.H1.DbModel.DictSignInReward data in rewardItem)
        {
            // Rewards are keyed by jiz.Value, which throws if jiz has no value. The server request
            // is sent once the table is built.
            signRewards.Add((int)data.jiz.Value, new UI.UISign(data));
        }
        AskTodaySignInfo();
    }

    /// <summary>
    /// 请求消息
    /// </summary>
    public static void AskTodaySignInfo()
    {
        Com.Cyvenex.H1.Communication.CSAskSignInPlayerInfo signInfo = new Com.Cyvenex.H1.Communication.CSAskSignInPlayerInfo();
        // The reply is handled by AskTodaySignInfoCallback.
        NetManager.ࡂ.SendHttp((int)Cyvenex_CmdID.CmdID_AskSignInPlayerInfo, signInfo, AskTodaySignInfoCallback,true);
    }

    /// <summary>
    /// 消息返回
    /// </summary>
    /// <param name="packet"></param>
    /// <param name="isSucceed"></param>
    public static void AskTodaySignInfoCallback(NetWork.Layer.Packet packet, bool isSucceed)
    {
        // On failure, signState and signTimes keep their previous values, which are -1 after
        // ResetSign.
        if (isSucceed)
        {
            Com.Cyvenex.H1.Communication.SCAskSignInPlayerInfo info = (Com.Cyvenex.H1.Communication.SCAskSignInPlayerInfo)packet.csb;
            // State arrives as a string and is parsed, so a non-numeric State throws here.
            signState = int.Parse(info.info.State);
            signTimes = info.info.Times;
        }
    }

    public static void ResetSign()
    {
        signRewards = null;
        signState = -1;
        signTimes = -1;
    }
    //-------------------------SIGN OVER！

    public static void PrepairPlayerHeros(List<UI.ExpeditionHeroInfo> ExpeditionHeroInfo, UI.ExpeditionHeroInfo replaceInfo = null)
    {
        // Rebuilds the battle team from expedition entries in their given order. When a hero's jza
        // matches replaceInfo, replaceInfo's hero and percentages are used in that slot.
        playerHeros.Clear();
        for (int i = 0; i < ExpeditionHeroInfo.Count; i++)
        {
            UI.ExpeditionHeroInfo info = ExpeditionHeroInfo[i];
            UI.UIHero hero = info.ࢷ;
            if (replaceInfo != null && hero.jza == replaceInfo.ࢷ.jza)
            {
                replaceInfo.ࢷ.RefreshHeroAttribute();
                Battle.CharactorData data = new Battle.CharactorData(replaceInfo.ࢷ);
                // ࢽ is ࣃ scaled by ࡹ as a percentage. For example, ࣃ 2000 with ࡹ 50 gives 1000.0.
                data.ࢽ = data.ࣃ * replaceInfo.ࡹ * 0.01;
                // ࡅ is ࡕ scaled by ࡧ percent and truncated. For example, 300 at 33 gives 99.
                data.ࡅ = (int)(data.ࡕ * replaceInfo.ࡧ * 0.01);
                playerHeros.Add(data);
                info = replaceInfo;
            }
            else
            {
                hero.RefreshHeroAttribute();
                Battle.CharactorData data = new Battle.CharactorData(hero);
                data.ࢽ = data.ࣃ * info.ࡹ * 0.01;
                data.ࡅ = (int)(data.ࡕ * info.ࡧ * 0.01);
                playerHeros.Add(data);
            }
        }
    }

    /// <summary>
    /// Mineral version of the team build. Heroes are looked up by ceh, and a match on replaceHero
    /// uses the first instance from GetHerosInst with the cmk and ࢭ percentages.
    /// </summary>
    public static void PrepairPlayerHeros(List<MineralAttackHero> mineralHeroList, MineralAttackHero replaceHero = null)
    {
        playerHeros.Clear();
        for (int i = 0; i < mineralHeroList.Count; i++)
        {
            UI.UIHero hero = UI.UIHero.GetHeroById(mineralHeroList[i].ceh);
            if (replaceHero != null && replaceHero.ࢁ.cme == hero.jza)
            {
                UI.UIHero heroInst = replaceHero.ࢁ.GetHerosInst()[0];
                heroInst.RefreshHeroAttribute();
                Battle.CharactorData data = new Battle.CharactorData(heroInst);
                data.ࢽ = data.ࣃ * replaceHero.ࢁ.cmk * 0.01;
                data.ࡅ = (int)(data.ࡕ * replaceHero.ࢁ.ࢭ * 0.01);
                playerHeros.Add(data);
            }
            else
            {
                hero.RefreshHeroAttribute();
                Battle.CharactorData data = new Battle.CharactorData(hero);
                // Non-replaced heroes use their own list entry's cei and ࢦ as the two percentages,
                // with the same arithmetic as the expedition overload.
                data.ࢽ = data.ࣃ * mineralHeroList[i].cei * 0.01;
                data.ࡅ = (int)(data.ࡕ * mineralHeroList[i].ࢦ * 0.01);
                playerHeros.Add(data);
            }
        }
    }
    

    /// <summary>
    /// Builds the team from plain ids with no percentage scaling, so each hero starts from the
    /// values CharactorData takes from the refreshed hero.
    /// </summary>
    public static void PrepairPlayerHeros(List<int> heroIds, UI.UIHero seniorHero = null)
    {
        playerHeros.Clear();
        for (int i = 0; i < heroIds.Count; i++)
        {
            UI.UIHero hero = null;
            // A seniorHero whose jza matches the id takes that slot instead of the stored hero.
            if (seniorHero != null && seniorHero.jza == heroIds[i])
            {
                seniorHero.RefreshHeroAttribute();
                Battle.CharactorData data = new Battle.CharactorData(seniorHero);
                playerHeros.Add(data);
            }
            else
            {
                hero = UI.UIHero.GetHeroById(heroIds[i]);
                hero.RefreshHeroAttribute();
                Battle.CharactorData data = new Battle.CharactorData(hero);
                playerHeros.Add(data);
            }
        }
    }

    public static void ResetLevelData()
    {
        // New lists are created instead of cleared, so references taken during the last battle
        // keep their old contents.
        playerHeros = new List<Battle.CharactorData>();
        enemyHeros = new List<Battle.CharactorData>();
        playerHpList = new List<float>();
        enemyHpList = new List<float>();
        dropGoodsKit = new DropGoodsKit();
        isBattleWin = false;
    }

    public static void ResetSdyncInit()
    {
        initProgress = 26;
    }
    /// <summary>
    /// 初始化静态数据
    /// </summary>
    /// <param name="beginGame"></param>
    /// <returns></returns>
    public static IEnumerator AsycInitBaseData(Com.Cyvenex.H1.Communication.SCBeginGame beginGame)
    {
        // Server time is corrected first, so later steps that depend on ServerTimerTool, such as
        // SetExternalShop, use the corrected clock.
        ServerTimerTool.CorrectTime(beginGame.serverTime);
        initProgress = 25;
        yield return null;
        System.DateTime now = System.DateTime.Now;
        // Module limits are loaded before user data. isModuleShow and isModuleOpen rely on both.
        StaticData.InitModuleLimited();
        Com.Cyvenex.H1.DbModel.InstPlayer userInfo = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayer(beginGame.playerBaseInfo);
        Com.Cyvenex.H1.DbModel.InstPlayerEconomy playerEconomy = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerEconomy(beginGame.playerEconomy);
        SDKTools.SDKPrintLog("InitModuleLimited: " + (System.DateTime.Now - now).TotalMilliseconds);
        now = System.DateTime.Now;
        initProgress = 23;
        Battle.BattleDataTool.InitBattleSkillData();
        SDKTools.SDKPrintLog("InitBattleSkillData: " + (System.DateTime.Now - now).TotalMilliseconds);
        initProgress = 22;
        yield return null;
        now = System.DateTime.Now;
        // userData is created here, before the copy, config and extended-property stages that read
        // or write it.
        StaticData.userData = new UserData();
        StaticData.userData.SetData(userInfo);
        StaticData.userData.SetData(playerEconomy);
        SDKTools.SDKPrintLog("userData.SetData: " + (System.DateTime.Now - now).TotalMilliseconds);
        DataMessageTool.AddHandler(DataMessage.BATTLE_OVER, UserData.OnBattleOverHandler);
        initProgress = 20;
        yield return null;
        now = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.InstPlayerCopy> instPlayerCopys = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerCopys(beginGame.playerCopys);
        // false means the CopyBattleEnd BATTLE_OVER handler is subscribed.
        StaticData.InitCopys(instPlayerCopys, false);
        StaticData.sweepTenVipLevel = Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetSweepTenthFunOpenVIPLevel(); //是否扫荡10次的vip等级开启
        SDKTools.SDKPrintLog("InitCopys: " + (System.DateTime.Now - now).TotalMilliseconds);
        initProgress = 16;
        yield return null;
        now = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.InstPlayerGoods> instPlayerGoods = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerGoodss(beginGame.playerGoods);
        // Runs after InitCopys because InitEquips reads allCopys to find drop sources.
        StaticData.InitEquips(instPlayerGoods);
        SDKTools.SDKPrintLog("InitEquips: " + (System.DateTime.Now - now).TotalMilliseconds);
        initProgress = 12;
        yield return null;
        now = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.InstPlayerHero> instPlayerHeros = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerHeros(beginGame.playerHeros);
        List<Com.Cyvenex.H1.DbModel.InstHeroSkill> heroSkillList = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroSkills(beginGame.heroSkills);
        List<Com.Cyvenex.H1.DbModel.InstHeroEquip> heroEquipList = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstHeroEquips(beginGame.heroEquip);
        SDKTools.SDKPrintLog("InstHeroData convert: " + (System.DateTime.Now - now).TotalMilliseconds);
        now = System.DateTime.Now;
        // Heroes are built after equipment, and hero equipment slots are filled through
        // UIEquipment.GetEquipById.
        StaticData.InitInstHeroData(instPlayerHeros, heroEquipList, heroSkillList);
        SDKTools.SDKPrintLog("InitInstHeroData: " + (System.DateTime.Now - now).TotalMilliseconds);
        initProgress = 8;
        yield return null;
        now = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.InstPlayerMailbox> instPlayerMailboxs = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerMailboxs(beginGame.playerMailboxs);
        List<Com.Cyvenex.H1.DbModel.InstPlayerMailAccessory> instPlayerMailAccessorys = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerMailAccessorys(beginGame.playerMailAccessorys);
        initProgress = 7;
        yield return null;
        StaticData.InitMail(instPlayerMailboxs);
        StaticData.InitMailAnnex(instPlayerMailAccessorys);
        initProgress = 6;
        yield return null;
        // Shops are loaded before the special-shop string is applied and before ExtendPropHandle
        // sets refresh counts on them.
        StaticData.InitShopdatas();
        StaticData.SetExternalShop(beginGame.specialShopStr);
        // now was last reset before the mail conversion, so this logged time covers mail and shop
        // setup together.
        SDKTools.SDKPrintLog("InitShopdatas: " + (System.DateTime.Now - now).TotalMilliseconds);
        initProgress = 5;
        yield return null;
        now = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.DictSignInReward> dictSignInReward = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toDictSignInRewards(beginGame.rewardItem);
        // This also sends the sign-in status request. Its reply arrives later, after this
        // coroutine has moved on.
        StaticData.InitSign(dictSignInReward);
        initProgress = 4;
        yield return null;
        List<Com.Cyvenex.H1.DbModel.InstPlayerTask> playerTask = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerTasks(beginGame.playerTask);
        // Tasks are built before ExtendPropHandle, so the watch task added by InitPlayerTasks
        // already exists when the YK branch checks for it.
        StaticData.InitPlayerTasks(playerTask);
        DataMessageTool.AddHandler(DataMessage.ASK_MISSION_STATUS, UI.UITask.AskTaskList);
        SDKTools.SDKPrintLog("InitPlayerTasks: " + (System.DateTime.Now - now).TotalMilliseconds);
        initProgress = 3;
        yield return null;

        now = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.InstGameConfig> configs = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstGameConfigs(beginGame.instGameConfigs);
        StaticData.GameConfigs(configs);
        StaticData.InitRechargeData(beginGame.chargeList);
        DataMessageTool.AddHandler(DataMessage.PVP_END, UI.PvpResult.OnPvpOverHandler);
        initProgress = 2;
        yield return null;

        StaticData.unionData = new UI.UnionData();
        StaticData.unionData.ࡷ = Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetWorShipMaxTimes(StaticData.userData.ࣆ); //最大膜拜次数
        StaticData.unionData.cqc = Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetRubyWorShipFunOpenVIPLevel(); //钻石膜拜开启的VIP等级
        // A positive union id marks the player as in a union and copies the id and name. Otherwise
        // only the flag is cleared.
        if (beginGame.union.unionId > 0)
        {
            StaticData.unionData.cpw = true;
            StaticData.unionData.ࢼ.cpp = (int)beginGame.union.unionId;
            StaticData.unionData.ࢼ.cpq = beginGame.union.unionName;
        }
        else
        {
            StaticData.unionData.cpw = false;
        }

        List<Com.Cyvenex.H1.DbModel.InstPlayerExtendsProp> props = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerExtendsProps(beginGame.playerExtendsProps);//玩家次数购买数据以及的处理
        StaticData.ExtendPropHandle(props);
        initProgress = 1;
        yield return null;
        //玩家指引数据
        Com.Cyvenex.H1.DbModel.InstPlayerUserGuide userGuide = Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.toInstPlayerUserGuide(beginGame.guide);
        // Each .Value throws if the guide field has no value.
        StaticData.userData.ࠁ = new UI.UIUserGuide((int)userGuide.jso.Value, (int)userGuide.ࠌ.Value, (int)userGuide.jsp.Value, (bool)userGuide.ࡦ.Value);

        DataMessageTool.AddHandler(DataMessage.TAG_CHANGE, UI.PopupMenu.OnTagChangeHandler);
        DataMessageTool.AddHandler(DataMessage.VIP_LEVLE_CHANGE, UserData.OnVIPLevelChange);

        //当前系统的ip
        StaticData.urlPath = beginGame.urlPath;
        SDKTools.SDKPrintLog("Finish: " + (System.DateTime.Now - now).TotalMilliseconds);

        int autofightLimit;
        // Zero from the server is treated as unset and replaced by DEFAULT_AUTO_FIGHT_LIMIT.
        if (beginGame.autoFightLimit == 0)
        {
            autofightLimit = DEFAULT_AUTO_FIGHT_LIMIT;
        }
        else
        {
            autofightLimit = beginGame.autoFightLimit;
        }
        StaticData.autoFightLimit = autofightLimit;

        CacheManager.Clear();
        // Reaching 0 marks initialisation as finished, after the cache has been cleared.
        initProgress = 0;
        yield return null;
    }

    /// <summary>
    /// 初始化充值数据
    /// </summary>
    /// <param name="items"></param>
    public static void InitRechargeData(List<Com.Cyvenex.H1.Communication.ReChargeList> items)
    {
        // The list is cleared and refilled in the server's order, keeping the same list object.
        rechargeItems.Clear();
        foreach (Com.Cyvenex.H1.Communication.ReChargeList item in items)
        {
            UI.RechargeItem newItem = new UI.RechargeItem(item);
            rechargeItems.Add(newItem);
        }
    }

    public static void ResetRecharge()
    {
        rechargeItems = new List<UI.RechargeItem>();
    }

    public static void ResetExp()
    {
        expeditionInfo = null;
    }

    /// <summary>
    /// 初始化模块限制的静态数据
    /// </summary>
    public static void InitModuleLimited()
    {
        moduleLimits.Clear();
        List<Com.Cyvenex.H1.DbModel.DictModule>limitedList=Com.Cyvenex.H1.Blo.DictModuleBlo.GetModuleLimitedBlo();
        foreach (var item in limitedList)
	    {
            // The indexer overwrites rather than adds, so a repeated ࢊ keeps the last row.
            moduleLimits[item.ࢊ]=item;
	    }
    }
    /// <summary>
    /// 判断模块是否开放
    /// </summary>
    /// <param name="module"></param>
    /// <returns></returns>
    public static bool isModuleShow(Com.Cyvenex.H1.DictEnum.DictModuleEnum module)
    {
        // Returns true only when the module is listed and the player meets both thresholds. A
        // missing module or a null threshold counts as closed. For example, ࡪ 3 with userData.ࣀ 2
        // returns false.
        if (!moduleLimits.ContainsKey((int)module))
        {
            return false;
        }
        int? minVip = moduleLimits[(int)module].ࡪ;
        if (!minVip.HasValue || userData.ࣀ < minVip.Value)
        {
            return false;
        }
        int? minLevel = moduleLimits[(int)module].ࢲ;
        if (!minLevel.HasValue || userData.ࣆ < minLevel.Value)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 模块是否开启
    /// </summary>
    /// <param name="module"></param>
    /// <returns></returns>
    public static bool isModuleOpen(Com.Cyvenex.H1.DictEnum.DictModuleEnum module)
    {
        // Uses the jgs and ࠔ thresholds, with the same rule that null means closed. moduleLimits
        // is indexed without a key check, so the module must be present or the lookup throws.
        int? minVip = moduleLimits[(int)module].jgs;
        if (!minVip.HasValue || userData.ࣀ < minVip.Value)
        {
            return false;
        }
        int? minLevel =moduleLimits[(int)module].ࠔ;
        if (!minLevel.HasValue || userData.ࣆ < minLevel.Value)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 重置模块限制的静态数据
    /// </summary>
    public static void ResetModul()
    {
        // Replaces the map instead of clearing it, so isModuleOpen throws for every module until
        // InitModuleLimited runs again.
        moduleLimits = new Dictionary<int, Com.Cyvenex.H1.DbModel.DictModule>();
    }
    /// <summary>
    /// 重置任务数据
    /// </summary>
    public static void ResetTask()
    {
        // New maps are created. InitPlayerTasks clears and refills these same objects.
        openTasks = new OrderDictionary<int, UI.UITask>();
        closedTasks = new OrderDictionary<int, UI.UITask>();
    }

    /// <summary>
    /// 初始用户任务
    /// </summary>
    /// <param name="playerTaskL"></param>
    public static void InitPlayerTasks(List<Com.Cyvenex.H1.DbModel.InstPlayerTask> playerTaskL)
    {
        openTasks.Clear();
        closedTasks.Clear();
        Dictionary<int, Com.Cyvenex.H1.DbModel.DictTask> dictTaskDic = new Dictionary<int, Com.Cyvenex.H1.DbModel.DictTask>();
        List<Com.Cyvenex.H1.DbModel.DictTaskTarget> dictTaskTargetL = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetAllDictTaskTarget();
        List<Com.Cyvenex.H1.DbModel.DictTaskReward> dictTaskRewardL = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetAllTaskReward();

        foreach (var item in Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetAll())
        {
            // Dictionary.Add throws if two task rows share the same jjv.
            dictTaskDic.Add(item.jjv, item);
        }
        foreach (Com.Cyvenex.H1.DbModel.InstPlayerTask data in playerTaskL)
        {
            // Player tasks with no dictionary entry are skipped, and jsj.Value throws if jsj has
            // no value.
            if (!dictTaskDic.ContainsKey(data.jsj.Value))
                continue;
            
            UI.UITask task = new UI.UITask();
            task.SetData(data, dictTaskDic[data.jsj.Value], dictTaskRewardL, dictTaskTargetL);
            if (task.cox)
            {
                openTasks.Add(task.cow, task);
            }
            else
            {
                closedTasks.Add(task.cow, task);
            }
        }

        // The watch task is added by hand when the player's data did not open it, so openTasks
        // holds WATCH_TASK_ID after this method returns.
        if (!openTasks.ContainsKey(WATCH_TASK_ID))
        {
            UI.UITask watchItem = new UI.UITask();
            watchItem.cow = WATCH_TASK_ID;
            watchItem.coz = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskTitleById(watchItem.cow);
            watchItem.cpa = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskDescById(watchItem.cow);
            watchItem.coy = (int)Com.Cyvenex.H1.DictEnum.DictTaskTypeEnum.All;
            watchItem.ࡶ = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskLevelLimit(watchItem.cow);
            watchItem.cpe = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskRewardsById(watchItem.cow);
            watchItem.cpf = Com.Cyvenex.H1.Blo.DictTaskDataBlo.GetTaskTargetsById(watchItem.cow);
            watchItem.cox = true;
            openTasks.Add(WATCH_TASK_ID, watchItem);
        }
    }

    /// <summary>
    /// Builds every dictionary hero, overlays the player's heroes, equipment slots and skills, then
    /// refreshes attributes and hero relations. Id lists are joined with commas to narrow the
    /// dictionary queries.
    /// </summary>
    public static void InitInstHeroData(List<Com.Cyvenex.H1.DbModel.InstPlayerHero> heroList, List<Com.Cyvenex.H1.DbModel.InstHeroEquip> equips, List<Com.Cyvenex.H1.DbModel.InstHeroSkill> skills)
    {
        DateTime before = System.DateTime.Now;

        List<Com.Cyvenex.H1.DbModel.DictHero> herosL = Com.Cyvenex.H1.Blo.DictHerosBlo.GetAllHeros();
        Debug.Log("Hero Total Count: " + herosL.Count);
        heros = new OrderDictionary<int, UI.UIHero>(UI.UIHero.Comparetor);
        List<Com.Cyvenex.H1.DbModel.DictStar> dictStars = Com.Cyvenex.H1.Blo.DictStarDataBlo.ࡥ;
        List<Com.Cyvenex.H1.DbModel.DictHeroQuality> heroQualities = Com.Cyvenex.H1.Blo.DictHeroQualityBlo.GetAll();
        List<Com.Cyvenex.H1.DbModel.DictHeroQualityEquip> qualityEquips = Com.Cyvenex.H1.Blo.DictHeroQualityBlo.GetAllHeroQualityEquip();

        string heroIds = string.Empty;
        for (int i = 0; i < heroList.Count; i++)
        {
            if (i > 0)
            {
                heroIds += ",";
            }
            // For example, heroes with ࢬ 3 and 8 give "3,8".
            heroIds += heroList[i].ࢬ;
        }
        List<Com.Cyvenex.H1.DbModel.DictHeroSkill> dictHeroSkillList = Com.Cyvenex.H1.Blo.DictHeroSkillBlo.GetAll(heroIds);

        List<Com.Cyvenex.H1.DbModel.DictEquipQualityLevel> qualyLevels = Com.Cyvenex.H1.Blo.DictEquipEnchantData.GetAllEquipQualityLevel();

        string equipsIds = string.Empty;
        for (int i = 0; i < equips.Count; i++)
        {
            if (i > 0)
            {
                equipsIds += ",";
            }
            equipsIds += equips[i].jod;
        }
        List<Com.Cyvenex.H1.DbModel.DictGoodsProp> goodsProps = Com.Cyvenex.H1.Blo.DictGoodsBlo.GetAllGoodsProps(equipsIds);

        string heroSkillIds = string.Empty;
        for (int i = 0; i < dictHeroSkillList.Count; i++)
        {
            if (i > 0)
            {
                heroSkillIds += ",";
            }
            heroSkillIds += dictHeroSkillList[i].jdr;
        }
        DateTime nowLate = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.DictHeroSkilllevelInfo> heroSkillLevels = Com.Cyvenex.H1.Blo.DictHeroSkillLevelBlo.GetAll(heroSkillIds);
        Debug.Log("heroSkillLevels: " + (System.DateTime.Now - nowLate).TotalMilliseconds + " sl count: " + heroSkillLevels.Count);
        foreach (Com.Cyvenex.H1.DbModel.DictHero heroData in herosL)
        {
            // Every dictionary hero is created, owned or not. Only owned heroes are marked through
            // ࡅ below.
            UI.UIHero hero = new UI.UIHero(heroData, dictStars, heroQualities);
            heros.Add(hero.jza, hero);
        }

        IList<Com.Cyvenex.H1.DbModel.DictLevel> dictLevels = Com.Cyvenex.H1.Blo.DictHeroLevelDataBlo.GetAllHeroLevel();
        Debug.Log("DB access time: " + (System.DateTime.Now - before).TotalMilliseconds);
        before = System.DateTime.Now;
        foreach (Com.Cyvenex.H1.DbModel.InstPlayerHero instPlayerHero in heroList)
        {
            if (heros.ContainsKey((int)instPlayerHero.ࢬ))
            {
                UI.UIHero heroInst = heros[(int)instPlayerHero.ࢬ];
                heroInst.ࢂ = (int)instPlayerHero.jqr;
                heroInst.ࡾ = (int)instPlayerHero.ࢥ;
                heroInst.jze = (int)instPlayerHero.ࡲ;
                heroInst.jzf = (int)instPlayerHero.ࡎ;
                heroInst.ࡅ = true;
                heroInst.cnu = (int)instPlayerHero.jqp;
                // cns reads the star-experience row for the next star level, jze + 1, while cnt
                // uses the current level.
                heroInst.cns = Com.Cyvenex.H1.Blo.DictStarDataBlo.GetDictHeroStarExpMaxById(heroInst.jze + 1);
                heroInst.cnt = Com.Cyvenex.H1.Blo.DictStarDataBlo.GetDictHeroStarLevelUpCost(heroInst.jze);

                heroInst.cnq = Com.Cyvenex.H1.Blo.DictHeroLevelDataBlo.GetDictLevel(heroInst.ࢂ).ࡒ;
            }
        }
        foreach (Com.Cyvenex.H1.DbModel.DictHeroQualityEquip equip in qualityEquips)
        {
            if (heros.ContainsKey((int)equip.ࢶ))
            {
                UI.UIHero heroInst = heros[(int)equip.ࢶ];
                // A quality equipment row fills a slot only when its ࡱ equals the hero's current
                // ࡾ.
                if (equip.ࢶ == heroInst.jza && equip.ࡱ == heroInst.ࡾ)
                {
                    UI.UIEquipment uiEquipment = UI.UIEquipment.GetEquipById(equip.ࢮ);
                    heroInst.cof[(int)equip.jdh] = new UI.UIHeroEquipment(uiEquipment, heroInst.jza, (int)equip.jdh);
                }
            }
        }

        foreach (Com.Cyvenex.H1.DbModel.DictHeroSkill dictHeroSkill in dictHeroSkillList)
        {
            if (heros.ContainsKey((int)dictHeroSkill.ࡑ))
            {
                UI.UIHero heroInst = heros[(int)dictHeroSkill.ࡑ];
                // Skills go into coe by slot ࡱ, so a later row for the same slot replaces an
                // earlier one.
                heroInst.coe[(int)dictHeroSkill.ࡱ] = new UI.UIHeroSkill(dictHeroSkill);
            }
        }
        Debug.Log("Hero and skill 1 time: " + (System.DateTime.Now - before).TotalMilliseconds);


        before = System.DateTime.Now;
        foreach (Com.Cyvenex.H1.DbModel.InstHeroEquip equpment in equips)
        {
            if (heros.ContainsKey((int)equpment.ࢋ))
            {
                UI.UIHero heroInst = heros[(int)equpment.ࢋ];
                // The cof slot at jog is dereferenced, so it must already have been filled by the
                // quality equipment pass above.
                heroInst.cof[(int)equpment.jog].cog = equpment.job;
                heroInst.cof[(int)equpment.jog].ࢵ = (int)equpment.ࢋ;
                heroInst.cof[(int)equpment.jog].ࡃ = (int)equpment.jof;
                heroInst.cof[(int)equpment.jog].ࣅ = (int)equpment.joe;
                heroInst.cof[(int)equpment.jog].coj = (int)equpment.jog;
                //不同品质需要强化的最大级别
                int maxLvToQuality = 0;
                // Counts the quality-level rows for this item's quality, and the highest level is
                // that count minus one. For example, 6 rows give 5, and no rows give 0.
                foreach (Com.Cyvenex.H1.DbModel.DictEquipQualityLevel item in qualyLevels)
                {
                    if (item.ࣈ == (int)UI.UIEquipment.GetEquipById((int)equpment.jod).cmu)
                    {
                        maxLvToQuality++;
                    }
                }
                heroInst.cof[(int)equpment.jog].coi = maxLvToQuality == 0 ? 0 : maxLvToQuality - 1;


                int maxLevel = 0;
                // The first row with the same quality and level joe gives jbc. When no row
                // matches, coh stays 0.
                foreach (Com.Cyvenex.H1.DbModel.DictEquipQualityLevel item in qualyLevels)
                {
                    if (item.ࣈ == (int)UI.UIEquipment.GetEquipById((int)equpment.jod).cmu && item.ࡧ == (int)equpment.joe)
                    {
                        maxLevel = (int)item.jbc;
                        break;
                    }
                }
                heroInst.cof[(int)equpment.jog].coh = maxLevel;

                foreach (Com.Cyvenex.H1.DbModel.DictGoodsProp prop in goodsProps)
                {
                    if (prop.jcd == (int)equpment.jod)
                    {
                        heroInst.cof[(int)equpment.jog].cok[(int)prop.ࡎ] = (float)prop.ࢢ;
                        heroInst.cof[(int)equpment.jog].col[(int)prop.ࡎ] = (float)prop.ࢡ;

                        // ࣂ is filled only when ࣅ is above 0. For example, ࢢ 1.5 with ࣅ 4 gives
                        // 6.0.
                        if (heroInst.cof[(int)equpment.jog].ࣅ > 0)
                        {
                            heroInst.cof[(int)equpment.jog].ࣂ[(int)prop.ࡎ] = (float)prop.ࢢ * heroInst.cof[(int)equpment.jog].ࣅ;
                        }
                    }
                }

                heroInst.cof[(int)equpment.jog].ࡼ = UI.EquipmentState.HAD_DRESS;
            }
        }
        Debug.Log("equipments time: " + (System.DateTime.Now - before).TotalMilliseconds);

        before = System.DateTime.Now;
        string beforeSkillIds = string.Empty;
        foreach (Com.Cyvenex.H1.DbModel.DictHeroSkill heroSkill in dictHeroSkillList)
        {
            // Only before-battle skills are gathered, so buff and factor queries load just the
            // rows those skills need.
            if (heroSkill.ࠌ == (int)Battle.SkillClassId.BEFORE_BATTLE_SKILL)
            {
                if (!string.IsNullOrEmpty(beforeSkillIds))
                {
                    beforeSkillIds += ",";
                }
                beforeSkillIds += heroSkill.jdr;
            }
        }
        IList<Com.Cyvenex.H1.DbModel.DictHeroSkillBuff> beforeSkillBuffs = Com.Cyvenex.H1.Blo.DictHeroSkillBuffBlo.GetAll(beforeSkillIds);
        string skillBuffIds = string.Empty;
        foreach (Com.Cyvenex.H1.DbModel.DictHeroSkillBuff heroSkill in beforeSkillBuffs)
        {
            if (!string.IsNullOrEmpty(skillBuffIds))
            {
                skillBuffIds += ",";
            }
            skillBuffIds += heroSkill.ࡺ;
        }
        List<Com.Cyvenex.H1.DbModel.DictHeroSkillBuffFactor> heroSkillBuffFactors = Com.Cyvenex.H1.Blo.DictHeroSkillBuffFactorBlo.GetAll(skillBuffIds);

        foreach (Com.Cyvenex.H1.DbModel.InstHeroSkill instSkill in skills)
        {
            if (heros.ContainsKey((int)instSkill.joj))
            {
                UI.UIHero heroInst = heros[(int)instSkill.joj];
                foreach (UI.UIHeroSkill skill in heroInst.coe)
                {
                    if (skill.cki == instSkill.jok)
                    {
                        skill.ࠎ = true;
                        skill.ࢀ = instSkill.ࢮ.Value;
                        skill.ckn = instSkill.ࡸ;
                        foreach (Com.Cyvenex.H1.DbModel.DictHeroSkilllevelInfo info in heroSkillLevels)
                        {
                            if (skill.cki == info.jfq)
                            {
                                UI.SkillAddDesc add = new UI.SkillAddDesc(info);
                                skill.ckm.Add(add);
                            }
                        }
                        foreach (Com.Cyvenex.H1.DbModel.DictLevel dictLevel in dictLevels)
                        {
                            // The first level row whose ࡊ equals ࢵ plus ࢀ gives ࠐ.
                            if (dictLevel.ࡊ == skill.ࢵ + skill.ࢀ)
                            {
                                skill.ࠐ = (int)dictLevel.ࡈ;
                                break;
                            }
                        }
                        if (skill.ࣄ == Battle.SkillClassId.BEFORE_BATTLE_SKILL)
                        {
                            foreach (Com.Cyvenex.H1.DbModel.DictHeroSkillBuff heroSkillBuff in beforeSkillBuffs)
                            {
                                if (heroSkillBuff.ࡇ == skill.cki)
                                {
                                    foreach (Com.Cyvenex.H1.DbModel.DictHeroSkillBuffFactor factor in heroSkillBuffFactors)
                                    {
                                        if (factor.jen == heroSkillBuff.ࡺ)
                                        {
                                            int propId = (int)UI.UIHeroSkill.GetPropIdFromBFId((Com.Cyvenex.H1.DictEnum.DictBuffFactorEnum)factor.ࡺ);
                                            // For example, ࡂ 10 and jeo 2 at skill level ࢀ 5 give
                                            // 20.
                                            float addPropValue = (float)(factor.ࡂ + skill.ࢀ * factor.jeo);
                                            // Factors that map to prop id 0 are skipped. A
                                            // repeated prop id overwrites the earlier entry.
                                            if (propId != 0)
                                            {
                                                UI.SkillAddAttr add = new UI.SkillAddAttr();
                                                add.cla = (float)factor.ࡂ;
                                                add.ࡏ = (float)factor.jeo;
                                                add.clb = addPropValue;
                                                if (skill.ࠏ.ContainsKey(propId))
                                                {
                                                    skill.ࠏ[propId] = add;
                                                }
                                                else
                                                {
                                                    skill.ࠏ.Add(propId, add);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        Debug.Log("before skill time: " + (System.DateTime.Now - before).TotalMilliseconds);

        before = System.DateTime.Now;
        List<Com.Cyvenex.H1.DbModel.DictHeroQualityProp> heroQualityAttribute = Com.Cyvenex.H1.Blo.DictHeroQualityBlo.GetAllDictHeroQualityProp(heroIds);
        List<Com.Cyvenex.H1.DbModel.DictHeroStar> dictHeroStars = Com.Cyvenex.H1.Blo.DictHeroStarBlo.GetAll(heroIds);
        List<Com.Cyvenex.H1.DbModel.DictHeroStarLevelFightPower> dictHeroStarLevelFightPowers = Com.Cyvenex.H1.Blo.DictFightPowerBlo.GetAllHeroStarLevelFightPower();
        List<Com.Cyvenex.H1.DbModel.DictHeroQualityFightPower> heroQualityFightPowers = Com.Cyvenex.H1.Blo.DictFightPowerBlo.GetAllHeroQualityFightPower(heroIds);
        List<Com.Cyvenex.H1.DbModel.DictEquipLevelFightPower> dictEquipLevelFightPowers = Com.Cyvenex.H1.Blo.DictFightPowerBlo.GetAllDictEquipLevelFightPower();

        foreach (UI.UIHero hero in UI.UIHero.GetAllHeroData())
        {
            // Only owned heroes, marked by ࡅ earlier, get their attributes and equipment states
            // refreshed.
            if (hero.ࡅ)
            {
                hero.RefreshHeroAttribute(heroQualityAttribute, dictHeroStars, dictHeroStarLevelFightPowers, heroQualityFightPowers, dictEquipLevelFightPowers, dictHeroSkillList);
                hero.RefreshEqupmentsState();
            }
        }

        Debug.Log("hero refresh time: " + (System.DateTime.Now - before).TotalMilliseconds);
        before = System.DateTime.Now;
        UI.RelationData.BuildHeroRelationData();
        Debug.Log("BuildHeroRelationData time: " + (System.DateTime.Now - before).TotalMilliseconds);

        // Handlers are added on every call, so calling this method twice subscribes them twice.
        DataMessageTool.AddHandler(DataMessage.ADD_EQUIPMENT, UI.UIHero.OnEquipChangeHandler);
        DataMessageTool.AddHandler(DataMessage.PRELOAD, UI.PreLoadManager.PreLoadAllHeroListItems);
        DataMessageTool.AddHandler(DataMessage.PRELOAD, UI.PreLoadManager.OnPreLoadEquipmentHandler);
        DataMessageTool.AddHandler(DataMessage.HERO_ATTRIBUTE_CHANGE, UI.UIHero.OnHeroChangeHandler);
        DataMessageTool.AddHandler(DataMessage.BATTLE_OVER, UI.UIHero.OnBattleOverHandler);
    }
    /// <summary>
    /// 初始化其他
    /// </summary>
    public static void ResetOther()
    {
        // Only flags one to five are cleared. otherFlag6, enableFlag and the state flags keep
        // their values.
        otherFlag1 = false;
        otherFlag2 = false;
        otherFlag5 = false;
        otherFlag4 = false;
        otherFlag3 = false;
    }
}
