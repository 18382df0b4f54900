// Stand-in for the game server's store: the one player's state, seeded from player.json beside the server.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Com.Cyvenex.H1.Communication;

// An account's player has a guide of its own: a new account starts it from its first action.
public class Account { public long id; public string account = ""; public string password = ""; public InstPlayerUserGuide guide = new InstPlayerUserGuide(); }
public class BoardItem { public string title = ""; public string category = ""; public string date = ""; public string content = ""; }
public class Board { public string title = ""; public List<BoardItem> items = new List<BoardItem>(); }
public class Rival { public PlayerInfoItem info = new PlayerInfoItem(); public List<HeroInfo> heroes = new List<HeroInfo>(); }

public class PlayerState
{
	public string version = "";
	public Dictionary<string, int> costs = new Dictionary<string, int>();
	public List<Account> accounts = new List<Account>();
	public List<ZoneInfo> zones = new List<ZoneInfo>();
	public InstPlayer player = new InstPlayer();
	public InstPlayerEconomy economy = new InstPlayerEconomy();
	public List<InstPlayerHero> heroes = new List<InstPlayerHero>();
	public List<InstHeroSkill> skills = new List<InstHeroSkill>();
	public List<InstHeroEquip> equips = new List<InstHeroEquip>();
	public List<InstPlayerGoods> goods = new List<InstPlayerGoods>();
	public List<InstPlayerCopy> copys = new List<InstPlayerCopy>();
	public Dictionary<int, int> copyResets = new Dictionary<int, int>();
	public List<InstPlayerMailbox> mails = new List<InstPlayerMailbox>();
	public List<InstPlayerMailAccessory> mailAccessories = new List<InstPlayerMailAccessory>();
	public InstPlayerSignIn signIn = new InstPlayerSignIn();
	public List<DictSignInReward> signRewards = new List<DictSignInReward>();
	public List<InstPlayerTask> tasks = new List<InstPlayerTask>();
	public List<PlayerBox> boxes = new List<PlayerBox>();
	public List<InstGameConfig> configs = new List<InstGameConfig>();
	public List<ReChargeList> recharge = new List<ReChargeList>();
	public List<PlatformRechargeLog> orders = new List<PlatformRechargeLog>();
	public List<InstPlayerExtendsProp> props = new List<InstPlayerExtendsProp>();
	public string specialShopStr = "";
	public Dictionary<int, List<ShopItem>> shops = new Dictionary<int, List<ShopItem>>();
	public Dictionary<int, int> shopRefreshes = new Dictionary<int, int>();
	public int arenaRank;
	public long arenaCoolDownEnd;
	public List<Rival> rivals = new List<Rival>();
	public List<ArenaAttackReport> reports = new List<ArenaAttackReport>();
	public InstExpeditionPlayer expedition = new InstExpeditionPlayer();
	public List<InstExpeditionMyHero> expeditionHeroes = new List<InstExpeditionMyHero>();
	public List<ExpeditionPlayerCopy> expeditionCopies = new List<ExpeditionPlayerCopy>();
	public List<int> expeditionBoxes = new List<int>();
	public List<MineralSearchInfo> minePool = new List<MineralSearchInfo>();
	public List<MineralSearchInfo> mines = new List<MineralSearchInfo>();
	public List<MineralHistory> history = new List<MineralHistory>();
	public Dictionary<long, List<MineralHistoryDetail>> historyDetails = new Dictionary<long, List<MineralHistoryDetail>>();
	public WorldBossInfo boss = new WorldBossInfo();
	public List<CopyDropItem> bossWeakDrops = new List<CopyDropItem>();
	public List<WorldBossRankInfo> bossRanks = new List<WorldBossRankInfo>();
	public WorldBossPlayerState bossState = new WorldBossPlayerState();
	public List<RewardItem> bossRankRewards = new List<RewardItem>();
	public List<ChatListItem> chat = new List<ChatListItem>();
	public int worldChatSent;
	public List<string> notices = new List<string>();
	public int noticesSent;
	public Board board = new Board();
	public List<ActivityInfo> activities = new List<ActivityInfo>();
	public Dictionary<int, float> discounts = new Dictionary<int, float>();
	public List<UnionShow> unions = new List<UnionShow>();
	public UnionShow union;
	public List<int> unionApplies = new List<int>();
	public int worshipCount;
	public SCGetWuLinInfo wulin = new SCGetWuLinInfo();
	public Dictionary<int, List<int>> wulinBans = new Dictionary<int, List<int>>();
	public Dictionary<int, long> wulinReports = new Dictionary<int, long>();

	public static PlayerState Load(string path)
	{
		return JsonSerializer.Deserialize<PlayerState>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
	}

	public int Cost(string name)
	{
		int v;
		return costs.TryGetValue(name, out v) ? v : 0;
	}
}
