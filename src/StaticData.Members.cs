/*
 * Gives the rest of the program many names for a small set of shared static values. Most
 * properties read, and some also write, one backing field such as userData, heros, equipments,
 * allCopys, levelData, mineralData or one of the camp lists. Every alias of a field returns the
 * same object, so a change made through one alias is seen through all the others. The plain public
 * static fields with initializers hold their own data. ActivedHeroList is the only member that
 * computes anything: it builds a new filtered list on every read.
 */
using System.Collections.Generic;
using Battle;
using UI;

public static partial class StaticData
{
    /// <summary>
    /// Holds a single value, firstTerm, and allStarConditions below keys these by int.
    /// </summary>
    public class StarCondition
    {
        public int firstTerm;
    }

    /// <summary>
    /// Reads and writes serverUrl, so assigning this changes the value every other reader of
    /// serverUrl sees.
    /// </summary>
    public static string m_sServerPath { get { return serverUrl; } set { serverUrl = value; } }
    public static string FEST_URL = string.Empty;
    public static string ServerMeaageURL = string.Empty;
    public static int m_iResVersion;
    public static string version { get { return Version; } }
    public static int[] versionNums { get { return VersionNumbers; } }
    /// <summary>
    /// The major version is element 0 of VersionNumbers and the minor version is element 1, so
    /// VersionNumbers must hold at least two entries or these getters throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static int m_iCurrProtoMajorVer { get { return VersionNumbers[0]; } }
    public static int m_iCurrProtoMinorVer { get { return VersionNumbers[1]; } }
    /// <summary>
    /// clientMajorVersion and hightVersion give the same element 0 as m_iCurrProtoMajorVer, and
    /// clientMinorVersion and lowVersion give element 1, so all of them follow VersionNumbers.
    /// </summary>
    public static int clientMajorVersion { get { return m_iCurrProtoMajorVer; } }
    public static int clientMinorVersion { get { return m_iCurrProtoMinorVer; } }
    public static int hightVersion { get { return m_iCurrProtoMajorVer; } }
    public static int lowVersion { get { return m_iCurrProtoMinorVer; } }

    public static UserData chj { get { return userData; } }
    public static UnionData cho { get { return unionData; } }
    public static OrderDictionary<int, UIEquipment> ࡄ { get { return equipments; } }
    /// <summary>
    /// Falls back to an empty string when worldBossKillCD is null, so callers of brzx never receive
    /// null.
    /// </summary>
    public static string brzx { get { return worldBossKillCD ?? string.Empty; } }

    /// <summary>
    /// Every property from here down to m_curTeam returns the same userData object and has no
    /// setter, so replacing the player record means assigning userData itself.
    /// </summary>
    public static UserData player { get { return userData; } }
    public static UserData PlayerInfo { get { return userData; } }
    public static UserData playerinfo { get { return userData; } }
    public static UserData playerInfo { get { return userData; } }
    public static UserData myPlayerInfo { get { return userData; } }
    public static UserData MyRole { get { return userData; } }
    public static UserData playerItemInfo { get { return userData; } }
    public static UserData playerBackpackData { get { return userData; } }
    public static UserData mRoleInfo { get { return userData; } }
    public static UserData vipData { get { return userData; } }
    public static UserData userBaseInfo { get { return userData; } }
    public static UserData m_curRole { get { return userData; } }
    public static UserData currentPlayer { get { return userData; } }
    public static UserData roleBaseData { get { return userData; } }
    public static UserData user { get { return userData; } }
    public static UserData UserData { get { return userData; } }
    public static UserData m_user { get { return userData; } }
    public static UserData infoJson { get { return userData; } }
    public static UserData playerTemp { get { return userData; } }
    public static UserData _mPlayerKingInfoData { get { return userData; } }
    public static UserData curPlayerEnergyData { get { return userData; } }
    public static UserData mCustomVariable { get { return userData; } }
    public static UserData wulinData { get { return userData; } }
    public static UserData baseTeamInfo { get { return userData; } }
    public static UserData TeamData { get { return userData; } }
    public static UserData m_curTeam { get { return userData; } }

