// Stand-in for the game server's copy of the dictionary tables: the rows its answers rest on, read from the SQL the client's database is built from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

public class Rules
{
	public readonly Dictionary<string, int> equipGoods = new Dictionary<string, int>();
	public readonly Dictionary<int, List<int[]>> compound = new Dictionary<int, List<int[]>>();
	public readonly Dictionary<int, int[]> heroes = new Dictionary<int, int[]>();
	public readonly List<int[]> stars = new List<int[]>();
	public readonly Dictionary<int, int> compoundPrices = new Dictionary<int, int>();
	public readonly Dictionary<int, int> skillOpenLevels = new Dictionary<int, int>();
	public readonly Dictionary<int, int> levelGold = new Dictionary<int, int>();
	public readonly Dictionary<int, List<int>> heroFirstSkills = new Dictionary<int, List<int>>();
	public readonly Dictionary<int, int[]> copies = new Dictionary<int, int[]>();
	public readonly Dictionary<int, List<int[]>> copyDrops = new Dictionary<int, List<int[]>>();
	public readonly List<int[]> searchCosts = new List<int[]>();
	public readonly List<int> sweepTickets = new List<int>();
	public readonly List<int[]> resetCosts = new List<int[]>();
	public readonly Dictionary<int, int[]> goods = new Dictionary<int, int[]>();
	public readonly Dictionary<int, List<int>> enchantSteps = new Dictionary<int, List<int>>();
	public readonly Dictionary<int, int> heroLevelExp = new Dictionary<int, int>();
	public readonly Dictionary<int, int> playerLevels = new Dictionary<int, int>();
	public readonly Dictionary<int, int[]> shops = new Dictionary<int, int[]>();
	public readonly Dictionary<int, List<int[]>> shopItems = new Dictionary<int, List<int[]>>();
	public readonly Dictionary<int, List<int[]>> shopItemNums = new Dictionary<int, List<int[]>>();
	public readonly Dictionary<int, List<int[]>> shopRefreshCosts = new Dictionary<int, List<int[]>>();
	public readonly Dictionary<int, List<int[]>> taskRewards = new Dictionary<int, List<int[]>>();

	public static string EquipKey(int heroId, int hqId, int location) { return heroId + ":" + hqId + ":" + location; }

