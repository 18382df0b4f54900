// Stand-in for the App Store bridge: no store is present, so nothing is bought and no purchase is in progress.
public static class AppStoreCtrl
{
    public static bool IS_AUDIT_VERSION;

    public static int m_iCurPlatformId;

    public static bool m_bQuickLogin;

    public static bool CommentOpen;

    public static bool MomoCenterShow;

    public static bool isAppStoreCharging;

    public static bool IsAppStoreCheck { get { return IS_AUDIT_VERSION; } }

    public static bool isAppStore { get { return IS_AUDIT_VERSION; } }

    public static bool mCanConvert { get { return IS_AUDIT_VERSION; } }

    public static bool HaveNoCharge { get { return IS_AUDIT_VERSION; } }

    public static void SetIsAudit(bool isAudit)
    {
        IS_AUDIT_VERSION = isAudit;
    }

    public static void SetCurPlatformId(int platformId)
    {
        m_iCurPlatformId = platformId;
    }
}
