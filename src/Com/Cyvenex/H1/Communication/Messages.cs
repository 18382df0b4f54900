/*
 * Declares the protobuf-net bodies for requests and replies, for example CSLogin and SCLogin,
 * which share a base name. Each class holds only data. The serializer matches fields by the number
 * in ProtoMember, not by field name or declaration order, so renaming a field leaves the wire
 * format unchanged, while changing a number breaks it. Nested rows such as InstPlayerHero or
 * HeroInfo come from Types.cs, so a reply like SCBeginGame is read as one tree in a single pass.
 * Lists start empty and strings start as "", so when those fields are absent the reader gets empty
 * values instead of null; single nested messages with no initializer, such as union, stay null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Com.Cyvenex.H1.Communication
{
	// Messages named by PBConvert that the client's files fill or read.
	[ProtoContract] public class ErrorMessage { [ProtoMember(1)] public int code; [ProtoMember(2)] public string msg = ""; }
	/// <summary>
	/// The only field is a long at tag 1. protobuf-net does not write a zero value for an int or
	/// long with no DefaultValue, so an accountId of 0 makes this body encode to zero bytes, and
	/// the reader gets 0 back.
	/// </summary>
	[ProtoContract] public class CSAskZoneList { [ProtoMember(1)] public long accountId; }
	/// <summary>
	/// Repeated fields keep their order on the wire, so zones arrive in the order they were added.
	/// A reply with no zones still gives an empty list rather than null, so callers can loop over
	/// it without a null check.
	/// </summary>
	[ProtoContract] public class SCAskZoneList { [ProtoMember(1)] public List<ZoneInfo> zoneList = new List<ZoneInfo>(); }
	/// <summary>
	/// Carries only account and platformId, with no password, while SCQuickLogin returns a password
	/// next to the account and accountId.
	/// </summary>
	[ProtoContract] public class CSQuickLogin { [ProtoMember(1)] public string account = ""; [ProtoMember(2)] public int platformId; }
	[ProtoContract] public class SCQuickLogin { [ProtoMember(1)] public long accountId; [ProtoMember(2)] public string account = ""; [ProtoMember(3)] public string password = ""; }
	/// <summary>
	/// CSRegister and CSLogin use the same three tags with the same types, so equal values encode
	/// to identical bytes under either class. The tag numbers, not the class or field names, decide
	/// which wire field is which.
	/// </summary>
	[ProtoContract] public class CSRegister { [ProtoMember(1)] public string account = ""; [ProtoMember(2)] public string password = ""; [ProtoMember(3)] public int platformId; }
	[ProtoContract] public class SCRegister { [ProtoMember(1)] public long accountId; }
	[ProtoContract] public class CSLogin { [ProtoMember(1)] public string account = ""; [ProtoMember(2)] public string password = ""; [ProtoMember(3)] public int platformId; }
	[ProtoContract] public class SCLogin { [ProtoMember(1)] public long accountId; }
	/// <summary>
	/// accountId is a long and zoneId an int, the same types as SCLogin.accountId and
	/// ZoneInfo.zoneId, so those values fit here without conversion.
	/// </summary>
	[ProtoContract] public class CSBeginGame { [ProtoMember(1)] public long accountId; [ProtoMember(2)] public int zoneId; }
	/// <summary>
	/// Tags run from 1 to 20 with no gaps. A new field needs an unused tag, such as 21, because
	/// protobuf readers skip tags they do not know, and reusing a tag would make an older reader
	/// misread the new value as the old field.
	/// </summary>
	[ProtoContract] public class SCBeginGame
	{
		[ProtoMember(1)] public long serverTime;
		/// <summary>
		/// playerBaseInfo, playerEconomy, union and guide have no initializer, so each stays null
		/// when the reply leaves it out. Check them for null before reading their members.
		/// </summary>
		[ProtoMember(2)] public InstPlayer playerBaseInfo;
		[ProtoMember(3)] public InstPlayerEconomy playerEconomy;
		[ProtoMember(4)] public List<InstPlayerCopy> playerCopys = new List<InstPlayerCopy>();
		[ProtoMember(5)] public List<InstPlayerGoods> playerGoods = new List<InstPlayerGoods>();
		[ProtoMember(6)] public List<InstPlayerHero> playerHeros = new List<InstPlayerHero>();
		[ProtoMember(7)] public List<InstHeroEquip> heroEquip = new List<InstHeroEquip>();
		[ProtoMember(8)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>();
		[ProtoMember(9)] public List<InstPlayerMailbox> playerMailboxs = new List<InstPlayerMailbox>();
		[ProtoMember(10)] public List<InstPlayerMailAccessory> playerMailAccessorys = new List<InstPlayerMailAccessory>();
		[ProtoMember(11)] public string specialShopStr = "";
		/// <summary>
		/// Despite its name, rewardItem holds DictSignInReward rows, not RewardItem, and the two
		/// types put their fields at different tags.
		/// </summary>
		[ProtoMember(12)] public List<DictSignInReward> rewardItem = new List<DictSignInReward>();
		[ProtoMember(13)] public List<InstPlayerTask> playerTask = new List<InstPlayerTask>();
		[ProtoMember(14)] public List<InstGameConfig> instGameConfigs = new List<InstGameConfig>();
		/// <summary>
		/// Uses the same ReChargeList type as SCAskReChargeList.chargeList, so one handler can
		/// process the list from either reply.
		/// </summary>
		[ProtoMember(15)] public List<ReChargeList> chargeList = new List<ReChargeList>();
		[ProtoMember(16)] public UnionShow union;
		[ProtoMember(17)] public List<InstPlayerExtendsProp> playerExtendsProps = new List<InstPlayerExtendsProp>();
		[ProtoMember(18)] public InstPlayerUserGuide guide;
		[ProtoMember(19)] public string urlPath = "";
		[ProtoMember(20)] public int autoFightLimit;
	}
	[ProtoContract] public class CSGoodsCompound { [ProtoMember(1)] public int goodsID; }
	[ProtoContract] public class CSAdvanceHero { [ProtoMember(1)] public int heroId; }
	/// <summary>
	/// The reply carries only the skill rows, with no hero row. SCSummonHero and SCSignIn return
	/// both a hero and a skill list.
	/// </summary>
	[ProtoContract] public class SCAdvanceHero { [ProtoMember(1)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>(); }
	[ProtoContract] public class CSEvolvementHero { [ProtoMember(1)] public int heroId; }
	/// <summary>
	/// goodsNum is an int, and a value of 0 is left off the wire, so the reader sees 0 whether it
	/// was sent or not.
	/// </summary>
	[ProtoContract] public class CSAddExpToHero { [ProtoMember(1)] public int heroId; [ProtoMember(2)] public int goodsId; [ProtoMember(3)] public int goodsNum; }
	[ProtoContract] public class SCAddExpToHero { [ProtoMember(1)] public InstPlayerHero hero; }
	[ProtoContract] public class CSSummonHero { [ProtoMember(1)] public int heroId; }
	[ProtoContract] public class SCSummonHero { [ProtoMember(1)] public InstPlayerHero hero; [ProtoMember(2)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>(); }
	[ProtoContract] public class CSBeginBattle { [ProtoMember(1)] public int copyId; }
	[ProtoContract] public class SCBeginBattle
	{
		/// <summary>
		/// Three separate int seeds sit at tags 1 to 3. They are distinct fields, so swapping their
		/// order in the declaration changes nothing, but swapping their tag numbers would mix them
		/// up.
		/// </summary>
		[ProtoMember(1)] public int battleRandomSeed; [ProtoMember(2)] public int displayRandomSeed; [ProtoMember(3)] public int seed;
		[ProtoMember(4)] public List<CopyDropItem> drops = new List<CopyDropItem>();
	}
	[ProtoContract] public class CSEndBattle
	{
		[ProtoMember(1)] public int copyId; [ProtoMember(2)] public int seed;
		[ProtoMember(3)] public List<BattleHero> battleHeros = new List<BattleHero>();
		/// <summary>
		/// Each SkillRelease pairs a heroId with a frameNum. The list keeps the order in which
		/// entries were added, and two entries for the same hero stay separate rather than being
		/// merged.
		/// </summary>
		[ProtoMember(4)] public List<SkillRelease> heroSkillReleaseList = new List<SkillRelease>();
	}
	[ProtoContract] public class SCEndBattle
	{
		[ProtoMember(1)] public List<CopyDropItem> drops = new List<CopyDropItem>(); [ProtoMember(2)] public InstPlayerExtendsProp extProp;
		[ProtoMember(3)] public string playerExpStr = ""; [ProtoMember(4)] public string specialShopStr = "";
	}
	[ProtoContract] public class CSJumpBattle { [ProtoMember(1)] public int copyId; [ProtoMember(2)] public int times; }
	[ProtoContract] public class SCJumpBattle
	{
		/// <summary>
		/// Nests one full SCEndBattle per entry, so a single reply carries several battle results,
		/// each with its own drops, extProp and strings, plus one player and one economy row.
		/// </summary>
		[ProtoMember(1)] public List<SCEndBattle> battles = new List<SCEndBattle>(); [ProtoMember(2)] public InstPlayer player;
		[ProtoMember(3)] public InstPlayerEconomy economy;
	}
	/// <summary>
	/// A long, like InstHeroSkill.IHSId, so the id taken from a skill row goes here without
	/// narrowing.
	/// </summary>
	[ProtoContract] public class CSUpgradeHeroSkill { [ProtoMember(1)] public long IHSId; }
	[ProtoContract] public class CSEquipToHero { [ProtoMember(1)] public int heroId; [ProtoMember(2)] public int equipLocation; }
	[ProtoContract] public class SCEquipToHero { [ProtoMember(1)] public InstHeroEquip instHeroEquip; }
	[ProtoContract] public class CSEquipsToHero
	{
		/// <summary>
		/// Unlike CSEquipToHero, which sends one location, this sends a list of locations.
		/// isUpgrade is an int rather than a bool, so any value other than 0 is carried as sent.
		/// </summary>
		[ProtoMember(1)] public int heroId; [ProtoMember(2)] public List<int> equipLocation = new List<int>(); [ProtoMember(3)] public int isUpgrade;
	}
	[ProtoContract] public class SCEquipsToHero { [ProtoMember(1)] public List<InstHeroEquip> instHeroEquip = new List<InstHeroEquip>(); }
	[ProtoContract] public class CSAskShopItemList { [ProtoMember(1)] public int shopId; }
	[ProtoContract] public class CSRefreshShop { [ProtoMember(1)] public int shopId; }
	[ProtoContract] public class CSBuyItemInShop { [ProtoMember(1)] public int shopId; [ProtoMember(2)] public long SIId; }
	[ProtoContract] public class SCAskShopItemList
	{
		[ProtoMember(1)] public List<InstShopItem> itmes = new List<InstShopItem>(); [ProtoMember(2)] public string nextAutoStr = "";
		/// <summary>
		/// refreshRate is a float, which protobuf encodes as fixed32, so the other side's schema
		/// must also declare a float here and not a double.
		/// </summary>
		[ProtoMember(3)] public float refreshRate; [ProtoMember(4)] public int refreshCost;
		/// <summary>
		/// Each ShopItem wraps its own InstShopItem. protobuf-net does not keep object references
		/// by default, so after reading, an item in itmes and one inside shopItem are separate
		/// instances even when they describe the same row.
		/// </summary>
		[ProtoMember(5)] public List<ShopItem> shopItem = new List<ShopItem>();
	}
	[ProtoContract] public class SCRefreshShop
	{
		/// <summary>
		/// Has the same two lists as SCAskShopItemList, at tags 1 and 2 here. In SCAskShopItemList,
		/// shopItem is at tag 5.
		/// </summary>
		[ProtoMember(1)] public List<InstShopItem> itmes = new List<InstShopItem>(); [ProtoMember(2)] public List<ShopItem> shopItem = new List<ShopItem>();
	}
	[ProtoContract] public class CSSignIn { [ProtoMember(1)] public int curNum; }
	[ProtoContract] public class SCSignIn { [ProtoMember(1)] public InstPlayerHero hero; [ProtoMember(2)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>(); }
	/// <summary>
	/// Bodies with no fields, such as this one, encode to zero bytes. Reading any bytes whose tags
	/// are unknown still returns a plain instance.
	/// </summary>
	[ProtoContract] public class CSAskSignInInfo { }
	[ProtoContract] public class CSAskSignInPlayerInfo { }
	[ProtoContract] public class SCAskSignInPlayerInfo { [ProtoMember(1)] public InstPlayerSignIn info; }
	[ProtoContract] public class CSMailReadState { [ProtoMember(1)] public long PMId; }
	[ProtoContract] public class CSGetMailAccessory { [ProtoMember(1)] public long PMId; }
	[ProtoContract] public class SCGetMailAccessory
	{
		/// <summary>
		/// heroSkills is one flat list for every hero in hero. Each InstHeroSkill carries its own
		/// HeroId, which is the only thing in the body that links a skill to a hero entry.
		/// </summary>
		[ProtoMember(1)] public List<InstPlayerHero> hero = new List<InstPlayerHero>(); [ProtoMember(2)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>();
	}
	[ProtoContract] public class CSBuySkillPoint { }
	[ProtoContract] public class CSResetCopyTimes { [ProtoMember(1)] public int CId; }
	/// <summary>
	/// Each item is a goodsId and goodsNum pair. Repeated entries for the same goodsId stay as
	/// separate list entries, because protobuf never merges elements of a repeated field.
	/// </summary>
	[ProtoContract] public class CSEquipEnchanting { [ProtoMember(1)] public long equipId; [ProtoMember(2)] public List<EquipEnchantingItem> item = new List<EquipEnchantingItem>(); }
	[ProtoContract] public class CSAutoEquipEnchanting { [ProtoMember(1)] public long equipId; }
	[ProtoContract] public class CSGetArenaReport { }
	// The battle log: each report with its opponent at the same index, the cooldown's time left (ms) and its reset's price.
	[ProtoContract] public class SCGetArenaReport
	{
		[ProtoMember(1)] public List<PlayerInfoItem> playerInfos = new List<PlayerInfoItem>(); [ProtoMember(2)] public List<InstPlayerArenReport> reports = new List<InstPlayerArenReport>();
		[ProtoMember(3)] public long coolingTime; [ProtoMember(4)] public int killCoolingCost;
	}
	[ProtoContract] public class CSLookArenaAttackReport { [ProtoMember(1)] public long pARId; }
	[ProtoContract] public class SCLookArenaAttackReport { [ProtoMember(1)] public ArenaAttackReport playerArenReports; }
	[ProtoContract] public class CSGetPlayerInfo { [ProtoMember(1)] public long PId; }
	[ProtoContract] public class SCGetPlayerInfo
	{
		[ProtoMember(1)] public PlayerInfoItem playerInfo; [ProtoMember(2)] public List<InstPlayerHero> instPlayerHeros = new List<InstPlayerHero>();
	}
	[ProtoContract] public class CSKillCoolingTime { [ProtoMember(1)] public int MCId; }
	[ProtoContract] public class CSArenaAttack
	{
		/// <summary>
		/// heroIds keeps its order on the wire. version is a plain string sent with the attack, and
		/// it reads back as "" when omitted.
		/// </summary>
		[ProtoMember(1)] public long PId; [ProtoMember(2)] public List<int> heroIds = new List<int>(); [ProtoMember(3)] public int rankNum; [ProtoMember(4)] public string version = "";
	}
	/// <summary>
	/// playerArenReport is a PlayerFightingObj, which holds an InstPlayer and its HeroInfo list,
	/// and it is null when the reply omits it.
	/// </summary>
	[ProtoContract] public class SCArenaAttack { [ProtoMember(1)] public int seed; [ProtoMember(2)] public int randomSeed; [ProtoMember(3)] public PlayerFightingObj playerArenReport; }
	[ProtoContract] public class CSArenaResult { [ProtoMember(1)] public int seed; [ProtoMember(2)] public int result; }
	/// <summary>
	/// All three values are ints that read back as 0 when omitted. So a reply that leaves out
	/// beforeRank looks the same as one that sends 0 for it.
	/// </summary>
	[ProtoContract] public class SCArenaResult { [ProtoMember(1)] public int addRuby; [ProtoMember(2)] public int beforeRank; [ProtoMember(3)] public int afterRank; }
	[ProtoContract] public class CSAskExpeditionInfo { }
	[ProtoContract] public class SCAskExpeditionInfo
	{
		/// <summary>
		/// prop, playerInfo and employInfo are single nested messages that stay null when absent,
		/// while myHero and copyInfo default to empty lists.
		/// </summary>
		[ProtoMember(1)] public InstPlayerExtendsProp prop; [ProtoMember(2)] public InstExpeditionPlayer playerInfo;
		[ProtoMember(3)] public List<InstExpeditionMyHero> myHero = new List<InstExpeditionMyHero>();
		[ProtoMember(4)] public List<ExpeditionPlayerCopy> copyInfo = new List<ExpeditionPlayerCopy>(); [ProtoMember(5)] public PlayerFightingObj employInfo;
	}
	[ProtoContract] public class CSResetExpedition { }
	[ProtoContract] public class CSSettleExpedition
	{
		[ProtoMember(1)] public int copyNum; [ProtoMember(2)] public int isWin;
		/// <summary>
		/// Both lists use HeroInfo, so each entry carries a full hero row with its equips, skills,
		/// spareHP and sparePower, not just an id.
		/// </summary>
		[ProtoMember(3)] public List<HeroInfo> myHeroInfo = new List<HeroInfo>(); [ProtoMember(4)] public List<HeroInfo> battleHeroInfo = new List<HeroInfo>();
		[ProtoMember(5)] public int seed; [ProtoMember(6)] public int randomSeed; [ProtoMember(7)] public List<SkillRelease> heroSkillReleaseList = new List<SkillRelease>();
	}
	[ProtoContract] public class CSExpeditionBox { [ProtoMember(1)] public int copyNum; }
	[ProtoContract] public class SCExpeditionBox { [ProtoMember(1)] public List<ExpeditionBoxResult> result = new List<ExpeditionBoxResult>(); }
	[ProtoContract] public class CSInitExpeditionCopy { [ProtoMember(1)] public int copyNum; }
	[ProtoContract] public class SCInitExpeditionCopy { [ProtoMember(1)] public ExpeditionPlayerCopy info; }
	[ProtoContract] public class CSStartExpedition
	{
		[ProtoMember(1)] public int copyNum; [ProtoMember(2)] public long PId; [ProtoMember(3)] public List<int> heroIds = new List<int>();
		/// <summary>
		/// heroIds and heroCheckInfos are separate lists. HeroCheckInfo also has its own heroId,
		/// and nothing in the type links an index in one list to an index in the other.
		/// </summary>
		[ProtoMember(4)] public List<HeroCheckInfo> heroCheckInfos = new List<HeroCheckInfo>();
	}
	[ProtoContract] public class SCStartExpedition { [ProtoMember(1)] public int randomSeed; [ProtoMember(2)] public int seed; }
	[ProtoContract] public class CSAskPlayerMineralList { }
	[ProtoContract] public class SCAskPlayerMineralList { [ProtoMember(1)] public int hasDefendPower; [ProtoMember(2)] public List<MineralSearchInfo> mineralList = new List<MineralSearchInfo>(); }
	[ProtoContract] public class SCGetWuLinInfo
	{
		/// <summary>
		/// Each of these fields has its own tag, from 1 to 14. isEnter is the only bool, and a
		/// false value is left off the wire, so it reads back as false.
		/// </summary>
		[ProtoMember(1)] public int arenaState; [ProtoMember(2)] public long serverTime; [ProtoMember(3)] public long endTime; [ProtoMember(4)] public int lastRank; [ProtoMember(5)] public int curRank;
		[ProtoMember(6)] public bool isEnter; [ProtoMember(7)] public int winNum; [ProtoMember(8)] public int loseNum; [ProtoMember(9)] public int group;
		[ProtoMember(10)] public List<WuLinBattleInfo> battleInfos = new List<WuLinBattleInfo>(); [ProtoMember(11)] public List<WuLinGroupInfo> groupInfos = new List<WuLinGroupInfo>();
		/// <summary>
		/// teamHeroIds and usedHeroIds carry bare int hero ids, while forbidHeros carries
		/// ChatArenaHeroInfo rows with a level, starId and hqId.
		/// </summary>
		[ProtoMember(12)] public List<int> teamHeroIds = new List<int>(); [ProtoMember(13)] public List<int> usedHeroIds = new List<int>(); [ProtoMember(14)] public List<ChatArenaHeroInfo> forbidHeros = new List<ChatArenaHeroInfo>();
	}
	/// <summary>
	/// battleId, attPId, defPId and round have the same types as BattleId, attPId, defPId and round
	/// in WuLinBattleInfo, so values copied from a battle row fit unchanged.
	/// </summary>
	[ProtoContract] public class CSAskWuLinBattleInfo { [ProtoMember(1)] public int battleId; [ProtoMember(2)] public long attPId; [ProtoMember(3)] public long defPId; [ProtoMember(4)] public int round; }
	[ProtoContract] public class SCAskWuLinBattleInfo { [ProtoMember(1)] public long pARId; }
	[ProtoContract] public class CSSearchMineral { }
	[ProtoContract] public class SCSearchMineral { [ProtoMember(1)] public MineralSearchInfo searchInfo; }
	[ProtoContract] public class CSBeginAttackMineral { [ProtoMember(1)] public List<HeroCheckInfo> heroCheckInfos = new List<HeroCheckInfo>(); }
	[ProtoContract] public class SCBeginAttackMineral { [ProtoMember(1)] public int randomSeed; [ProtoMember(2)] public int seed; }
	[ProtoContract] public class CSEndAttackMineral
	{
		/// <summary>
		/// attacker and defender are each a full PlayerFightingObj. Either one left null is not
		/// written and reads back as null.
		/// </summary>
		[ProtoMember(1)] public int mnum; [ProtoMember(2)] public PlayerFightingObj attacker; [ProtoMember(3)] public PlayerFightingObj defender;
		[ProtoMember(4)] public List<SkillRelease> heroSkillReleaseList = new List<SkillRelease>(); [ProtoMember(5)] public int randomSeed; [ProtoMember(6)] public int seed;
	}
	[ProtoContract] public class SCEndAttackMineral { [ProtoMember(1)] public long PMId; }
	[ProtoContract] public class CSChangeDefendHero { [ProtoMember(1)] public long PMId; [ProtoMember(2)] public int mnum; [ProtoMember(3)] public List<int> heroIds = new List<int>(); }
	[ProtoContract] public class CSLeaveMineral { [ProtoMember(1)] public long PMId; }
	/// <summary>
	/// Holds the same four names as RewardItem, but propId is at tag 2 and objId at tag 3, the
	/// reverse of RewardItem. The bytes of one cannot be read as the other without those two values
	/// swapping.
	/// </summary>
	[ProtoContract] public class SCLeaveMineral { [ProtoMember(1)] public int classId; [ProtoMember(2)] public int propId; [ProtoMember(3)] public int objId; [ProtoMember(4)] public int valNum; }
	[ProtoContract] public class CSViewDefendHistory { }
	[ProtoContract] public class SCViewDefendHistory { [ProtoMember(1)] public List<MineralHistory> historyList = new List<MineralHistory>(); }
	[ProtoContract] public class CSViewDefendHistoryDetail { [ProtoMember(1)] public long DHId; }
	[ProtoContract] public class SCViewDefendHistoryDetail { [ProtoMember(1)] public List<MineralHistoryDetail> detailList = new List<MineralHistoryDetail>(); }
	[ProtoContract] public class CSGetDefendPower { [ProtoMember(1)] public long DHId; }
	[ProtoContract] public class SCGetDefendPower { [ProtoMember(1)] public int addNum; }
	[ProtoContract] public class CSReChargeTest { [ProtoMember(1)] public int rechargeNum; }
	/// <summary>
	/// The test body sends only rechargeNum and gets back player, economy and extProp rows.
	/// CSReCharge adds platformId, and its reply carries a PlatformRechargeLog and a rechargeJson
	/// string instead.
	/// </summary>
	[ProtoContract] public class SCReChargeTest { [ProtoMember(1)] public InstPlayer player; [ProtoMember(2)] public InstPlayerEconomy playerEconomy; [ProtoMember(3)] public InstPlayerExtendsProp extProp; }
	[ProtoContract] public class CSReCharge { [ProtoMember(1)] public int platformId; [ProtoMember(2)] public int rechargeNum; }
	[ProtoContract] public class SCReCharge { [ProtoMember(1)] public PlatformRechargeLog platformRechargeLog; [ProtoMember(2)] public string rechargeJson = ""; }
	[ProtoContract] public class CSAskReChargeList { [ProtoMember(1)] public int platformId; [ProtoMember(2)] public string channelId = ""; }
	[ProtoContract] public class SCAskReChargeList { [ProtoMember(1)] public List<ReChargeList> chargeList = new List<ReChargeList>(); }
	[ProtoContract] public class CSChangeUserGuide { [ProtoMember(1)] public int num; [ProtoMember(2)] public int type; }
	[ProtoContract] public class SCChangeUserGuide
	{
		/// <summary>
		/// hero has no initializer and stays null when the reply leaves it out, while heroSkills is
		/// then an empty list.
		/// </summary>
		[ProtoMember(1)] public InstPlayerUserGuide guide; [ProtoMember(2)] public InstPlayerHero hero;
		[ProtoMember(3)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>();
	}
	[ProtoContract] public class CSGameVersion { [ProtoMember(1)] public string version = ""; }
	[ProtoContract] public class SCGameVersion
	{
		[ProtoMember(1)] public string currentVer = ""; [ProtoMember(2)] public string downloadData = ""; [ProtoMember(3)] public string sqliteUrl = "";
		/// <summary>
		/// ConfigGameResourceUpdate has no members, so each entry in resDownloadUrl is written as
		/// an empty entry. Only the number of entries survives a round trip.
		/// </summary>
		[ProtoMember(4)] public string appUrl = ""; [ProtoMember(5)] public List<ConfigGameResourceUpdate> resDownloadUrl = new List<ConfigGameResourceUpdate>();
	}
	[ProtoContract] public class SCSearchUnion { [ProtoMember(1)] public List<UnionShow> unionList = new List<UnionShow>(); }
	/// <summary>
	/// unionShow and noUnionShow are both UnionShow, and either stays null when omitted. isHaveUion
	/// is an int that reads back as 0 when absent.
	/// </summary>
	[ProtoContract] public class SCApplyUnion { [ProtoMember(1)] public int isHaveUion; [ProtoMember(2)] public UnionShow unionShow; [ProtoMember(3)] public UnionShow noUnionShow; }
	[ProtoContract] public class SCGetWorshipInfo { [ProtoMember(1)] public int count; }
	[ProtoContract] public class CSApplyUnion { [ProtoMember(1)] public int unionId; }
	[ProtoContract] public class CSWorshipGive { [ProtoMember(1)] public long PId; [ProtoMember(2)] public int worshipType; }
	[ProtoContract] public class CSGetMail { }
	[ProtoContract] public class SCGetMail
	{
		[ProtoMember(1)] public List<InstPlayerMailbox> playerMailboxs = new List<InstPlayerMailbox>();
		[ProtoMember(2)] public List<InstPlayerMailAccessory> playerMailAccessorys = new List<InstPlayerMailAccessory>();
	}
	[ProtoContract] public class CSAskTaskList { }
	[ProtoContract] public class SCAskTaskList { [ProtoMember(1)] public List<InstPlayerTask> playerTask = new List<InstPlayerTask>(); }
	[ProtoContract] public class CSFinishTask { [ProtoMember(1)] public int taskId; }
	[ProtoContract] public class CSAskBoxList { }
	[ProtoContract] public class SCAskBoxList { [ProtoMember(1)] public List<PlayerBox> boxList = new List<PlayerBox>(); }
	[ProtoContract] public class CSSqliteUnzipPwd { [ProtoMember(1)] public string version = ""; }
	[ProtoContract] public class CSRefreshData { }
	/// <summary>
	/// Holds the same three values as tags 1 to 3 of SCBeginGame, but in a different order:
	/// playerBaseInfo is at 1, playerEconomy at 2 and serverTime at 3 here, while SCBeginGame uses
	/// 2, 3 and 1. The bytes of one cannot be read as the other.
	/// </summary>
	[ProtoContract] public class SCRefreshData { [ProtoMember(1)] public InstPlayer playerBaseInfo; [ProtoMember(2)] public InstPlayerEconomy playerEconomy; [ProtoMember(3)] public long serverTime; }
	[ProtoContract] public class CSEnterWorldBoss { }
	[ProtoContract] public class SCEnterWorldBoss
	{
		[ProtoMember(1)] public int activeState; [ProtoMember(2)] public WorldBossInfo boss;
		[ProtoMember(3)] public List<CopyDropItem> weakDrops = new List<CopyDropItem>(); [ProtoMember(4)] public WorldBossTimeUtil timeUtil;
		[ProtoMember(5)] public WorldBossRankInfo myRankInfo; [ProtoMember(6)] public List<WorldBossRankInfo> top_10 = new List<WorldBossRankInfo>();
		[ProtoMember(7)] public WorldBossPlayerState playerStateInfo;
	}
	[ProtoContract] public class CSRefreshWorldBossData { }
	/// <summary>
	/// Matches SCEnterWorldBoss minus weakDrops, so every field after boss moves down one tag. For
	/// example, timeUtil is at 3 here but at 4 in SCEnterWorldBoss, and top_10 is at 5 here but at
	/// 6 there.
	/// </summary>
	[ProtoContract] public class SCRefreshWorldBossData
	{
		[ProtoMember(1)] public int activeState; [ProtoMember(2)] public WorldBossInfo boss;
		[ProtoMember(3)] public WorldBossTimeUtil timeUtil; [ProtoMember(4)] public WorldBossRankInfo myRankInfo;
		[ProtoMember(5)] public List<WorldBossRankInfo> top_10 = new List<WorldBossRankInfo>(); [ProtoMember(6)] public WorldBossPlayerState playerStateInfo;
	}
	[ProtoContract] public class CSWorldBossDamageRank { }
	[ProtoContract] public class SCWorldBossDamageRank
	{
		[ProtoMember(1)] public WorldBossRankInfo myRankInfo; [ProtoMember(2)] public List<WorldBossRankInfo> top_100 = new List<WorldBossRankInfo>();
		[ProtoMember(3)] public List<RewardItem> rankRewards = new List<RewardItem>();
	}
	[ProtoContract] public class CSBeginBattleWorldBoss { [ProtoMember(1)] public int buffId; [ProtoMember(2)] public List<int> heroIds = new List<int>(); }
	[ProtoContract] public class SCBeginBattleWorldBoss
	{
		/// <summary>
		/// bossTotalHp and bossCurrentHp are longs, while damage and dropMoney are ints. influence
		/// stays null when omitted, and when it is present, any multiplier it leaves out reads back
		/// as 1.
		/// </summary>
		[ProtoMember(1)] public long battleRandomSeed; [ProtoMember(2)] public long bossTotalHp; [ProtoMember(3)] public long bossCurrentHp;
		[ProtoMember(4)] public List<HeroInfo> bossInfo = new List<HeroInfo>(); [ProtoMember(5)] public WorldBossBattleInfluence influence;
		[ProtoMember(6)] public int damage; [ProtoMember(7)] public int dropMoney; [ProtoMember(8)] public List<CopyDropItem> drops = new List<CopyDropItem>();
	}
	[ProtoContract] public class CSClearWorldBossBattleCD { }
	[ProtoContract] public class SCClearWorldBossBattleCD { [ProtoMember(1)] public int killCDTimes; }
	[ProtoContract] public class CSBuyBattleBuff { [ProtoMember(1)] public int buffId; }
	[ProtoContract] public class SCBuyBattleBuff { [ProtoMember(1)] public int playerBuff; }
	[ProtoContract] public class CSTakeRankReward { }
	[ProtoContract] public class SCTakeRankReward { [ProtoMember(1)] public int rewardState; }
	/// <summary>
	/// baseInfo has no initializer. If it is left null it is not written, and the body encodes to
	/// zero bytes.
	/// </summary>
	[ProtoContract] public class CSChatSend { [ProtoMember(1)] public ChatBaseInfo baseInfo; }
	[ProtoContract] public class CSChatGet { [ProtoMember(1)] public int chatType; }
	[ProtoContract] public class SCChatGet { [ProtoMember(1)] public List<ChatListItem> chatList = new List<ChatListItem>(); }
	[ProtoContract] public class CSConfirmForbidWuLinHero
	{
		/// <summary>
		/// heriList is a WuLinHeroStr, a wrapper around one HeroStr string, not a list of heroes.
		/// </summary>
		[ProtoMember(1)] public long forbidPId; [ProtoMember(2)] public int round; [ProtoMember(3)] public int battleId; [ProtoMember(4)] public WuLinHeroStr heriList;
	}
	[ProtoContract] public class CSGetDiscountState { [ProtoMember(1)] public int mid; }
	/// <summary>
	/// discount is a float that reads back as 0 when omitted, so a reply without it looks the same
	/// as one that sends 0.
	/// </summary>
	[ProtoContract] public class SCGetDiscountState { [ProtoMember(1)] public float discount; }
	[ProtoContract] public class CSRefreshRollNotice { }
	/// <summary>
	/// Each notice is one entry in order. An empty string is still written as an entry, so it is
	/// not dropped.
	/// </summary>
	[ProtoContract] public class SCRefreshRollNotice { [ProtoMember(1)] public List<string> notice = new List<string>(); }
	[ProtoContract] public class CSGetActivityPanel { }
	[ProtoContract] public class SCGetActivityPanel { [ProtoMember(1)] public List<ActivityInfo> activityInfos = new List<ActivityInfo>(); }
}