	/// <summary>Runs the *.sql files of the folder, in name order, into a database in memory and keeps the rows it needs.</summary>
	public Rules(string sqlDir)
	{
		if (!Directory.Exists(sqlDir)) return;
		using (var db = new SqliteConnection("Data Source=:memory:"))
		{
			db.Open();
			foreach (string file in Directory.GetFiles(sqlDir, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
				Run(db, File.ReadAllText(file), null);
			Run(db, "SELECT HeroId, HQId, EquipLocation, GoodsId FROM Dict_Hero_Quality_Equip", r => equipGoods[EquipKey(r[0], r[1], r[2])] = r[3]);
			Run(db, "SELECT GoodsId, NeedGoodsId, NeedNum FROM Dict_Goods_Compound_Rule", r => List(compound, r[0]).Add(new[] { r[1], r[2] }));
			Run(db, "SELECT HeroId, StarGoodsId, DefaultStarId, GoldNum FROM Dict_Hero", r => heroes[r[0]] = new[] { r[1], r[2], r[3] });
			Run(db, "SELECT StarExp, CostGold FROM Dict_Star ORDER BY StarId", r => stars.Add(r));
			Run(db, "SELECT GoodsId, CompoundPrice FROM Dict_Goods", r => compoundPrices[r[0]] = r[1]);
			Run(db, "SELECT HSId, LessThanHeroLevel FROM Dict_Hero_Skill", r => skillOpenLevels[r[0]] = r[1]);
			Run(db, "SELECT LevelId, MaxExp FROM Dict_Level", r => levelGold[r[0]] = r[1]);
			Run(db, "SELECT HeroId, HSId FROM Dict_Hero_Skill WHERE LessThanHeroLevel <= 1", r => List(heroFirstSkills, r[0]).Add(r[1]));
			Run(db, "SELECT CId, CostPower, AddPExp, DropMoney, BattleLimit FROM Dict_Copy", r => copies[r[0]] = new[] { r[1], r[2], r[3], r[4] });
			Run(db, "SELECT Cid, GoodsId, Rate FROM Dict_Copy_Drop", r => List(copyDrops, r[0]).Add(new[] { r[1], r[2] }));
			Run(db, "SELECT STimes, CostNum FROM Dict_Search_Cost ORDER BY STimes", r => searchCosts.Add(r));
			// Goods type 4 is the sweep ticket (the client's EquipmentType.SWEEP_ROULEAU).
			Run(db, "SELECT ReCount, ReCostNum FROM Dict_Copy_ReCost_Rule ORDER BY ReCount", r => resetCosts.Add(r));
			Run(db, "SELECT GoodsId, GTId FROM Dict_Goods", r => { if (r[1] == 4) sweepTickets.Add(r[0]); });
			Run(db, "SELECT GoodsId, GQId, EnchantingExp, GTId FROM Dict_Goods", r => goods[r[0]] = new[] { r[1], r[2], r[3] });
			Run(db, "SELECT LevelId, Exp FROM Dict_Level", r => heroLevelExp[r[0]] = r[1]);
			Run(db, "SELECT PLId, LevUpExp FROM Dict_Player_Level", r => playerLevels[r[0]] = r[1]);
			Run(db, "SELECT GQId, ExpNum FROM Dict_Equip_Quality_Level ORDER BY GQId, LevelNum", r => List(enchantSteps, r[0]).Add(r[1]));
			Run(db, "SELECT Sid, ReCostType, ItemNum FROM Dict_Shop", r => shops[r[0]] = new[] { r[1], r[2] });
			Run(db, "SELECT Sid, SIId, GoodsId, Weight, Price, CostType FROM Dict_Shop_Item ORDER BY SIId", r => List(shopItems, r[0]).Add(r));
			Run(db, "SELECT SIId, ItemNum, NumWeight FROM Dict_Shop_ItemNum", r => List(shopItemNums, r[0]).Add(r));
			Run(db, "SELECT SId, ReCount, ReCoustNum FROM Dict_Shop_ReCost_Rule", r => List(shopRefreshCosts, r[0]).Add(r));
			Run(db, "SELECT TaskId, StagingNum, ParameterType, GoodsID, GotNum FROM Dict_Task_Reward", r => List(taskRewards, r[0]).Add(new[] { r[1], r[2], r[3], r[4] }));
		}
	}

	/// <summary>The search cost of that count: its row, else the row of the highest count; none when the table is empty.</summary>
	public int? SearchCost(int count)
	{
		if (searchCosts.Count == 0) return null;
		int[] row = searchCosts.LastOrDefault(c => c[0] == count) ?? searchCosts[searchCosts.Count - 1];
		return row[1];
	}

	/// <summary>The price of a copy's n-th reset: the first rule that covers n, else the last rule's.</summary>
	public int ResetCost(int n)
	{
		int[] rule = resetCosts.FirstOrDefault(r => r[0] >= n) ?? resetCosts.LastOrDefault();
		return rule == null ? 0 : rule[1];
	}

	/// <summary>The chips a star asks for (the client's DictStarDataBlo.GetDictHeroStarExpMaxById): none past the last star.</summary>
	public int StarChips(int star) { return star > stars.Count ? 0 : stars[star - 1][0]; }

	/// <summary>The gold of a skill's next level, as the client's UIHeroSkill prices it: the level row of its open level plus its level, else none.</summary>
	public int SkillGold(int hsId, int level)
	{
		int open, gold;
		skillOpenLevels.TryGetValue(hsId, out open);
		return levelGold.TryGetValue(open + level, out gold) ? gold : 0;
	}

	/// <summary>The price of a shop's n-th refresh, as the client's DictShopReCostRuleBlo reads it: the rule of that count, else the highest.</summary>
	public int ShopRefreshCost(int shopId, int n)
	{
		List<int[]> costs = List(shopRefreshCosts, shopId);
		int[] rule = costs.FirstOrDefault(r => r[1] == n);
		return rule != null ? rule[2] : costs.Select(r => r[2]).DefaultIfEmpty(0).Max();
	}

	/// <summary>The items of a shop's rows and the counts of an item's row.</summary>
	public List<int[]> ShopItems(int shopId) { return List(shopItems, shopId); }
	public List<int[]> ShopItemNums(int siId) { return List(shopItemNums, siId); }

	/// <summary>The enchant exp of each level of the quality to the next, as the client reads its table; the last level is the top.</summary>
	public List<int> EnchantSteps(int quality) { return List(enchantSteps, quality); }

	private static List<T> List<T>(Dictionary<int, List<T>> d, int key)
	{
		List<T> l;
		if (!d.TryGetValue(key, out l)) d[key] = l = new List<T>();
		return l;
	}

	private static void Run(SqliteConnection db, string sql, Action<int[]> row)
	{
		using (var cmd = db.CreateCommand())
		{
			cmd.CommandText = sql;
			using (var reader = cmd.ExecuteReader())
				while (row != null && reader.Read())
				{
					var values = new int[reader.FieldCount];
					for (int i = 0; i < values.Length; i++) values[i] = reader.IsDBNull(i) ? 0 : Convert.ToInt32(reader.GetValue(i));
					row(values);
				}
		}
	}
}
