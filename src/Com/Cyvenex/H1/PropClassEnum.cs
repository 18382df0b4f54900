namespace Com.Cyvenex.H1
{
    // ClassId values of the Dict_VIP_Auth rows.
    public enum PropClassEnum
    {
        VIP = 18
    }
}
