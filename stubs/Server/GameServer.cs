// Stand-in for the game server's logic: answers each request from the player state, changing it as the request says.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Com.Cyvenex.H1.Communication;

public class Refused : Exception { public Refused(string why) : base(why) { } }

public class GameServer
{
	public readonly PlayerState s;
	public readonly Rules rules;
	public string dbUrl = "";
	public string appUrl = "";
	private readonly Random random = new Random();
	private long nextId = 100000;
	private readonly long started = Now;

	public GameServer(PlayerState state, Rules rules) { s = state; this.rules = rules; }

	public static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); } }

	/// <summary>The reply opcode: the next code, except the two replies that sit elsewhere in OpDefine.</summary>
	public static int ReplyCode(int code)
	{
		return code == 10234 ? 10236 : code == 10054 ? 10057 : code + 1;
	}

	/// <summary>Returns the reply opcode and message; a refused or unknown request gets ErrorMessage (10001).</summary>
	public KeyValuePair<int, object> Handle(int code, object req)
	{
		try
		{
			if (req == null) throw new Refused("unknown opcode " + code);
			return new KeyValuePair<int, object>(ReplyCode(code), Answer(code, req));
		}
		catch (Refused e)
		{
			return new KeyValuePair<int, object>(10001, new ErrorMessage { code = code, msg = e.Message });
		}
	}

	private object Answer(int code, object req)
	{
		switch (code)
		{
			case 10002: return new SCAskZoneList { zoneList = s.zones };
			case 10004: return QuickLogin((CSQuickLogin)req);
			case 10006: return Register((CSRegister)req);
			case 10008: return Login((CSLogin)req);
			case 10010: return BeginGame((CSBeginGame)req);
			case 10016: return Compound(((CSGoodsCompound)req).goodsID);
			// An advance costs no gold (the client charges none); the worn items go into the new quality.
			case 10020: { var h = Hero(((CSAdvanceHero)req).heroId); s.equips.RemoveAll(e => e.HeroId == h.HeroId); h.HQId++; return new SCAdvanceHero(); }
			case 10022: return Evolve(((CSEvolvementHero)req).heroId);
			case 10024: return AddExpToHero((CSAddExpToHero)req);
			case 10026: return Summon(((CSSummonHero)req).heroId);
			case 10028: return BeginBattle(((CSBeginBattle)req).copyId);
			case 10030: return EndBattle((CSEndBattle)req);
			case 10032: return Sweep((CSJumpBattle)req);
			case 10036: return UpgradeSkill(((CSUpgradeHeroSkill)req).IHSId);
			case 10038: { var r = (CSEquipToHero)req; return new SCEquipToHero { instHeroEquip = Equip(r.heroId, r.equipLocation) }; }
			case 10040:
			{
				var r = (CSEquipsToHero)req;
				var reply = new SCEquipsToHero();
				foreach (int l in r.equipLocation) reply.instHeroEquip.Add(Equip(r.heroId, l));
				return reply;
			}
			case 10042:
			{
				int id = ((CSAskShopItemList)req).shopId;
				var items = Shop(id);
				int n;
				s.shopRefreshes.TryGetValue(id, out n);
				return new SCAskShopItemList { itmes = items.Select(x => x.instShopItem).ToList(), shopItem = items, refreshCost = rules.ShopRefreshCost(id, n + 1) };
			}
			case 10044:
			{
				// A refresh is paid in the shop's refresh coin at the price of its count, and draws the shop anew.
				int id = ((CSRefreshShop)req).shopId, n;
				Shop(id);
				s.shopRefreshes.TryGetValue(id, out n);
				Pay(rules.shops[id][0], rules.ShopRefreshCost(id, n + 1));
				s.shopRefreshes[id] = n + 1;
				var items = DrawShop(id);
				return new SCRefreshShop { itmes = items.Select(x => x.instShopItem).ToList(), shopItem = items };
			}
			case 10046:
			{
				var r = (CSBuyItemInShop)req;
				var item = Shop(r.shopId).FirstOrDefault(x => x.instShopItem.SIId == r.SIId);
				if (item == null) throw new Refused("no item " + r.SIId + " in shop " + r.shopId);
				if (item.instShopItem.BuyState == 1) throw new Refused("item " + r.SIId + " already sold");
				Pay(item.CostType, item.price);
				AddGoods(item.instShopItem.GoodsId, item.instShopItem.Num);
				item.instShopItem.BuyState = 1;
				return new SCBuyItemInShop();
			}
			case 10048: return FinishTask(((CSFinishTask)req).taskId);
			case 10050: return new SCAskTaskList { playerTask = s.tasks };
			case 10062: return SignIn(((CSSignIn)req).curNum);
			case 10064: return new SCAskSignInInfo();
			case 10066: return new SCAskSignInPlayerInfo { info = s.signIn };
			case 10070: return new SCGetMail { playerMailboxs = s.mails, playerMailAccessorys = s.mailAccessories };
			case 10072: Mail(((CSMailReadState)req).PMId).ReadState = 1; return new SCMailReadState();
			case 10074: return MailAccessory(((CSGetMailAccessory)req).PMId);
			// A box's cooldown runs from the server's start.
			case 10076: return new SCAskBoxList { boxList = s.boxes.Select(b => new PlayerBox { BTId = b.BTId, FreeCD = Math.Max(0, b.FreeCD - (Now - started)), FreeCount = b.FreeCount, WeekHotHero = b.WeekHotHero, DayHotHeros = b.DayHotHeros }).ToList() };
			case 10080: return BuySkillPoint();
			case 10086:
			{
				// Each reset of a copy costs the table's price for its reset count, as the client quotes it.
				var c = Copy(((CSResetCopyTimes)req).CId);
				int n; s.copyResets.TryGetValue(c.CId, out n);
				Pay("Ruby", rules.ResetCost(n + 1));
				s.copyResets[c.CId] = n + 1;
				c.Times = 0;
				return new SCResetCopyTimes();
			}
			case 10088: return Enchant((CSEquipEnchanting)req);
			case 10090: return RubyEnchant(((CSAutoEquipEnchanting)req).equipId);
			case 10100: return ArenaReports();
			case 10102:
			{
				long id = ((CSLookArenaAttackReport)req).pARId;
				var report = s.reports.FirstOrDefault(x => x.playerArenReports.PARId == id);
				if (report == null) throw new Refused("no report " + id);
				return new SCLookArenaAttackReport { playerArenReports = report };
			}
			case 10104: { var r = Rival(((CSGetPlayerInfo)req).PId); return new SCGetPlayerInfo { playerInfo = r.info, instPlayerHeros = r.heroes.Select(h => h.instPlayerHeros).ToList() }; }
			case 10110:
				if (s.arenaCoolDownEnd <= Now) throw new Refused("no arena cool down");
				Pay("Ruby", s.Cost("arenaCoolDown"));
				s.arenaCoolDownEnd = 0;
				return new SCKillCoolingTime();
			case 10112: return ArenaAttack((CSArenaAttack)req);
			case 10114: return ArenaResult((CSArenaResult)req);
			case 10116:
				return new SCAskExpeditionInfo { prop = Prop(ExpeditionTimes), playerInfo = s.expedition, myHero = s.expeditionHeroes, copyInfo = s.expeditionCopies.Where(c => c.copyInfo.CopyNum <= NextStage()).Select(Marked).ToList() };
			case 10118: s.expedition.CopyNum = 0; s.expedition.ResetTimes++; Prop(ExpeditionTimes).Times++; s.expeditionBoxes.Clear(); s.expeditionHeroes.ForEach(h => { h.SpareHP = 100; h.SparePower = 0; }); return new SCResetExpedition();
			case 10120: return SettleExpedition((CSSettleExpedition)req);
			case 10122: return ExpeditionBox(((CSExpeditionBox)req).copyNum);
			case 10126: { int n = ((CSInitExpeditionCopy)req).copyNum; if (n > NextStage()) throw new Refused("stage " + n + " is not open"); return new SCInitExpeditionCopy { info = Marked(ExpeditionCopy(n)) }; }
			case 10128: { var r = (CSStartExpedition)req; ExpeditionCopy(r.copyNum); if (r.copyNum <= s.expedition.CopyNum || r.copyNum != NextStage()) throw new Refused("stage " + r.copyNum + " is not open"); return new SCStartExpedition { randomSeed = Seed(), seed = Seed() }; }
			case 10130: return new SCAskPlayerMineralList { hasDefendPower = s.history.Any(h => h.rewardState == 0) ? 1 : 0, mineralList = s.mines };
			case 10132: return SearchMineral();
			case 10134: { Pay("Power", s.Cost("minePower")); return new SCBeginAttackMineral { randomSeed = Seed(), seed = Seed() }; }
			case 10136: return EndAttackMineral((CSEndAttackMineral)req);
			case 10138: { var r = (CSChangeDefendHero)req; var m = Mine(r.PMId); m.heroInfos = r.heroIds.Select(id => new HeroInfo { instPlayerHeros = Hero(id), spareHP = 100 }).ToList(); return new SCChangeDefendHero(); }
			case 10140: return LeaveMineral(((CSLeaveMineral)req).PMId);
			case 10144: return new SCViewDefendHistory { historyList = s.history };
			case 10146: { long id = ((CSViewDefendHistoryDetail)req).DHId; History(id); List<MineralHistoryDetail> d; return new SCViewDefendHistoryDetail { detailList = s.historyDetails.TryGetValue(id, out d) ? d : new List<MineralHistoryDetail>() }; }
			case 10148: return DefendPower(((CSGetDefendPower)req).DHId);
			case 10150: throw new Refused("test recharge is not paid");
			case 10152: return ReCharge((CSReCharge)req);
			case 10154: return new SCAskReChargeList { chargeList = s.recharge };
			case 10160: return ChangeGuide((CSChangeUserGuide)req);
			case 10162: return GameVersion(((CSGameVersion)req).version);
			case 10164: return new SCAskUnionInfo();
			case 10168: return new SCSearchUnion { unionList = s.unions };
			case 10172: return ApplyUnion(((CSApplyUnion)req).unionId);
			case 10186:
			{
				var r = (CSWorshipGive)req;
				if (s.union == null) throw new Refused("not in a union");
				if (r.PId == s.player.PId) throw new Refused("cannot worship oneself");
				if (r.worshipType == 1) Pay("Gold", s.Cost("worshipGold"));
				else if (r.worshipType == 2) Pay("Ruby", s.Cost("worshipRuby"));
				else if (r.worshipType != 0) throw new Refused("no worship type " + r.worshipType);
				return new SCWorshipGive();
			}
			case 10188:
			{
				if (s.worshipCount == 0) throw new Refused("nobody worshipped you");
				Reward(0, 1, s.worshipCount * s.Cost("worshipReward"));
				s.worshipCount = 0;
				return new SCWorshipGet();
			}
			case 10190: return new SCGetWorshipInfo { count = s.worshipCount };
			case 10196: return new SCRefreshData { playerBaseInfo = s.player, playerEconomy = s.economy, serverTime = Now };
			case 10220: return EnterWorldBoss();
			case 10222: { var e = EnterWorldBoss(); return new SCRefreshWorldBossData { activeState = e.activeState, boss = e.boss, timeUtil = e.timeUtil, myRankInfo = e.myRankInfo, top_10 = e.top_10, playerStateInfo = e.playerStateInfo }; }
			case 10224: return new SCWorldBossDamageRank { myRankInfo = MyBossRank(), top_100 = Ranked().Take(100).ToList(), rankRewards = s.bossRankRewards };
			case 10226: return AttackWorldBoss((CSBeginBattleWorldBoss)req);
			case 10228:
				if (bossNextAttack <= Now) throw new Refused("no attack cool down");
				Pay("Ruby", KillCDPrice());
				s.bossState.killCDTimes++;
				bossNextAttack = 0;
				return new SCClearWorldBossBattleCD { killCDTimes = s.bossState.killCDTimes };
			case 10230:
			{
				var r = (CSBuyBattleBuff)req;
				// The client's prices, which the page shows and takes off the player's rubies.
				int price = r.buffId == 1 ? UI.WorldBossData.m_NormalBuffDiamondPrice : r.buffId == 2 ? UI.WorldBossData.m_SuperBuffDiamondPrice : 0;
				if (price <= 0) throw new Refused("no buff " + r.buffId);
				if (r.buffId <= s.bossState.playerBuff) throw new Refused("buff " + r.buffId + " already bought");
				Pay("Ruby", price);
				s.bossState.playerBuff = r.buffId;
				return new SCBuyBattleBuff { playerBuff = r.buffId };
			}
			case 10232: return TakeRankReward();
			case 10234: return ChatSend((CSChatSend)req);
			case 10235: { int type = ((CSChatGet)req).chatType; return new SCChatGet { chatList = s.chat.Where(c => c.baseInfo.chatType == type).ToList() }; }
			case 10241:
			{
				s.wulin.serverTime = Now;
				var g = Group(WuLinRival());
				s.wulin.forbidHeros = g == null ? new List<ChatArenaHeroInfo>() : g.attackHeros;
				return s.wulin;
			}
			case 10251:
			{
				var r = (CSAskWuLinBattleInfo)req;
				long report;
				if (!s.wulinReports.TryGetValue(r.battleId, out report)) throw new Refused("battle " + r.battleId + " has no report");
				return new SCAskWuLinBattleInfo { pARId = report };
			}
			case 10259:
			{
				var r = (CSConfirmForbidWuLinHero)req;
				long me = s.player.PId;
				if (!s.wulin.battleInfos.Any(b => b.BattleId == r.battleId && b.round == r.round && (b.attPId == me && b.defPId == r.forbidPId || b.defPId == me && b.attPId == r.forbidPId)))
					throw new Refused("no battle " + r.battleId + " in round " + r.round + " against " + r.forbidPId);
				var ids = (r.heriList == null ? "" : r.heriList.HeroStr).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
				if (ids.Count > 5) throw new Refused("at most 5 heroes can be banned");
				var g = Group(r.forbidPId);
				foreach (int id in ids)
					if (g == null || !g.attackHeros.Any(h => h.heroId == id)) throw new Refused("hero " + id + " is not in the rival's team");
				s.wulinBans[r.battleId] = ids;
				// The ban is made: the round moves on from its ban stage to the next one.
				if (((Arena.ArenaState)s.wulin.arenaState).ToString() == "Arena_State_" + r.round + "_Forbid") s.wulin.arenaState++;
				return new SCConfirmForbidWuLinHero();
			}
			case 10269: return new SCGetDiscountState { discount = Discount(((CSGetDiscountState)req).mid) };
			case 10271: { var reply = new SCRefreshRollNotice { notice = s.notices.Skip(s.noticesSent).ToList() }; s.noticesSent = s.notices.Count; return reply; }
			case 10273: return new SCGetActivityPanel { activityInfos = s.activities };
		}
		throw new Refused("opcode " + code + " is not served");
	}

	/// <summary>The notice board in the shape ActDataKit reads: &lt;notice title&gt;&lt;item title category date&gt;content&lt;/item&gt;...</summary>
	public string NoticeXml()
	{
		return new XElement("notice", new XAttribute("title", s.board.title),
			s.board.items.Select(i => new XElement("item", new XAttribute("title", i.title), new XAttribute("category", i.category), new XAttribute("date", i.date), i.content))).ToString();
	}

	/// <summary>Flags: 3 the client's major version is old (must update), 4 its minor one (may update), 1 its data version is old.</summary>
	private object GameVersion(string version)
	{
		int[] client = Parts(version.Split('|')[0]), server = Parts(s.version);
		var flags = new List<string>();
		if (client.Length < 5) flags.Add("1");
		else
		{
			if (client[0] < server[0]) flags.Add("3");
			else if (client[1] < server[1]) flags.Add("4");
			if (client[2] < server[2] || client[2] == server[2] && client[3] < server[3]) flags.Add("1");
		}
		return new SCGameVersion { currentVer = s.version, downloadData = string.Join("|", flags), sqliteUrl = dbUrl, appUrl = appUrl };
	}

	private static int[] Parts(string version)
	{
		int n;
		return version.Split('.').Select(p => int.TryParse(p, out n) ? n : 0).ToArray();
	}

	private float Discount(int mid)
	{
		float d;
		return s.discounts.TryGetValue(mid, out d) ? d : 1f;
	}

	/// <summary>The other player of the player's match in the latest round (rounds count down to the final).</summary>
	private long WuLinRival()
	{
		long me = s.player.PId;
		var b = s.wulin.battleInfos.Where(x => x.attPId == me || x.defPId == me).OrderBy(x => x.round).FirstOrDefault();
		return b == null ? 0 : b.attPId == me ? b.defPId : b.attPId;
	}

	private WuLinGroupInfo Group(long pid) { return s.wulin.groupInfos.FirstOrDefault(x => x.PId == pid); }

	private long NewId() { return ++nextId; }
	private int Seed() { return random.Next(1, int.MaxValue); }

	private void Pay(string what, int amount)
	{
		var e = s.economy;
		int have = what == "Gold" ? e.Gold : what == "Ruby" ? e.Ruby : e.Power;
		if (have < amount) throw new Refused("not enough " + what);
		if (what == "Gold") e.Gold -= amount; else if (what == "Ruby") e.Ruby -= amount; else e.Power -= amount;
	}

	/// <summary>A price in a player prop, as the client's rewards count them: 1 gold, 2 ruby, 24 power.</summary>
	private void Pay(int propId, int amount)
	{
		Pay(propId == 1 ? "Gold" : propId == 2 ? "Ruby" : propId == 24 ? "Power" : throw new Refused("no currency " + propId), amount);
	}

	private void AddGoods(int goodsId, int num)
	{
		var g = s.goods.FirstOrDefault(x => x.GoodsId == goodsId);
		if (g == null) s.goods.Add(g = new InstPlayerGoods { Id = NewId(), GoodsId = goodsId });
		if (g.Num + num < 0) throw new Refused("not enough goods " + goodsId);
		g.Num += num;
	}

	/// <summary>Class 0 is a player prop (id 1 gold, 2 ruby, 3 power); any other class is goods of that id.</summary>
	private void Reward(int classId, int id, int valNum)
	{
		if (classId == 0 && id == 1) s.economy.Gold += valNum;
		else if (classId == 0 && id == 2) s.economy.Ruby += valNum;
		else if (classId == 0 && id == 24) s.economy.Power += valNum;
		else AddGoods(id, valNum);
	}

	private List<ShopItem> Shop(int shopId)
	{
		List<ShopItem> items;
		return s.shops.TryGetValue(shopId, out items) ? items : DrawShop(shopId);
	}

	/// <summary>A shop's goods: as many of its rows as it holds items, drawn by weight, each with a count drawn by weight and its row's price.</summary>
	private List<ShopItem> DrawShop(int shopId)
	{
		if (!rules.shops.ContainsKey(shopId)) throw new Refused("no shop " + shopId);
		var pool = new List<int[]>(rules.ShopItems(shopId));
		var items = new List<ShopItem>();
		for (int grid = 1; grid <= rules.shops[shopId][1] && pool.Count > 0; grid++)
		{
			int[] row = Weighted(pool, 3);
			pool.Remove(row);
			int[] num = Weighted(rules.ShopItemNums(row[1]), 2);
			var inst = new InstShopItem { SIId = (int)NewId(), ShopId = shopId, GoodsId = row[2], Num = num == null ? 1 : num[1], SIGrid = grid };
			items.Add(new ShopItem { instShopItem = inst, price = row[4], CostType = row[5] });
		}
		s.shops[shopId] = items;
		return items;
	}

	private int[] Weighted(List<int[]> rows, int weight)
	{
		int n = random.Next(Math.Max(1, rows.Sum(r => r[weight])));
		foreach (int[] r in rows)
			if ((n -= r[weight]) < 0) return r;
		return rows.LastOrDefault();
	}

	private InstPlayerHero Hero(int heroId)
	{
		var h = s.heroes.FirstOrDefault(x => x.HeroId == heroId);
		if (h == null) throw new Refused("no hero " + heroId);
		return h;
	}

	private InstPlayerExtendsProp Prop(int propId)
	{
		var p = s.props.FirstOrDefault(x => x.PropId == propId);
		if (p == null) s.props.Add(p = new InstPlayerExtendsProp { Id = NewId(), PropId = propId });
		return p;
	}

	private InstPlayerCopy Copy(int cid)
	{
		var c = s.copys.FirstOrDefault(x => x.CId == cid);
		if (c == null) throw new Refused("copy " + cid + " not played");
		return c;
	}

	private object QuickLogin(CSQuickLogin r)
	{
		var a = s.accounts.FirstOrDefault(x => x.account == r.account && r.account != "");
		if (a == null) s.accounts.Add(a = new Account { id = NewId(), account = "guest" + nextId, password = Seed().ToString() });
		return new SCQuickLogin { accountId = a.id, account = a.account, password = a.password };
	}

	private object Register(CSRegister r)
	{
		if (r.account == "" || s.accounts.Any(x => x.account == r.account)) throw new Refused("account taken");
		var a = new Account { id = NewId(), account = r.account, password = r.password };
		s.accounts.Add(a);
		return new SCRegister { accountId = a.id };
	}

	private object Login(CSLogin r)
	{
		var a = s.accounts.FirstOrDefault(x => x.account == r.account);
		if (a == null || a.password != r.password) throw new Refused("wrong account or password");
		return new SCLogin { accountId = a.id };
	}

	private object BeginGame(CSBeginGame r)
	{
		var a = s.accounts.FirstOrDefault(x => x.id == r.accountId);
		if (a == null) throw new Refused("not logged in");
		if (!s.zones.Any(z => z.zoneId == r.zoneId && z.status > 0)) throw new Refused("zone " + r.zoneId + " closed");
		begun = a;
		return new SCBeginGame
		{
			serverTime = Now, playerBaseInfo = s.player, playerEconomy = s.economy, playerCopys = s.copys, playerGoods = s.goods,
			playerHeros = s.heroes, heroEquip = s.equips, heroSkills = s.skills, playerMailboxs = s.mails, playerMailAccessorys = s.mailAccessories,
			specialShopStr = s.specialShopStr, rewardItem = s.signRewards, playerTask = s.tasks, instGameConfigs = s.configs, chargeList = s.recharge,
			playerExtendsProps = s.props, guide = a.guide, union = s.union ?? new UnionShow(), autoFightLimit = s.Cost("autoFightLimit"),
		};
	}

	private object Summon(int heroId)
	{
		if (s.heroes.Any(x => x.HeroId == heroId)) throw new Refused("hero " + heroId + " already owned");
		int[] hero;
		if (!rules.heroes.TryGetValue(heroId, out hero)) throw new Refused("no hero " + heroId);
		// The client's summon price: the chips of every star up to the hero's first one, and its recruit gold.
		int chips = 0;
		for (int star = 1; star <= hero[1]; star++) chips += rules.StarChips(star);
		AddGoods(hero[0], -chips);
		Pay("Gold", hero[2]);
		var h = new InstPlayerHero { Id = NewId(), PId = s.player.PId, HeroId = heroId, HQId = 1, LevelId = 1, StartId = 1 };
		s.heroes.Add(h);
		return new SCSummonHero { hero = h, heroSkills = FirstSkills(heroId) };
	}

	// The exp pills' exp (their goods' exp) levels the hero as the client's UIHero.AddHeroExp does: each level takes its
	// Dict_Level exp, and at the player's level the exp stops at that level's.
	private object AddExpToHero(CSAddExpToHero r)
	{
		var h = Hero(r.heroId);
		int[] goods;
		if (r.goodsNum <= 0 || !rules.goods.TryGetValue(r.goodsId, out goods) || goods[2] != 5) throw new Refused("goods " + r.goodsId + " is no exp pill");
		AddGoods(r.goodsId, -r.goodsNum);
		h.Exp += goods[1] * r.goodsNum;
		int need;
		while (rules.heroLevelExp.TryGetValue(h.LevelId, out need) && h.Exp >= need)
		{
			if (h.LevelId >= s.player.PLId) { h.Exp = need; break; }
			h.Exp -= need;
			h.LevelId++;
		}
		return new SCAddExpToHero { hero = h };
	}

	// A new hero's skills: those of its first level, added to the player's.
	private List<InstHeroSkill> FirstSkills(int heroId)
	{
		List<int> first;
		var skills = rules.heroFirstSkills.TryGetValue(heroId, out first) ? first.Select(hsId => new InstHeroSkill { IHSId = NewId(), PId = s.player.PId, HeroId = heroId, HSId = hsId, HSLevel = 1 }).ToList() : new List<InstHeroSkill>();
		s.skills.AddRange(skills);
		return skills;
	}

	// A star more for the price the client quotes and deducts: the next star's chips and its own star's gold (Dict_Star).
	private object Evolve(int heroId)
	{
		var h = Hero(heroId);
		if (h.StartId < 1 || h.StartId > rules.stars.Count) throw new Refused("no star " + h.StartId);
		AddGoods(rules.heroes[heroId][0], -rules.StarChips(h.StartId + 1));
		Pay("Gold", rules.stars[h.StartId - 1][1]);
		h.StartId++;
		return new SCEvolvementHero();
	}

	private object Compound(int goodsId)
	{
		List<int[]> needs;
		if (!rules.compound.TryGetValue(goodsId, out needs)) throw new Refused("goods " + goodsId + " cannot be compounded");
		Pay("Gold", rules.compoundPrices[goodsId]);
		foreach (int[] n in needs) AddGoods(n[0], -n[1]);
		AddGoods(goodsId, 1);
		return new SCGoodsCompound();
	}

	private int battleCopy;
	private object BeginBattle(int copyId)
	{
		int[] copy;
		if (!rules.copies.TryGetValue(copyId, out copy)) throw new Refused("no copy " + copyId);
		Pay("Power", copy[0]);
		battleCopy = copyId;
		var reply = new SCBeginBattle { battleRandomSeed = Seed(), displayRandomSeed = Seed(), seed = Seed(), drops = Drops(copyId) };
		battleDrops = reply.drops;
		return reply;
	}

	private List<CopyDropItem> Drops(int copyId)
	{
		var list = new List<CopyDropItem>();
		List<int[]> drops;
		if (rules.copyDrops.TryGetValue(copyId, out drops))
			foreach (int[] d in drops)
				if (random.Next(10000) < d[1]) list.Add(new CopyDropItem { goodsId = d[0], goodsNum = 1 });
		return list;
	}

	// Each sweep is a won fight without the fight: the copy's power, an attempt of the day's (none where the copy has no
	// limit), its exp, gold and drops; it uses a sweep ticket, or a ruby where the player holds too few tickets.
	private object Sweep(CSJumpBattle r)
	{
		int[] copy;
		if (!rules.copies.TryGetValue(r.copyId, out copy) || r.times <= 0) throw new Refused("no copy " + r.copyId);
		var c = s.copys.FirstOrDefault(x => x.CId == r.copyId);
		if (copy[3] > 0 && (c == null ? 0 : c.Times) + r.times > copy[3]) throw new Refused("copy " + r.copyId + " has too few attempts left");
		var ticket = s.goods.FirstOrDefault(g => rules.sweepTickets.Contains(g.GoodsId) && g.Num >= r.times);
		if (ticket == null && s.economy.Ruby < r.times) throw new Refused("not enough Ruby");
		Pay("Power", copy[0] * r.times);
		if (ticket != null) ticket.Num -= r.times; else Pay("Ruby", r.times);
		if (c == null) s.copys.Add(c = new InstPlayerCopy { Id = NewId(), CId = r.copyId });
		var reply = new SCJumpBattle { player = s.player, economy = s.economy };
		for (int i = 0; i < r.times; i++)
		{
			var battle = new SCEndBattle { drops = Drops(r.copyId), playerExpStr = (s.player.Exp + copy[1]) + "|" + s.player.Exp };
			c.Times++;
			GainExp(copy[1]);
			s.economy.Gold += copy[2];
			foreach (var d in battle.drops) AddGoods(d.goodsId, d.goodsNum);
			reply.battles.Add(battle);
		}
		return reply;
	}

	private List<CopyDropItem> battleDrops = new List<CopyDropItem>();
	private object EndBattle(CSEndBattle r)
	{
		if (r.copyId != battleCopy) throw new Refused("copy " + r.copyId + " was not begun");
		battleCopy = 0;
		bool win = r.battleHeros.Any(h => h.isDead == 0);
		int oldExp = s.player.Exp;
		var c = s.copys.FirstOrDefault(x => x.CId == r.copyId);
		if (c == null) s.copys.Add(c = new InstPlayerCopy { Id = NewId(), CId = r.copyId });
		c.Times++;
		var reply = new SCEndBattle { specialShopStr = s.specialShopStr };
		if (win)
		{
			int[] copy = rules.copies[r.copyId];
			c.BestStar = Math.Max(c.BestStar, Math.Max(1, 3 - r.battleHeros.Count(h => h.isDead == 1)));
			GainExp(copy[1]);
			s.economy.Gold += copy[2];
			foreach (var d in battleDrops) { AddGoods(d.goodsId, d.goodsNum); reply.drops.Add(d); }
		}
		reply.playerExpStr = s.player.Exp + "|" + oldExp;
		return reply;
	}

	// The player's exp is the total gained: each level of Dict_Player_Level takes its LevUpExp to the next, where the table has it.
	private void GainExp(int exp)
	{
		s.player.Exp += exp;
		int total = 0;
		int row;
		for (int level = 1; level < s.player.PLId; level++)
		{
			if (!rules.playerLevels.TryGetValue(level, out row)) return;
			total += row;
		}
		while (rules.playerLevels.TryGetValue(s.player.PLId, out row) && rules.playerLevels.ContainsKey(s.player.PLId + 1) && s.player.Exp >= total + row)
		{
			total += row;
			s.player.PLId++;
		}
	}

	private object UpgradeSkill(long ihsId)
	{
		var k = s.skills.FirstOrDefault(x => x.IHSId == ihsId);
		if (k == null) throw new Refused("no skill " + ihsId);
		if (s.economy.SkillPoint <= 0) throw new Refused("no skill point");
		Pay("Gold", rules.SkillGold(k.HSId, k.HSLevel));
		s.economy.SkillPoint--;
		k.HSLevel++;
		return new SCUpgradeHeroSkill();
	}

	/// <summary>Puts on the hero the equipment its quality asks for at that slot, taken from the bag.</summary>
	private InstHeroEquip Equip(int heroId, int location)
	{
		var h = Hero(heroId);
		if (s.equips.Any(x => x.HeroId == heroId && x.EquipLocation == location)) throw new Refused("slot " + location + " already holds an equipment");
		int goodsId;
		if (!rules.equipGoods.TryGetValue(Rules.EquipKey(heroId, h.HQId, location), out goodsId)) throw new Refused("no equipment for slot " + location);
		AddGoods(goodsId, -1);
		var e = new InstHeroEquip { Id = NewId(), HeroId = heroId, GoodsId = goodsId, EquipLocation = location, Level = 0 };
		s.equips.Add(e);
		return e;
	}

	private InstHeroEquip EquipRow(long id)
	{
		var e = s.equips.FirstOrDefault(x => x.Id == id);
		if (e == null) throw new Refused("no equipment " + id);
		return e;
	}

	// The client's enchant gold per point of exp, by goods quality (EnchantPage.RefreshMoney): green, blue, purple, orange.
	private static readonly int[] enchantGold = { 0, 0, 120, 150, 180, 200 };

	/// <summary>The exp the equipment still takes to its top level, as the client counts it.</summary>
	private int EnchantLeft(InstHeroEquip e)
	{
		List<int> steps = rules.EnchantSteps(rules.goods[e.GoodsId][0]);
		int left = -e.EnchantExp;
		for (int i = e.Level; i < steps.Count - 1; i++) left += steps[i];
		return Math.Max(left, 0);
	}

	private void AddEnchantExp(InstHeroEquip e, int exp)
	{
		List<int> steps = rules.EnchantSteps(rules.goods[e.GoodsId][0]);
		e.EnchantExp += exp;
		while (e.Level < steps.Count - 1 && e.EnchantExp >= steps[e.Level]) { e.EnchantExp -= steps[e.Level]; e.Level++; }
	}

	// The materials' exp, the gold of the exp the equipment can still take at its quality's price, as the client quotes it.
	private object Enchant(CSEquipEnchanting r)
	{
		var e = EquipRow(r.equipId);
		int exp = r.item.Sum(i => rules.goods[i.goodsId][1] * i.goodsNum);
		if (exp == 0) throw new Refused("nothing to enchant with");
		if (r.item.Any(i => s.goods.Where(x => x.GoodsId == i.goodsId).Sum(x => x.Num) < i.goodsNum)) throw new Refused("not enough goods");
		int quality = rules.goods[e.GoodsId][0];
		Pay("Gold", Math.Min(exp, EnchantLeft(e)) * (quality < enchantGold.Length ? enchantGold[quality] : 0));
		foreach (var i in r.item) AddGoods(i.goodsId, -i.goodsNum);
		AddEnchantExp(e, exp);
		return new SCEquipEnchanting();
	}

	// The rest of the exp to the top level, for three rubies a point, discounted, as the client quotes it.
	private object RubyEnchant(long equipId)
	{
		var e = EquipRow(equipId);
		int left = EnchantLeft(e);
		if (left == 0) throw new Refused("equipment " + equipId + " is at its top level");
		Pay("Ruby", (int)(left * 3 * Discount(18)));
		AddEnchantExp(e, left);
		return new SCAutoEquipEnchanting();
	}

	// Priced and counted by the begin-game configs as the client is: this purchase's price (the last one's past the list),
	// discounted, for the points of one purchase; the count is the extends prop the client reads it from.
	private object BuySkillPoint()
	{
		var count = Prop((int)Com.Cyvenex.H1.DictEnum.DictPropEnum.BuySkillPointNum);
		int[] prices = Config("BuySkillPointCost").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
		if (prices.Length > 0) Pay("Ruby", (int)(prices[Math.Min(count.Times, prices.Length - 1)] * Discount(21)));
		int num;
		int.TryParse(Config("BuySkillPointNum"), out num);
		s.economy.SkillPoint += num;
		count.Times++;
		return new SCBuySkillPoint();
	}

	private string Config(string key)
	{
		var c = s.configs.FirstOrDefault(x => x.Key == key);
		return c == null ? "" : c.Value;
	}

	private object SignIn(int curNum)
	{
		if (s.signIn.State != "0") throw new Refused("already signed in today");
		if (curNum != s.signIn.Times + 1) throw new Refused("sign-in " + curNum + " is not next");
		var reward = s.signRewards.FirstOrDefault(x => x.DayNum == curNum);
		if (reward != null) Reward(reward.ClassId, reward.ClassId == 0 ? reward.PropId : reward.ObjId, reward.ValNum);
		s.signIn.Times = curNum;
		// The client's states: 1 signed with the day's VIP extra still to come, 2 done for today.
		s.signIn.State = reward != null && reward.VLId > 0 ? "1" : "2";
		s.signIn.Time = Now;
		return new SCSignIn();
	}

	// A finished task's rewards (Dict_Task_Reward: StagingNum the class, ParameterType the prop, GoodsID the goods), then it is awarded.
	private object FinishTask(int taskId)
	{
		var t = s.tasks.FirstOrDefault(x => x.TaskId == taskId);
		if (t == null || t.State != 1) throw new Refused("task " + taskId + " is not finished");
		List<int[]> rewards;
		if (rules.taskRewards.TryGetValue(taskId, out rewards))
			foreach (int[] r in rewards) Reward(r[0], r[0] == 0 ? r[1] : r[2], r[3]);
		t.State = 2;
		return new SCFinishTask();
	}

	private InstPlayerMailbox Mail(long pmId)
	{
		var m = s.mails.FirstOrDefault(x => x.PMId == pmId);
		if (m == null) throw new Refused("no mail " + pmId);
		return m;
	}

	private object MailAccessory(long pmId)
	{
		var m = Mail(pmId);
		var annex = s.mailAccessories.Where(a => a.PMId == pmId).ToList();
		if (annex.Count == 0) throw new Refused("mail " + pmId + " holds nothing");
		var reply = new SCGetMailAccessory();
		foreach (var a in annex)
		{
			if (a.ClassId == 1)
			{
				var h = new InstPlayerHero { Id = NewId(), PId = s.player.PId, HeroId = a.ObjId, HQId = 1, LevelId = 1, StartId = 1 };
				s.heroes.Add(h);
				reply.hero.Add(h);
				reply.heroSkills.AddRange(FirstSkills(a.ObjId));
			}
			else Reward(a.ClassId, a.ClassId == 0 ? a.PropId : a.ObjId, a.ValNum);
			s.mailAccessories.Remove(a);
		}
		m.ReadState = 1;
		m.AccessoryState = 1;
		return reply;
	}

	private Rival Rival(long pid)
	{
		var r = s.rivals.FirstOrDefault(x => x.info.PId == pid);
		if (r == null) throw new Refused("no player " + pid);
		return r;
	}

	private long arenaRival;
	private string arenaVersion = "";
	private PlayerFightingObj arenaAttacker, arenaDefender;
	private object ArenaAttack(CSArenaAttack r)
	{
		if (s.arenaCoolDownEnd > Now) throw new Refused("arena cooling down");
		var rival = Rival(r.PId);
		if (rival.info.rank != r.rankNum) throw new Refused("rival's rank changed");
		foreach (int id in r.heroIds) Hero(id);
		arenaRival = r.PId;
		arenaVersion = r.version;
		arenaDefender = new PlayerFightingObj { instPlayers = new InstPlayer { PId = rival.info.PId, NickName = rival.info.playerName, HPId = rival.info.HPId, PLId = rival.info.PLId }, heroInfos = rival.heroes };
		// The report's replay rebuilds the player's team as it fought: each hero with its equipment and skills.
		arenaAttacker = new PlayerFightingObj { instPlayers = s.player, heroInfos = r.heroIds.Select(id => new HeroInfo { instPlayerHeros = Hero(id), instHeroEquips = s.equips.Where(e => e.HeroId == id).ToList(), instHeroSkills = s.skills.Where(k => k.HeroId == id).ToList() }).ToList() };
		return new SCArenaAttack { seed = Seed(), randomSeed = Seed(), playerArenReport = arenaDefender };
	}

	private object ArenaResult(CSArenaResult r)
	{
		var rival = Rival(arenaRival);
		int before = s.arenaRank;
		var reply = new SCArenaResult { beforeRank = before, afterRank = before };
		if (r.result == 1)
		{
			reply.addRuby = s.Cost("arenaWinRuby");
			s.economy.Ruby += reply.addRuby;
			if (rival.info.rank < before) { s.arenaRank = rival.info.rank; rival.info.rank = before; reply.afterRank = s.arenaRank; }
		}
		// Each attack, won or lost, starts the cooldown.
		s.arenaCoolDownEnd = Now + 600000;
		s.reports.Add(new ArenaAttackReport
		{
			AttackObject = arenaAttacker, AttackedObject = arenaDefender,
			playerArenReports = new InstPlayerArenReport { PARId = NewId(), AttackPId = s.player.PId, AttackedPId = rival.info.PId, AttackState = r.result.ToString(), AttackTime = Now, AttackVersion = arenaVersion,
				AttackBeforeRank = before, AttackAfterRank = reply.afterRank, AttackedBeforeRank = reply.afterRank == before ? rival.info.rank : reply.afterRank, AttackedAfterRank = rival.info.rank, RandomSeed = r.seed },
		});
		arenaRival = 0;
		return reply;
	}

	// The player's battle log: each report with the other side as its opponent, the cooldown left and the price of its reset.
	private object ArenaReports()
	{
		var reply = new SCGetArenaReport { coolingTime = Math.Max(0, s.arenaCoolDownEnd - Now), killCoolingCost = s.Cost("arenaCoolDown") };
		foreach (var r in s.reports.Where(x => x.playerArenReports.AttackPId == s.player.PId || x.playerArenReports.AttackedPId == s.player.PId))
		{
			var other = (r.playerArenReports.AttackPId == s.player.PId ? r.AttackedObject : r.AttackObject).instPlayers;
			reply.playerInfos.Add(new PlayerInfoItem { PId = other.PId, HPId = other.HPId, PLId = other.PLId, playerName = other.NickName });
			reply.reports.Add(r.playerArenReports);
		}
		return reply;
	}

	// The expedition's extends prop, whose Times the client reads as the resets used: the VIP table's expedition prop (PropVIPEnum.YuanZheng).
	private const int ExpeditionTimes = 63;

	/// <summary>The stage after the last passed one opens once that stage's box is opened.</summary>
	private int NextStage()
	{
		int done = s.expedition.CopyNum;
		return done == 0 || s.expeditionBoxes.Contains(done) ? done + 1 : done;
	}

	private ExpeditionPlayerCopy ExpeditionCopy(int copyNum)
	{
		var c = s.expeditionCopies.FirstOrDefault(x => x.copyInfo.CopyNum == copyNum);
		if (c == null) throw new Refused("no expedition stage " + copyNum);
		return c;
	}

	/// <summary>A stage is passed once the player's progress reaches it; its box can be opened once after that.</summary>
	private ExpeditionPlayerCopy Marked(ExpeditionPlayerCopy c)
	{
		var i = c.copyInfo;
		i.IsPass = i.CopyNum <= s.expedition.CopyNum;
		i.IsOpenBox = s.expeditionBoxes.Contains(i.CopyNum);
		i.Result = i.IsPass ? 1 : 0;
		i.IsHasOpenBox = i.IsPass && !i.IsOpenBox ? 1 : 0;
		return c;
	}

	private object SettleExpedition(CSSettleExpedition r)
	{
		var copy = ExpeditionCopy(r.copyNum);
		foreach (var info in r.myHeroInfo)
		{
			var h = s.expeditionHeroes.FirstOrDefault(x => info.instPlayerHeros != null && x.HeroId == info.instPlayerHeros.HeroId && info.instPlayerHeros.PId == s.player.PId);
			if (h != null) { h.SpareHP = info.spareHP; h.SparePower = info.sparePower; }
		}
		foreach (var info in r.battleHeroInfo)
		{
			var h = copy.copy.heroInfos.FirstOrDefault(x => info.instPlayerHeros != null && x.instPlayerHeros.HeroId == info.instPlayerHeros.HeroId);
			if (h != null) { h.spareHP = info.spareHP; h.sparePower = info.sparePower; }
		}
		if (r.isWin == 1 && r.copyNum == s.expedition.CopyNum + 1) { s.expedition.CopyNum = r.copyNum; copy.copyInfo.State = 1; }
		return new SCSettleExpedition();
	}

	private object ExpeditionBox(int copyNum)
	{
		if (copyNum > s.expedition.CopyNum) throw new Refused("stage " + copyNum + " not passed");
		if (s.expeditionBoxes.Contains(copyNum)) throw new Refused("box " + copyNum + " already opened");
		s.expeditionBoxes.Add(copyNum);
		var reply = new SCExpeditionBox();
		int gold = s.Cost("expeditionBoxGold") * copyNum, exploit = s.Cost("expeditionBoxExploit") * copyNum;
		Reward(0, 1, gold);
		Prop(28).Times += exploit;
		reply.result.Add(new ExpeditionBoxResult { ClassId = 0, propId = 1, valNum = gold });
		reply.result.Add(new ExpeditionBoxResult { ClassId = 0, propId = 28, valNum = exploit });
		return reply;
	}

	private MineralSearchInfo Mine(long pmId)
	{
		var m = s.mines.FirstOrDefault(x => x.PMId == pmId);
		if (m == null) throw new Refused("no mine " + pmId);
		return m;
	}

	private MineralSearchInfo searched;
	private object SearchMineral()
	{
		if (s.minePool.Count == 0) throw new Refused("no mine found");
		var count = Prop((int)Com.Cyvenex.H1.DictEnum.DictPropEnum.SearchMineral);
		int? cost = rules.SearchCost(count.Times + 1);
		if (cost == null) throw new Refused("no search cost");
		Pay("Gold", (int)(cost.Value * Discount(13)));
		count.Times++;
		searched = s.minePool[random.Next(s.minePool.Count)];
		return new SCSearchMineral { searchInfo = searched };
	}

	private object EndAttackMineral(CSEndAttackMineral r)
	{
		var target = searched ?? s.minePool.FirstOrDefault();
		if (target == null) throw new Refused("no mine attacked");
		bool win = r.defender != null && r.defender.heroInfos.Count > 0 && r.defender.heroInfos.All(h => h.spareHP <= 0);
		if (!win) return new SCEndAttackMineral();
		s.minePool.Remove(target);
		target.PId = s.player.PId;
		target.playerName = s.player.NickName;
		target.PLId = s.player.PLId; target.HPId = s.player.HPId;
		s.mines.Add(target);
		target.heroInfos = new List<HeroInfo>();
		searched = null;
		return new SCEndAttackMineral { PMId = target.PMId };
	}

	private object LeaveMineral(long pmId)
	{
		var m = Mine(pmId);
		s.mines.Remove(m);
		int gold = s.Cost("mineGold");
		Reward(0, 1, gold);
		return new SCLeaveMineral { classId = 0, propId = 1, objId = 0, valNum = gold };
	}

	private MineralHistory History(long id)
	{
		var h = s.history.FirstOrDefault(x => x.DHId == id);
		if (h == null) throw new Refused("no history " + id);
		return h;
	}

	private object DefendPower(long id)
	{
		var h = History(id);
		if (h.rewardState != 0) throw new Refused("power of " + id + " already taken");
		h.rewardState = 1;
		int add = s.Cost("defendPower");
		s.economy.Power += add;
		return new SCGetDefendPower { addNum = add };
	}

	private object ReCharge(CSReCharge r)
	{
		var item = s.recharge.FirstOrDefault(x => x.rechargeItem.RTId == r.rechargeNum);
		if (item == null) throw new Refused("no recharge " + r.rechargeNum);
		var order = new PlatformRechargeLog { Id = NewId(), OrderId = "order" + nextId, RechargeNum = r.rechargeNum };
		s.orders.Add(order);
		return new SCReCharge { platformRechargeLog = order, rechargeJson = "{\"orderId\":\"" + order.OrderId + "\",\"money\":" + item.rechargeItem.CostMoney + ",\"platformId\":" + r.platformId + "}" };
	}

	private object ApplyUnion(int unionId)
	{
		var u = s.unions.FirstOrDefault(x => x.unionId == unionId);
		if (u == null) throw new Refused("no union " + unionId);
		if (s.union != null) return new SCApplyUnion { isHaveUion = 1, unionShow = s.union };
		// The application waits for the union's answer; the player stays in no union.
		if (s.unionApplies.Contains(unionId)) throw new Refused("already applied to union " + unionId);
		s.unionApplies.Add(unionId);
		return new SCApplyUnion { noUnionShow = new UnionShow() };
	}

	private Account begun;
	private object ChangeGuide(CSChangeUserGuide r)
	{
		if (begun == null) throw new Refused("no game begun");
		var guide = begun.guide;
		if (r.type == 1) { guide.ActionId = r.num; guide.ActionFlag = true; }
		else { guide.LevelId = r.num; guide.LevelFlag = true; }
		return new SCChangeUserGuide { guide = guide };
	}

	private IEnumerable<WorldBossRankInfo> Ranked()
	{
		int n = 0;
		foreach (var r in s.bossRanks.OrderByDescending(x => x.totalDamage)) { r.rankNum = ++n; yield return r; }
	}

	private WorldBossRankInfo MyBossRank()
	{
		Ranked().Count();
		var mine = s.bossRanks.FirstOrDefault(x => x.PId == s.player.PId);
		return mine ?? new WorldBossRankInfo { PId = s.player.PId, nickName = s.player.NickName };
	}

	/// <summary>The config WorldBossKillCD: '|'-separated tiers "min:max:cost" or "min:cost"; the first that holds the next clear wins.</summary>
	private int KillCDPrice()
	{
		int n = s.bossState.killCDTimes;
		foreach (string tier in Config("WorldBossKillCD").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
		{
			int[] t = tier.Split(':').Select(int.Parse).ToArray();
			if (t.Length == 3 && n + 1 >= t[0] && n <= t[1] || t.Length == 2 && n + 1 >= t[0]) return t[t.Length - 1];
		}
		return 0;
	}

	private long bossNextAttack;
	private SCEnterWorldBoss EnterWorldBoss()
	{
		long now = Now;
		// Reward state as the client reads it: 0 nothing to take, 1 the boss is dead and the player dealt damage, 2 taken.
		if (s.bossState.rewardState != 2) s.bossState.rewardState = s.boss.currentHp <= 0 && s.bossRanks.Any(x => x.PId == s.player.PId) ? 1 : 0;
		// A killed boss closes the event until its next begin, a day after this one's.
		var t = new WorldBossTimeUtil { serverCurrentTime = now, beginTime = now - 3600000 + (s.boss.currentHp > 0 ? 0 : 86400000L), endTime = now + 3600000, nextAttackCD = (int)Math.Max(0, (bossNextAttack - now) / 1000) };
		return new SCEnterWorldBoss
		{
			activeState = s.boss.currentHp > 0 ? 1 : 2, boss = s.boss, weakDrops = s.bossWeakDrops, timeUtil = t, myRankInfo = MyBossRank(),
			top_10 = Ranked().Take(10).ToList(), playerStateInfo = s.bossState,
		};
	}

	private object AttackWorldBoss(CSBeginBattleWorldBoss r)
	{
		if (s.boss.currentHp <= 0) throw new Refused("the boss is dead");
		if (bossNextAttack > Now) throw new Refused("attack cooling down");
		int damage = 0;
		foreach (int id in r.heroIds) { var h = Hero(id); damage += s.Cost("bossDamage") * h.LevelId * (1 + s.bossState.playerBuff); }
		damage = (int)Math.Min(damage, s.boss.currentHp);
		s.boss.currentHp -= damage;
		var mine = s.bossRanks.FirstOrDefault(x => x.PId == s.player.PId);
		if (mine == null) s.bossRanks.Add(mine = new WorldBossRankInfo { PId = s.player.PId, nickName = s.player.NickName });
		mine.totalDamage += damage;
		int money = damage / Math.Max(1, s.Cost("bossDamagePerMoney"));
		s.economy.Gold += money;
		s.bossState.playerBuff = 0;
		bossNextAttack = Now + s.Cost("bossAttackCD") * 1000L;
		var reply = new SCBeginBattleWorldBoss { battleRandomSeed = Seed(), bossTotalHp = s.boss.totalHp, bossCurrentHp = s.boss.currentHp + damage, damage = damage, dropMoney = money, influence = new WorldBossBattleInfluence() };
		reply.bossInfo.Add(new HeroInfo { instPlayerHeros = new InstPlayerHero { HeroId = s.boss.dictHero.HeroId, LevelId = s.boss.lev, HQId = 1, StartId = 1 }, spareHP = 100 });
		return reply;
	}

	private object TakeRankReward()
	{
		if (s.bossState.rewardState == 2) throw new Refused("reward already taken");
		if (s.boss.currentHp > 0) throw new Refused("the boss still lives");
		if (!s.bossRanks.Any(x => x.PId == s.player.PId)) throw new Refused("no damage dealt");
		foreach (var r in s.bossRankRewards) Reward(r.classId, r.classId == 0 ? r.propId : r.objId, r.valNum);
		s.bossState.rewardState = 2;
		return new SCTakeRankReward { rewardState = 2 };
	}

	private object ChatSend(CSChatSend r)
	{
		if (r.baseInfo == null) throw new Refused("empty chat message");
		if (r.baseInfo.chatType == 0 && ++s.worldChatSent > s.Cost("worldChatFree")) Pay("Ruby", s.Cost("worldChatRuby"));
		// A battle share carries both sides of the shared arena report.
		var report = r.baseInfo.contentType == 1 ? s.reports.FirstOrDefault(x => x.playerArenReports.PARId == r.baseInfo.parId) : null;
		Func<PlayerFightingObj, List<ChatArenaHeroInfo>> heroes = o => o.heroInfos.Select(h => new ChatArenaHeroInfo { heroId = h.instPlayerHeros.HeroId, level = h.instPlayerHeros.LevelId, starId = h.instPlayerHeros.StartId, hqId = h.instPlayerHeros.HQId }).ToList();
		var arena = report == null ? null : new ChatArenaInfo { attackHPId = report.AttackObject.instPlayers.HPId, attackPLId = report.AttackObject.instPlayers.PLId, attackNickName = report.AttackObject.instPlayers.NickName,
			attackHeros = heroes(report.AttackObject), defenceHPId = report.AttackedObject.instPlayers.HPId, defencePLId = report.AttackedObject.instPlayers.PLId,
			defenceNickName = report.AttackedObject.instPlayers.NickName, defenceHeros = heroes(report.AttackedObject), isAttackWin = report.playerArenReports.AttackState == "1" ? 1 : 0 };
		s.chat.Add(new ChatListItem { baseInfo = r.baseInfo, arenaInfo = arena, sendPid = s.player.PId, sendTime = Now });
		return new SCChatGet { chatList = s.chat.Where(c => c.baseInfo.chatType == r.baseInfo.chatType).ToList() };
	}
}