    /// <summary>
    /// HeroDict is the only hero alias with a setter, and assigning it replaces heros for
    /// HeroDataList and ActivedHeroList as well.
    /// </summary>
    public static OrderDictionary<int, UIHero> HeroDict { get { return heros; } set { heros = value; } }
    public static OrderDictionary<int, UIHero> HeroDataList { get { return heros; } }
    /// <summary>
    /// Builds a new list on each read, keeping heros' enumeration order and only the heroes whose
    /// HaveHero is true. A null heros gives an empty list, and adding to or removing from the
    /// result does not change heros.
    /// </summary>
    public static List<UIHero> ActivedHeroList
    {
        get
        {
            List<UIHero> list = new List<UIHero>();
            if (heros != null)
            {
                foreach (UIHero hero in heros)
                {
                    if (hero.HaveHero) list.Add(hero);
                }
            }
            return list;
        }
    }
    /// <summary>
    /// mMyHeroList, ownHeroes and selectHeroes each call ActivedHeroList, so each read allocates
    /// and filters again.
    /// </summary>
    public static List<UIHero> mMyHeroList { get { return ActivedHeroList; } }
    public static List<UIHero> ownHeroes { get { return ActivedHeroList; } }
    public static List<UIHero> selectHeroes { get { return ActivedHeroList; } }
    /// <summary>
    /// Reads and writes playerHeros, the same list that mPlayers, battleCharactors and
    /// BattleDataList return further down.
    /// </summary>
    public static List<Battle.CharactorData> rivalHeroList { get { return playerHeros; } set { playerHeros = value; } }
    public static List<int> m_curList_HeroIds_show = new List<int>();

    public static OrderDictionary<int, UIEquipment> EquipmentDict { get { return equipments; } }
    public static OrderDictionary<int, UIEquipment> AllEquipment { get { return equipments; } }
    public static OrderDictionary<int, UIEquipment> equipment_s { get { return equipments; } }
    public static OrderDictionary<int, UIEquipment> EquipList { get { return equipments; } }
    public static List<int> DressEquipIndex = new List<int>();
    /// <summary>
    /// Returns the equipReport list object itself, so an item added through either name shows up
    /// under both.
    /// </summary>
    public static List<int> pendingPatchHeroEquip { get { return equipReport; } }
    public static List<int> equipReport = new List<int>();

    public static OrderDictionary<int, CopyData> copysDict { get { return allCopys; } }
    public static OrderDictionary<int, CopyData> AllCopy { get { return allCopys; } }
    public static OrderDictionary<int, CopyData> EliteFuBenInfo { get { return allCopys; } }
    public static OrderDictionary<int, CopyData> mCopyDict { get { return allCopys; } }
    public static OrderDictionary<int, CopyData> copyDatas { get { return allCopys; } }
    public static OrderDictionary<int, CopyData> subCopy_dic { get { return allCopys; } }
    public static OrderDictionary<int, CopyData> m_copys { get { return allCopys; } }
    public static int currentCopyId;
    public static int mCopyKey { get { return currentCopyId; } set { currentCopyId = value; } }
    /// <summary>
    /// Returns the current copy id, not a CopyData.
    /// </summary>
    public static int currentSelectCopyData { get { return currentCopyId; } }
    /// <summary>
    /// Looks up allCopys by currentCopyId, which mCopyKey also writes. For an id that is not a key,
    /// the result depends on how OrderDictionary's indexer handles a missing key.
    /// </summary>
    public static CopyData DictCopyMapItem { get { return allCopys[currentCopyId]; } }
    public static int SweepMinVip { get { return sweepTenVipLevel; } }
    public static int recordCostRuby;
    public static long eliteChallengeTimes;
    public static int eliteRewardTimes;
    /// <summary>
    /// Starts with one entry under key 0, a StarCondition whose firstTerm is 0.
    /// </summary>
    public static Dictionary<int, StarCondition> allStarConditions = new Dictionary<int, StarCondition> { { 0, new StarCondition() } };

    public static OrderDictionary<int, UIMail> mail_box { get { return mails; } }
    public static OrderDictionary<int, UIMail> mail_back_List { get { return mails; } }
    public static OrderDictionary<int, UISign> signData { get { return signRewards; } }
    public static int todayId;
    public static List<RechargeItem> rechargeItemsInfo { get { return rechargeItems; } set { rechargeItems = value; } }

