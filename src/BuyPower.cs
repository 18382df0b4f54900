using Com.Cyvenex.H1.Blo;

// The power purchase: how often the player's VIP level lets it buy power a day.
public static class BuyPower
{
    public static int boughtTimes;

    public static bool CouldBuyPower()
    {
        return boughtTimes < DictVIPDataBlo.GetBuyPowerCountByVIPLevel(StaticData.player.VipLevel);
    }
}
