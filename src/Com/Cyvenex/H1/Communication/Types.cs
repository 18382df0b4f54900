/*
 * Declares the protobuf-net types that the bodies in Messages.cs nest, down to the leaf rows. They
 * build on one another: HeroInfo bundles an InstPlayerHero with its equips and skills, and
 * PlayerFightingObj pairs an InstPlayer with a HeroInfo list. ExpeditionPlayerCopy,
 * MineralSearchInfo, MineralFightRecord and ArenaAttackReport in turn build on those two. Because
 * of this, changing a tag in HeroInfo changes the wire form of every body that carries fighters.
 * Several types share a set of field names but at different tag numbers, so matching names alone
 * do not make two types readable as each other.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Com.Cyvenex.H1.Communication
{
	// Nested messages: player rows (the protocol form of the DbModel rows ProtoToModel converts) and parts of replies.
	[ProtoContract] public class ZoneInfo
	{
		/// <summary>
		/// recommend and busy are separate bools, so a zone can have both set. A false value is not
		/// written and reads back as false.
		/// </summary>
		[ProtoMember(1)] public int zoneId; [ProtoMember(2)] public string zoneName = ""; [ProtoMember(3)] public int status; [ProtoMember(4)] public bool recommend; [ProtoMember(5)] public bool busy;
	}
	[ProtoContract] public class InstPlayer
	{
		/// <summary>
		/// PId is a long, while HPId, PLId, Exp and VipLevel are ints.
		/// </summary>
		[ProtoMember(1)] public long PId; [ProtoMember(2)] public string NickName = ""; [ProtoMember(3)] public int HPId; [ProtoMember(4)] public int PLId;
		[ProtoMember(5)] public int Exp; [ProtoMember(6)] public int VipLevel;
	}
	[ProtoContract] public class InstPlayerEconomy
	{
		/// <summary>
		/// Gold, Ruby, Power and SkillPoint are ints, so they cannot carry values above 2147483647.
		/// LastPowerTime is a long.
		/// </summary>
		[ProtoMember(1)] public long PId; [ProtoMember(2)] public int Gold; [ProtoMember(3)] public int Ruby; [ProtoMember(4)] public int Power;
		[ProtoMember(5)] public int SkillPoint; [ProtoMember(6)] public long LastPowerTime;
	}
	/// <summary>
	/// Id is a long and CId is an int, the same type as CSResetCopyTimes.CId and
	/// CSBeginBattle.copyId.
	/// </summary>
	[ProtoContract] public class InstPlayerCopy { [ProtoMember(1)] public long Id; [ProtoMember(2)] public int CId; [ProtoMember(3)] public int BestStar; [ProtoMember(4)] public int Times; }
	[ProtoContract] public class InstPlayerGoods { [ProtoMember(1)] public long Id; [ProtoMember(2)] public int GoodsId; [ProtoMember(3)] public int Num; }
	[ProtoContract] public class InstPlayerHero
	{
		/// <summary>
		/// Id (long) and HeroId (int) are distinct fields. The int HeroId in InstHeroEquip,
		/// InstHeroSkill and the hero requests has the type of HeroId here, not of Id.
		/// </summary>
		[ProtoMember(1)] public long Id; [ProtoMember(2)] public long PId; [ProtoMember(3)] public int HeroId; [ProtoMember(4)] public int HQId;
		[ProtoMember(5)] public int LevelId; [ProtoMember(6)] public int StartId; [ProtoMember(7)] public int Exp;
	}
	[ProtoContract] public class InstHeroEquip
	{
		/// <summary>
		/// EquipLocation is an int, like the equipLocation values sent in CSEquipToHero and
		/// CSEquipsToHero. Level and EnchantExp read back as 0 when omitted.
		/// </summary>
		[ProtoMember(1)] public long Id; [ProtoMember(2)] public int HeroId; [ProtoMember(3)] public int GoodsId; [ProtoMember(4)] public int EquipLocation; [ProtoMember(5)] public int Level;
		[ProtoMember(6)] public int EnchantExp;
	}
	[ProtoContract] public class InstHeroSkill
	{
		/// <summary>
		/// IHSId is the long that CSUpgradeHeroSkill sends, and HSLevel reads back as 0 when
		/// absent.
		/// </summary>
		[ProtoMember(1)] public long IHSId; [ProtoMember(2)] public long PId; [ProtoMember(3)] public int HeroId; [ProtoMember(4)] public int HSId; [ProtoMember(5)] public int HSLevel;
	}
	[ProtoContract] public class InstPlayerMailbox
	{
		/// <summary>
		/// PMId has the same name and type as InstPlayerMailAccessory.PMId, CSMailReadState.PMId
		/// and CSGetMailAccessory.PMId.
		/// </summary>
		[ProtoMember(1)] public long PMId; [ProtoMember(2)] public string Title = ""; [ProtoMember(3)] public string Content = ""; [ProtoMember(4)] public string SendName = "";
		[ProtoMember(5)] public long SendTime; [ProtoMember(6)] public int ReadState; [ProtoMember(7)] public int AccessoryState; [ProtoMember(8)] public int Type;
	}
	[ProtoContract] public class InstPlayerMailAccessory
	{
		/// <summary>
		/// ClassId, ObjId, PropId and ValNum sit at tags 3 to 6 here, but at 1 to 4 in RewardItem,
		/// so these rows cannot be read as RewardItem.
		/// </summary>
		[ProtoMember(1)] public long Id; [ProtoMember(2)] public long PMId; [ProtoMember(3)] public int ClassId; [ProtoMember(4)] public int ObjId; [ProtoMember(5)] public int PropId; [ProtoMember(6)] public int ValNum;
	}
	[ProtoContract] public class DictSignInReward
	{
		/// <summary>
		/// ClassId, ObjId and ValNum are at tags 3, 4 and 5, and PropId comes after them at tag 6.
		/// That order differs from both RewardItem and InstPlayerMailAccessory.
		/// </summary>
		[ProtoMember(1)] public int SRId; [ProtoMember(2)] public int DayNum; [ProtoMember(3)] public int ClassId; [ProtoMember(4)] public int ObjId; [ProtoMember(5)] public int ValNum;
		[ProtoMember(6)] public int PropId; [ProtoMember(7)] public int VLId; [ProtoMember(8)] public int MultipleNum;
	}
	[ProtoContract] public class InstPlayerTask { [ProtoMember(1)] public long Id; [ProtoMember(2)] public int TaskId; [ProtoMember(3)] public int Progress; [ProtoMember(4)] public int State; }
	/// <summary>
	/// Key and Value are plain strings. A list of these keeps duplicate keys as separate entries,
	/// so any lookup built from it has to decide which one wins.
	/// </summary>
	[ProtoContract] public class InstGameConfig { [ProtoMember(1)] public string Key = ""; [ProtoMember(2)] public string Value = ""; }
	/// <summary>
	/// Time and Times are both ints at separate tags, 3 and 4, so one is never read in place of the
	/// other.
	/// </summary>
	[ProtoContract] public class InstPlayerExtendsProp { [ProtoMember(1)] public long Id; [ProtoMember(2)] public int PropId; [ProtoMember(3)] public int Time; [ProtoMember(4)] public int Times; }
	[ProtoContract] public class InstPlayerUserGuide { [ProtoMember(1)] public int ActionId; [ProtoMember(2)] public int LevelId; [ProtoMember(3)] public bool ActionFlag; [ProtoMember(4)] public bool LevelFlag; }
	[ProtoContract] public class InstPlayerSignIn { [ProtoMember(1)] public string State = ""; [ProtoMember(2)] public int Times; [ProtoMember(3)] public long Time; }
	[ProtoContract] public class InstShopItem
	{
		/// <summary>
		/// SIId is an int here, and SIGrid and BuyState also read back as 0 when omitted.
		/// </summary>
		[ProtoMember(1)] public int SIId; [ProtoMember(2)] public int ShopId; [ProtoMember(3)] public int GoodsId; [ProtoMember(4)] public int Num; [ProtoMember(5)] public int BuyState; [ProtoMember(6)] public int SIGrid;
	}
	/// <summary>
	/// Wraps one InstShopItem along with its price, rebate and CostType, and instShopItem stays
	/// null when absent.
	/// </summary>
	[ProtoContract] public class ShopItem { [ProtoMember(1)] public InstShopItem instShopItem; [ProtoMember(2)] public int price; [ProtoMember(3)] public int rebate; [ProtoMember(4)] public int CostType; }
	/// <summary>
	/// CostMoney is a double, encoded as fixed64, while RubyNum is an int.
	/// </summary>
	[ProtoContract] public class DictRechargeType { [ProtoMember(1)] public int RTId; [ProtoMember(2)] public string Name = ""; [ProtoMember(3)] public double CostMoney; [ProtoMember(4)] public int RubyNum; [ProtoMember(5)] public string RTType = ""; }
	[ProtoContract] public class ReChargeList { [ProtoMember(1)] public DictRechargeType rechargeItem; [ProtoMember(2)] public int times; }
	[ProtoContract] public class PlatformRechargeLog { [ProtoMember(1)] public long Id; [ProtoMember(2)] public string OrderId = ""; [ProtoMember(3)] public int RechargeNum; }
	[ProtoContract] public class UnionShow
	{
		[ProtoMember(1)] public long unionId; [ProtoMember(2)] public string unionName = ""; [ProtoMember(3)] public string icon = "";
		[ProtoMember(4)] public int level; [ProtoMember(5)] public int mineCount; [ProtoMember(6)] public int memberCount;
	}
	/// <summary>
	/// CopyDropItem and EquipEnchantingItem put an int goodsId at tag 1 and an int goodsNum at tag
	/// 2, so the bytes of one can be read as the other.
	/// </summary>
	[ProtoContract] public class CopyDropItem { [ProtoMember(1)] public int goodsId; [ProtoMember(2)] public int goodsNum; }
	[ProtoContract] public class RewardItem { [ProtoMember(1)] public int classId; [ProtoMember(2)] public int objId; [ProtoMember(3)] public int propId; [ProtoMember(4)] public int valNum; }
	/// <summary>
	/// isEmp and isDead are ints rather than bools, and pid is a long like the PId fields
	/// elsewhere.
	/// </summary>
	[ProtoContract] public class BattleHero { [ProtoMember(1)] public int heroId; [ProtoMember(2)] public int isEmp; [ProtoMember(3)] public int isDead; [ProtoMember(4)] public long pid; }
	[ProtoContract] public class SkillRelease { [ProtoMember(1)] public int heroId; [ProtoMember(2)] public int frameNum; }
	[ProtoContract] public class EquipEnchantingItem { [ProtoMember(1)] public int goodsId; [ProtoMember(2)] public int goodsNum; }
	/// <summary>
	/// Its tags 1 to 3 hold an int and two floats, the same layout as InstExpeditionMyHero, so
	/// those two types read each other's bytes. HeroInfo instead keeps spareHP and sparePower at
	/// tags 4 and 5.
	/// </summary>
	[ProtoContract] public class HeroCheckInfo { [ProtoMember(1)] public int heroId; [ProtoMember(2)] public float spareHP; [ProtoMember(3)] public float sparePower; }
	[ProtoContract] public class HeroInfo
	{
		/// <summary>
		/// instPlayerHeros holds one hero row despite its plural name. Its equips and skills are
		/// lists at tags 2 and 3, and they are empty when absent.
		/// </summary>
		[ProtoMember(1)] public InstPlayerHero instPlayerHeros; [ProtoMember(2)] public List<InstHeroEquip> instHeroEquips = new List<InstHeroEquip>();
		[ProtoMember(3)] public List<InstHeroSkill> instHeroSkills = new List<InstHeroSkill>(); [ProtoMember(4)] public float spareHP; [ProtoMember(5)] public float sparePower;
	}
	/// <summary>
	/// instPlayers is a single InstPlayer that stays null when absent, and heroInfos is a list of
	/// full HeroInfo bundles.
	/// </summary>
	[ProtoContract] public class PlayerFightingObj { [ProtoMember(1)] public InstPlayer instPlayers; [ProtoMember(2)] public List<HeroInfo> heroInfos = new List<HeroInfo>(); }
	[ProtoContract] public class PlayerInfoItem
	{
		[ProtoMember(1)] public long PId; [ProtoMember(2)] public int HPId; [ProtoMember(3)] public int PLId; [ProtoMember(4)] public string playerName = ""; [ProtoMember(5)] public int rank;
		[ProtoMember(6)] public int arenaFightNum; [ProtoMember(7)] public int fightPower; [ProtoMember(8)] public string unionName = "";
	}
	/// <summary>
	/// AttackState and AttackVersion are strings. The four rank ints track the attacker and the
	/// attacked side separately, before and after, and each reads back as 0 when omitted.
	/// </summary>
	[ProtoContract] public class InstPlayerArenReport
	{
		[ProtoMember(1)] public long PARId; [ProtoMember(2)] public long AttackPId; [ProtoMember(3)] public long AttackedPId; [ProtoMember(4)] public string AttackState = "";
		[ProtoMember(5)] public long AttackTime; [ProtoMember(6)] public string AttackVersion = ""; [ProtoMember(7)] public int AttackBeforeRank; [ProtoMember(8)] public int AttackAfterRank;
		[ProtoMember(9)] public int AttackedBeforeRank; [ProtoMember(10)] public int AttackedAfterRank; [ProtoMember(11)] public int RandomSeed;
	}
	[ProtoContract] public class ArenaAttackReport
	{
		/// <summary>
		/// Nests two PlayerFightingObj sides and one InstPlayerArenReport, so a single read returns
		/// the whole report tree. Any part that is absent stays null.
		/// </summary>
		[ProtoMember(1)] public PlayerFightingObj AttackObject; [ProtoMember(2)] public PlayerFightingObj AttackedObject;
		[ProtoMember(3)] public InstPlayerArenReport playerArenReports;
	}
	[ProtoContract] public class InstExpeditionPlayer { [ProtoMember(1)] public long PId; [ProtoMember(2)] public int CopyNum; [ProtoMember(3)] public int ResetTimes; }
	[ProtoContract] public class InstExpeditionMyHero { [ProtoMember(1)] public int HeroId; [ProtoMember(2)] public float SpareHP; [ProtoMember(3)] public float SparePower; }
	[ProtoContract] public class InstExpeditionCopyPlayer
	{
		/// <summary>
		/// IsHasOpenBox (int, tag 7) and IsOpenBox (bool, tag 10) are separate fields, as are the
		/// ints State and Result and the bool IsPass.
		/// </summary>
		[ProtoMember(1)] public int CopyNum; [ProtoMember(2)] public long PId; [ProtoMember(3)] public string NickName = ""; [ProtoMember(4)] public int PLId; [ProtoMember(5)] public int HPId; [ProtoMember(6)] public int State;
		[ProtoMember(7)] public int IsHasOpenBox; [ProtoMember(8)] public int Result; [ProtoMember(9)] public bool IsPass; [ProtoMember(10)] public bool IsOpenBox;
	}
	[ProtoContract] public class ExpeditionPlayerCopy { [ProtoMember(1)] public InstExpeditionCopyPlayer copyInfo; [ProtoMember(2)] public PlayerFightingObj copy; }
	[ProtoContract] public class ExpeditionBoxResult
	{
		/// <summary>
		/// The first four tags match RewardItem's layout, with ClassId, ObjId, propId and valNum at
		/// 1 to 4. The optional hero and heroSkills come at 5 and 6.
		/// </summary>
		[ProtoMember(1)] public int ClassId; [ProtoMember(2)] public int ObjId; [ProtoMember(3)] public int propId; [ProtoMember(4)] public int valNum;
		[ProtoMember(5)] public InstPlayerHero hero; [ProtoMember(6)] public List<InstHeroSkill> heroSkills = new List<InstHeroSkill>();
	}
	[ProtoContract] public class MineralSearchInfo
	{
		/// <summary>
		/// Carries its own copy of player fields (PId, playerName, PLId, HPId) rather than an
		/// InstPlayer, plus full HeroInfo bundles.
		/// </summary>
		[ProtoMember(1)] public long PMId; [ProtoMember(2)] public int MineralId; [ProtoMember(3)] public long PId; [ProtoMember(4)] public string playerName = ""; [ProtoMember(5)] public int PLId;
		[ProtoMember(6)] public int HPId; [ProtoMember(7)] public List<HeroInfo> heroInfos = new List<HeroInfo>();
	}
	[ProtoContract] public class MineralHistory
	{
		/// <summary>
		/// beforeHours is a long. fightState and rewardState are ints that read back as 0 when
		/// omitted.
		/// </summary>
		[ProtoMember(1)] public long DHId; [ProtoMember(2)] public int fightState; [ProtoMember(3)] public int rewardState; [ProtoMember(4)] public string attName = ""; [ProtoMember(5)] public long beforeHours; [ProtoMember(6)] public int MId;
	}
	[ProtoContract] public class MineralFightRecord { [ProtoMember(1)] public PlayerFightingObj attacker; [ProtoMember(2)] public PlayerFightingObj defender; }
	/// <summary>
	/// records nests a MineralFightRecord, which holds an attacker and a defender
	/// PlayerFightingObj. Each stays null when left off the wire.
	/// </summary>
	[ProtoContract] public class MineralHistoryDetail { [ProtoMember(1)] public int fightState; [ProtoMember(2)] public MineralFightRecord records; }
	[ProtoContract] public class ConfigGameResourceUpdate { }
	[ProtoContract] public class DictHero
	{
		/// <summary>
		/// The base stats are doubles encoded as fixed64, while the ids, GoldNum, BattlePos and
		/// BattlePosWeight are ints.
		/// </summary>
		[ProtoMember(1)] public int HeroId; [ProtoMember(2)] public string HeroName = ""; [ProtoMember(3)] public string ResourceName = ""; [ProtoMember(4)] public string HeroSex = ""; [ProtoMember(5)] public int CareerId;
		[ProtoMember(6)] public int DefaultStarId; [ProtoMember(7)] public double DefaultSTR; [ProtoMember(8)] public double DefaultAGI; [ProtoMember(9)] public double DefaultINT; [ProtoMember(10)] public double DefaultPhyATK;
		[ProtoMember(11)] public double DefaultMagATK; [ProtoMember(12)] public double DefaultPhyDEF; [ProtoMember(13)] public double DefaultMagDEF; [ProtoMember(14)] public double DefaultHP; [ProtoMember(15)] public double DefaultPhyCrit;
		[ProtoMember(16)] public int StarGoodsId; [ProtoMember(17)] public int GoldNum; [ProtoMember(18)] public string HeroDesc = ""; [ProtoMember(19)] public int BattlePos; [ProtoMember(20)] public int BattlePosWeight;
	}
	[ProtoContract] public class WorldBossInfo
	{
		/// <summary>
		/// dictHero nests a full DictHero row. currentHp and totalHp are longs, so they can exceed
		/// the int range that the hero stats elsewhere use.
		/// </summary>
		[ProtoMember(1)] public DictHero dictHero; [ProtoMember(2)] public long currentHp; [ProtoMember(3)] public long totalHp; [ProtoMember(4)] public int lev; [ProtoMember(5)] public int backGround;
	}
	[ProtoContract] public class WorldBossTimeUtil
	{
		/// <summary>
		/// The three times are longs, while bossReviveCD and nextAttackCD are ints.
		/// </summary>
		[ProtoMember(1)] public long serverCurrentTime; [ProtoMember(2)] public long beginTime; [ProtoMember(3)] public long endTime; [ProtoMember(4)] public int bossReviveCD; [ProtoMember(5)] public int nextAttackCD;
	}
	[ProtoContract] public class WorldBossRankInfo { [ProtoMember(1)] public long PId; [ProtoMember(2)] public string nickName = ""; [ProtoMember(3)] public int rankNum; [ProtoMember(4)] public long totalDamage; }
	[ProtoContract] public class WorldBossPlayerState { [ProtoMember(1)] public int playerBuff; [ProtoMember(2)] public int rewardState; [ProtoMember(3)] public int killCDTimes; }
	[ProtoContract] public class WorldBossBattleInfluence
	{
		/// <summary>
		/// Each multiplier's DefaultValue matches its initializer of 1. protobuf-net therefore
		/// leaves a value of 1 off the wire, and an absent field reads back as 1. If the attribute
		/// were dropped, the implicit default would become 0: a sent 0 would be left off the wire
		/// and read back as 1.
		/// </summary>
		[ProtoMember(1), System.ComponentModel.DefaultValue(1f)] public float phyAtt = 1f; [ProtoMember(2), System.ComponentModel.DefaultValue(1f)] public float magAtt = 1f; [ProtoMember(3), System.ComponentModel.DefaultValue(1f)] public float phyDef = 1f; [ProtoMember(4), System.ComponentModel.DefaultValue(1f)] public float magDef = 1f;
		[ProtoMember(5), System.ComponentModel.DefaultValue(1f)] public float phyCirt = 1f; [ProtoMember(6), System.ComponentModel.DefaultValue(1f)] public float magCirt = 1f;
	}
	[ProtoContract] public class ChatBaseInfo
	{
		/// <summary>
		/// chatType and contentType are ints, and parId is a long. Empty strings read back as ""
		/// rather than null.
		/// </summary>
		[ProtoMember(1)] public string chatTitle = ""; [ProtoMember(2)] public string chatContent = ""; [ProtoMember(3)] public int chatType; [ProtoMember(4)] public int contentType; [ProtoMember(5)] public long parId;
	}
	[ProtoContract] public class ChatArenaHeroInfo { [ProtoMember(1)] public int heroId; [ProtoMember(2)] public int level; [ProtoMember(3)] public int starId; [ProtoMember(4)] public int hqId; }
	[ProtoContract] public class ChatArenaInfo
	{
		/// <summary>
		/// The attack side is at tags 1 to 4 and the defence side mirrors it at tags 5 to 8, each
		/// with an HPId, PLId, nickname and hero list. isAttackWin at tag 9 is an int.
		/// </summary>
		[ProtoMember(1)] public int attackHPId; [ProtoMember(2)] public int attackPLId; [ProtoMember(3)] public string attackNickName = "";
		[ProtoMember(4)] public List<ChatArenaHeroInfo> attackHeros = new List<ChatArenaHeroInfo>();
		[ProtoMember(5)] public int defenceHPId; [ProtoMember(6)] public int defencePLId; [ProtoMember(7)] public string defenceNickName = "";
		[ProtoMember(8)] public List<ChatArenaHeroInfo> defenceHeros = new List<ChatArenaHeroInfo>(); [ProtoMember(9)] public int isAttackWin;
	}
	[ProtoContract] public class ChatListItem
	{
		/// <summary>
		/// baseInfo and arenaInfo each stay null when absent, so a chat entry can carry either one,
		/// both or neither.
		/// </summary>
		[ProtoMember(1)] public ChatBaseInfo baseInfo; [ProtoMember(2)] public ChatArenaInfo arenaInfo; [ProtoMember(3)] public long sendPid; [ProtoMember(4)] public long sendTime;
	}
	/// <summary>
	/// Wraps a single HeroStr string at tag 1, so it encodes as a nested message rather than a bare
	/// string field.
	/// </summary>
	[ProtoContract] public class WuLinHeroStr { [ProtoMember(1)] public string HeroStr = ""; }
	[ProtoContract] public class WuLinBattleInfo
	{
		[ProtoMember(1)] public int BattleId; [ProtoMember(2)] public int group; [ProtoMember(3)] public int littleGroup; [ProtoMember(4)] public int round;
		/// <summary>
		/// The attacker's fields are at tags 5 to 10 and the defender's at tags 11 to 16. Both
		/// sides use the same types, with PId as a long, HPId and PLId as ints, then a name and two
		/// int counters.
		/// </summary>
		[ProtoMember(5)] public long attPId; [ProtoMember(6)] public int attHPId; [ProtoMember(7)] public int attPLId; [ProtoMember(8)] public string attplayerName = "";
		[ProtoMember(9)] public int attWinNum; [ProtoMember(10)] public int attLoseNum;
		[ProtoMember(11)] public long defPId; [ProtoMember(12)] public int defHPId; [ProtoMember(13)] public int defPLId; [ProtoMember(14)] public string defplayerName = "";
		[ProtoMember(15)] public int defWinNum; [ProtoMember(16)] public int defWinLoseNum; [ProtoMember(17)] public int isWin;
	}
	[ProtoContract] public class WuLinGroupInfo
	{
		/// <summary>
		/// Each group entry carries a player's PId, name and PLId, plus a list of ChatArenaHeroInfo
		/// rows under attackHeros.
		/// </summary>
		[ProtoMember(1)] public long PId; [ProtoMember(2)] public string playerName = ""; [ProtoMember(3)] public int PLId; [ProtoMember(4)] public List<ChatArenaHeroInfo> attackHeros = new List<ChatArenaHeroInfo>();
	}
	[ProtoContract] public class ActivityDefine { [ProtoMember(1)] public int Id; [ProtoMember(2)] public string name = ""; [ProtoMember(3)] public string describe = ""; }
	/// <summary>
	/// ClassId, ObjId and ValNum sit at tags 2 to 4, after the Id at tag 1, and there is no PropId
	/// field. So this does not share a layout with RewardItem.
	/// </summary>
	[ProtoContract] public class ActivityDefineTargetReward { [ProtoMember(1)] public int Id; [ProtoMember(2)] public int ClassId; [ProtoMember(3)] public int ObjId; [ProtoMember(4)] public int ValNum; }
	[ProtoContract] public class ActivityInfo
	{
		/// <summary>
		/// activityDefine stays null when absent, activityDefineRewards keeps its order, and
		/// progressMin and progressMax are ints that read back as 0 when omitted.
		/// </summary>
		[ProtoMember(1)] public ActivityDefine activityDefine; [ProtoMember(2)] public List<ActivityDefineTargetReward> activityDefineRewards = new List<ActivityDefineTargetReward>();
		[ProtoMember(3)] public int progressMin; [ProtoMember(4)] public int progressMax;
	}
}