    public static WorldBossData m_WorldBossData { get { return worldBossData; } }
    public static WorldBossData mWorldBossData { get { return worldBossData; } }
    public static WorldBossData worldboss { get { return worldBossData; } }
    /// <summary>
    /// autoType and Hook_Worldboss_Type read and write the same worldBossAutoType.
    /// </summary>
    public static WorldBossAutoType autoType { get { return worldBossAutoType; } set { worldBossAutoType = value; } }
    public static WorldBossAutoType Hook_Worldboss_Type { get { return worldBossAutoType; } set { worldBossAutoType = value; } }
    public static long allEnemyCurrentHP;
    public static long allEnemyFullHP;

    /// <summary>
    /// myGumuInfo is the only mineralData alias with a setter. MineralData, d_mine_data and
    /// attackEnemys all return the object it assigns.
    /// </summary>
    public static GumuData myGumuInfo { get { return mineralData; } set { mineralData = value; } }
    public static GumuData MineralData { get { return mineralData; } }
    public static GumuData d_mine_data { get { return mineralData; } }
    /// <summary>
    /// Returns levelData, the same object as levelDatas and the battle aliases below, not
    /// mineralData.
    /// </summary>
    public static LevelData m_mining { get { return levelData; } }
    public static GumuData attackEnemys { get { return mineralData; } }
    public static int m_iCurSearchCount { get { return mineralSearchCount; } set { mineralSearchCount = value; } }
    public static int m_iCurMaxMineralCount;
    public static List<int> m_MGisAttack = new List<int>();

    public static ExpeditionInfo expInfo { get { return expeditionInfo; } }
    public static ExpeditionInfo expeditionData { get { return expeditionInfo; } }
    public static ExpeditionInfo g_ExpeditionInfo { get { return expeditionInfo; } }
    public static ExpeditionInfo m_CurZtdData { get { return expeditionInfo; } }
    public static ExpeditionInfo crusadeDatas { get { return expeditionInfo; } }
    public static ExpeditionInfo myExpedition { get { return expeditionInfo; } }

    /// <summary>
    /// All of these return levelData and are read-only.
    /// </summary>
    public static LevelData levelDatas { get { return levelData; } }
    public static LevelData mBattleParam { get { return levelData; } }
    public static LevelData currentData { get { return levelData; } }
    public static LevelData battleReturnStale { get { return levelData; } }
    public static LevelData battleInfo { get { return levelData; } }
    public static LevelData CopyData { get { return levelData; } }
    public static LevelData allEnemyHeros { get { return levelData; } }
    public static LevelData juqingData { get { return levelData; } }
    public static LevelData mPvpReplayData { get { return levelData; } }
    public static DropGoodsKit DropData { get { return dropGoodsKit; } }
    public static DropGoodsKit mBattleDrop { get { return dropGoodsKit; } }
    public static DropGoodsKit CopyCollection { get { return dropGoodsKit; } }
    public static DropGoodsKit levelRewards { get { return dropGoodsKit; } }
    public static DropGoodsKit battleDropDlg { get { return dropGoodsKit; } }
    /// <summary>
    /// mEnemys and enemies both read and write enemyHeros.
    /// </summary>
    public static List<CharactorData> mEnemys { get { return enemyHeros; } set { enemyHeros = value; } }
    public static List<CharactorData> enemies { get { return enemyHeros; } set { enemyHeros = value; } }
    public static List<CharactorData> mPlayers { get { return playerHeros; } }
    public static List<CharactorData> battleCharactors { get { return playerHeros; } }
    public static List<CharactorData> BattleDataList { get { return playerHeros; } }
    public static List<ObjCondition> Objlist { get { return objConditions; } }
    public static List<ObjCondition> battleObjlist { get { return objConditions; } }
    public static List<ObjCondition> giftList { get { return objConditions; } }
    public static List<int> LeftOurCharacters = new List<int>();
    public static List<int> LeftOtherCharacters = new List<int>();
    public static bool isForwarding;
    // A battle of a type after TRIAL is not one of the copy table's, whose exp the heroes share at its end.
    public static bool IsFightOutCome { get { return levelData.targetCopyType > CopyType.TRIAL; } }
    public static int playerExp = -1;
    public static int playerOldAllExp = -1;
    /// <summary>
    /// Reads PageManager.instance on every access, so it follows whatever instance that static
    /// holds at that moment.
    /// </summary>
    public static PageManager SceenUIManager { get { return PageManager.instance; } }

