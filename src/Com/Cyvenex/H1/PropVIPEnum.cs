namespace Com.Cyvenex.H1
{
    // PropId values of the Dict_VIP_Auth rows of class VIP.
    public enum PropVIPEnum
    {
        GoldFingle = 34,
        Power = 35,
        YuanZheng = 63,
        Mineral = 64,
        WorShipTimes = 66,
        WorShipSwitch = 67,
        OneKeyTenth = 68
    }
}
