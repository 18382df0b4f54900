/*
 * Adds skill-point, VIP and guide aliases to UserData. Some read straight from fields, while
 * others are computed from the VIP tables on each read. BuySkillUpgradeChance applies one
 * purchase: it charges Ruby from the price list in buySkillCost, adds points from
 * buySkillPointPerNum and counts the purchase.
 */
using System;

public partial class UserData
{
    public int SkillPoint;
    public int UpVipLevel;
    public int BuySkillCD;
    public int Rank;
    public int MaxTeam = 5;
    public bool IsOpenRoom;

    public long selfPId { get { return PId; } }
    public int LevelLarge { get { return PLId; } }
    /// <summary>
    /// m_level reads and writes Power, not PLId.
    /// </summary>
    public int m_level { get { return Power; } set { Power = value; } }
    public int _mLevel { get { return PLId; } }
    public int _mKingDiamond { get { return Ruby; } }
    public int _mSkillPoint { get { return SkillPoint; } }
    public int _mUsableSkillPoint { get { return SkillPoint; } }
    public int _mMaxSkillPoint { get { return Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetUpgradeSkillMaxNumByVIPLevel(VipLevel); } }
    public int _mMaxSkillHeroCount { get { return _mMaxSkillPoint; } }
    public int _mHasBuySkillTime { get { return buySkillNum; } }
    public int _mBuySkillMinVipLevel { get { return Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetBuySkillPointFunctionOpenLevel(); } }
    public int _mUpVipLevel { get { return UpVipLevel; } }
    public int _mCD { get { return BuySkillCD; } }
    public int _mForSalAuthority { get { return Com.Cyvenex.H1.Blo.DictVIPDataBlo.GetUpgradeSkillBuyChanceByVIPLevel(VipLevel); } }
    public bool _mHasVip { get { return VipLevel >= _mBuySkillMinVipLevel; } }
    public UI.UIUserGuide _mNewbieGuideRecord { get { return guideInfo; } }
    public UI.UIUserGuide mNewbie { get { return guideInfo; } }

    public int[] _mArrayForSkillPrice
    {
        // buySkillCost is split on '|' with empty parts dropped, so "10|20|40" gives {10, 20, 40};
        // a part that is not a number makes int.Parse throw.
        get { return Array.ConvertAll(buySkillCost.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries), int.Parse); }
    }

    public void BuySkillUpgradeChance(double discount)
    {
        int[] prices = _mArrayForSkillPrice;
        // The index is capped at the last entry, so purchases past the end of the list keep paying
        // the last price. For example, prices {10, 20, 40} with buySkillNum 5 and discount 0.5
        // take 20 Ruby, and the cast truncates toward zero. With no prices, Ruby is unchanged.
        if (prices.Length > 0) Ruby -= (int)(prices[Math.Min(buySkillNum, prices.Length - 1)] * discount);
        int perNum;
        // If buySkillPointPerNum is not a number, TryParse sets perNum to 0, so no points are
        // added but the purchase is still counted.
        int.TryParse(buySkillPointPerNum, out perNum);
        SkillPoint += perNum;
        buySkillNum++;
    }
}