    /// <summary>
    /// There are four separate seed fields, each with its own aliases. Writing through an alias
    /// changes only its own group: copyRandomSeed here, then mGameRandomSeed, mRandomSeed and
    /// pvpRandomSeed.
    /// </summary>
    public static int copyRandomSeed;
    public static int mBattleSeed { get { return copyRandomSeed; } set { copyRandomSeed = value; } }
    public static int currentBattleSeed { get { return copyRandomSeed; } set { copyRandomSeed = value; } }
    public static int m_RandomSeed { get { return copyRandomSeed; } set { copyRandomSeed = value; } }
    public static int mGameRandomSeed;
    public static int mBattleRandomSeed { get { return mGameRandomSeed; } set { mGameRandomSeed = value; } }
    public static int currentBattleRandomSeed { get { return mGameRandomSeed; } set { mGameRandomSeed = value; } }
    public static int m_SeedRandom { get { return mGameRandomSeed; } set { mGameRandomSeed = value; } }
    public static int mRandomSeed;
    public static int mDisplayRandomSeed { get { return mRandomSeed; } set { mRandomSeed = value; } }
    public static int currentDisplaySeed { get { return mRandomSeed; } set { mRandomSeed = value; } }
    public static int mReplayRandomSeed { get { return mRandomSeed; } set { mRandomSeed = value; } }
    public static int pvpRandomSeed;
    public static int mRivalSeed { get { return pvpRandomSeed; } set { pvpRandomSeed = value; } }
    public static int currentArenaSeed { get { return pvpRandomSeed; } set { pvpRandomSeed = value; } }

    /// <summary>
    /// mSelectedTarget is the only pvpRival alias with a setter. mRivalPlayer and rivalData return
    /// what it assigns.
    /// </summary>
    public static PvpRival mSelectedTarget { get { return pvpRival; } set { pvpRival = value; } }
    public static PvpRival mRivalPlayer { get { return pvpRival; } }
    public static PvpRival rivalData { get { return pvpRival; } }
    public static int pvpAddRank;
    public static int pvpCurrentRank;
    public static int pvpRewardRuby;
    public static List<int> PvpDefendHeroIDList = new List<int>();

    /// <summary>
    /// Each camp alias returns the backing list itself, so changes made through one alias are seen
    /// through all aliases of that camp.
    /// </summary>
    public static List<int> battleSelectList { get { return normalCamp; } }
    public static List<int> ownHeroIDList { get { return normalCamp; } }
    public static List<int> myPvpList { get { return pvpCamp; } }
    public static List<int> rivalDefHeroIds { get { return pvpCamp; } }
    /// <summary>
    /// The only pvpCamp alias with a setter. Assigning a new list changes what myPvpList and
    /// rivalDefHeroIds return.
    /// </summary>
    public static List<int> mPvpFightHeros { get { return pvpCamp; } set { pvpCamp = value; } }
    public static List<int> myWorldBossList { get { return worldBossCamp; } }
    public static List<int> arenaReport { get { return worldBossCamp; } }
    public static List<int> yuanZhengList { get { return crusadeCamp; } }
    public static List<int> teamIdList { get { return crusadeCamp; } }
    public static List<int> myRainList { get { return magicCamp; } }
    /// <summary>
    /// eliteGoblinReport goes through myRainList, so it ends up at magicCamp.
    /// </summary>
    public static List<int> eliteGoblinReport { get { return myRainList; } }
    public static List<int> myCloudList { get { return physicsCamp; } }
    /// <summary>
    /// ringbattleReport goes through myCloudList, so it returns physicsCamp.
    /// </summary>
    public static List<int> ringbattleReport { get { return myCloudList; } }
    public static List<int> myLightList { get { return girlCamp; } }
    /// <summary>
    /// secretLabLeftHeroIDs goes through myLightList, so it returns girlCamp.
    /// </summary>
    public static List<int> secretLabLeftHeroIDs { get { return myLightList; } }
    /// <summary>
    /// LongDefenseFormation is its own list, not an alias of any camp.
    /// </summary>
    public static List<int> LongDefenseFormation = new List<int>();
    public static List<int> GuMuList { get { return stoneHouseCamp; } }
}
