// Stand-in for the platform SDK bridge: no SDK is present, so nobody is signed in and nothing is paid.
using UnityEngine;

public static class SDKTools
{
    public static bool m_bIsOfficial = true;

    public static int m_iPlatformId;

    public static int sdkType;

    public static bool isTest;

    public static bool isChargeCanceled;

    public static int PlatformID { get { return m_iPlatformId; } }

    public static int HasPublisherID { get { return m_iPlatformId; } }

    public static int SrcId { get { return sdkType; } }

    public static void SDKPrintLog(string log)
    {
        Debug.Log(log);
    }

    public static bool Login(out string error)
    {
        error = "SDK: not signed in";
        return false;
    }

    public static void Call(string method)
    {
        Call(method, string.Empty);
    }

    public static void Call(string method, string param)
    {
        Debug.Log("SDK call " + method + " ignored: not signed in");
    }

    public static void restart()
    {
        Call("restart");
    }

    public static void webCharge(string serverId, string accountId, string orderId, string nickName, string level)
    {
        isChargeCanceled = true;
        Debug.Log("SDK web charge refused: not signed in");
    }

    public static string GetChanelID(bool isSub)
    {
        return m_iPlatformId.ToString();
    }
}
