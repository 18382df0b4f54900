public partial class UserData
{
    /// <summary>
    /// kae, power, Action and remainAction all read and write Power.
    /// </summary>
    public int kae { get { return Power; } set { Power = value; } }
    public int crh;
    /// <summary>
    /// Reads and writes BuyPower.boughtTimes rather than a field of UserData.
    /// </summary>
    public int ࢮ { get { return BuyPower.boughtTimes; } set { BuyPower.boughtTimes = value; } }
    public int ࠅ;
    public int cqy { get { return VipNum; } set { VipNum = value; } }
    public int ࣀ { get { return VipLevel; } }
    public int ࣆ { get { return PLId; } }
    public UI.UIUserGuide ࠁ { get { return guideInfo; } set { guideInfo = value; } }
    public int cqw { get { return Gold; } set { Gold = value; } }
    public int ࡃ { get { return Ruby; } set { Ruby = value; } }
    public long ࢆ { get { return PId; } }

    /// <summary>
    /// PId backs every player-id alias in the class.
    /// </summary>
    public long PId;
    public int HPId;
    /// <summary>
    /// PLId is read by MaxLevel, Level, playerLevel, unlockId and the other level aliases, and
    /// OnBattleOverHandler raises it.
    /// </summary>
    public int PLId;
    public int Gold;
    public string NickName = string.Empty;
    public int ServerID;
    public int MaxLevel { get { return PLId; } set { PLId = value; } }
    public int VipLevel;
    public int MaxVip;
    public int OptionExp;
    public int VipNum;
    public int Ruby;
    public int Power;
    public int Exp;
    public int YZMoney;
    public int PvpMoney;
    public int WorldBossMoney;
    public int leftSkillLevel { get { return SkillPoint; } set { SkillPoint = value; } }
    public int unlockId { get { return PLId; } }
    public int RoundNum;
    public long registrationTime;
    public long LastPowerTime;
    public int buySkillNum;
    public string buySkillCost = string.Empty;
    public string buySkillPointPerNum = string.Empty;
    public string levLimit = string.Empty;
    public bool[] usrHasShow = new bool[0];
    public UI.UIUserGuide guideInfo;

    public long playerId { get { return PId; } }
    public long PlayerId { get { return PId; } }
    public int Level { get { return PLId; } }
    public int Money { get { return Gold; } }
    public int curPortraitID { get { return HPId; } }
    public long uid { get { return PId; } }
    public long UserId { get { return PId; } }
    public long userId { get { return PId; } }
    public string nickName { get { return NickName; } }
    public string playerName { get { return NickName; } }
    public int playerLevel { get { return PLId; } }
    public int maxHeroLevel { get { return MaxLevel; } }
    public int Vip { get { return VipLevel; } }
    public int VipLV { get { return VipLevel; } }
    public int m_iVipLv { get { return VipLevel; } }
    public int vipLevel { get { return VipLevel; } }
    public int Vipgrade { get { return VipLevel; } }
    public int MaxVipLevel { get { return MaxVip; } }
    /// <summary>
    /// True once VipLevel reaches or passes MaxVip, and so also true when both are 0.
    /// </summary>
    public bool IsMaxVip { get { return VipLevel >= MaxVip; } }
    public int ExpVal { get { return Exp; } }
    public int gold { get { return Gold; } }
    public int counter { get { return Gold; } }
    public int power { get { return Power; } set { Power = value; } }
    public int Action { get { return Power; } set { Power = value; } }
    public int remainAction { get { return Power; } set { Power = value; } }
    public UI.UIUserGuide Guide { get { return guideInfo; } }
    public UI.UIUserGuide guideData { get { return guideInfo; } }
    public UI.UIUserGuide usrGuide { get { return guideInfo; } }
    public UI.UIUserGuide DataGuide { get { return guideInfo; } }
    public UI.UIUserGuide ForceGuild { get { return guideInfo; } }
    public UI.UIUserGuide leadDataPack { get { return guideInfo; } }
    public UI.UIUserGuide player_guide { get { return guideInfo; } }

    /// <summary>
    /// Hands the row to ProtoToModel.CopyFields with this object as the target; no field is set
    /// here directly.
    /// </summary>
    public void SetData(object row)
    {
        Com.Cyvenex.H1.Communication.DbModel.ProtoToModel.CopyFields(row, this);
    }

    public void AddMoney(int value) { Gold += value; }
    public void SubMoney(int value) { Gold -= value; }
    /// <summary>
    /// Unlike the other adders, refuses any change that would leave Ruby negative, returning false
    /// and leaving Ruby unchanged; for example, with Ruby 30, a value of -50 returns false, while
    /// -30 leaves 0 and returns true.
    /// </summary>
    public bool AddRuby(int value)
    {
        if (Ruby + value < 0) return false;
        Ruby += value;
        return true;
    }
    public void AddPower(int value) { Power += value; }
    public void AddExp(int value) { Exp += value; }
    public void AddYZMoney(int value) { YZMoney += value; }
    public void AddPvpMoney(int value) { PvpMoney += value; }
    public void AddWorldBossMoney(int value) { WorldBossMoney += value; }
    /// <summary>
    /// Spends one skill point by decrementing SkillPoint through leftSkillLevel.
    /// </summary>
    public void SkillUpgrade() { leftSkillLevel--; }

    public void SetLastPowerTime(long time) { LastPowerTime = time; }
    public void SetBuySkillNum(int num) { buySkillNum = num; }
    public void SetBuySkillCost(string cost) { buySkillCost = cost; }
    public void SetBuySkillPointPerNum(string num) { buySkillPointPerNum = num; }
    public void SetLevLimit(string limit) { levLimit = limit; }

    // The won stage's exp is the player's total: the level is the last of Dict_Player_Level whose exp it has passed; a rise
    // shows the team's level-up popup. As for the heroes' exp (UIHero.OnBattleOverHandler), a battle of no stage gives none.
    public static void OnBattleOverHandler(object msg)
    {
        // A negative playerExp, or IsFightOutCome being set, ends the handler before anything
        // changes.
        if (StaticData.playerExp < 0 || StaticData.IsFightOutCome) return;
        UserData user = StaticData.userData;
        // The reported exp replaces Exp rather than adding to it.
        user.Exp = StaticData.playerExp;
        // The loop below sets total to the exp needed to reach the current level, the sum of
        // LevUpExp for levels 1 to PLId - 1; a level with no row ends the handler with Exp already
        // updated and the level unchanged.
        int oldLevel = user.PLId, total = 0;
        Com.Cyvenex.H1.DbModel.DictPlayerLevel row;
        for (int level = 1; level < user.PLId; level++)
        {
            if ((row = Com.Cyvenex.H1.Blo.DictPlayerLevelBlo.GetPlayerLevelData(level)) == null) return;
            total += row.LevUpExp;
        }
        // Each pass raises PLId by one while the current level has a row, a next level exists and
        // Exp covers the total through this level. For example, with LevUpExp 100, 150 and 200 for
        // levels 1 to 3, PLId 1 and Exp 260, the first pass gives total 100 and PLId 2. The second
        // gives total 250 and PLId 3. The loop then stops because 260 is below 450. Since the next
        // level must have a row, the level never passes the last level in the table.
        while ((row = Com.Cyvenex.H1.Blo.DictPlayerLevelBlo.GetPlayerLevelData(user.PLId)) != null
            && Com.Cyvenex.H1.Blo.DictPlayerLevelBlo.GetPlayerLevelData(user.PLId + 1) != null && user.Exp >= total + row.LevUpExp)
        {
            total += row.LevUpExp;
            user.PLId++;
        }
        // The popup appears once per battle, with the starting and final levels, however many
        // levels were gained.
        if (user.PLId > oldLevel) BoxManager.ShowTeamLevelUpWindow(oldLevel, user.PLId);
    }

    public static void OnVIPLevelChange(object msg)
    {
    }
}
