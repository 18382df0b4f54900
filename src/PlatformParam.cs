/*
 * Exposes the platform id, parsed lazily from the PlatformParm text resource, cached in
 * platformIcon with -1 meaning not loaded.
 */
using UnityEngine;


/// <summary>
/// 平台参数
/// </summary>
public class PlatformParam
{
    /// <summary>
    /// 平台ID
    /// </summary>
    public static int platformIcon = -1;

    /// <summary>
    /// 平台ID
    /// </summary>
    public static int PlatformIcon
    {
        get
        {
            if (platformIcon != -1)
                return platformIcon;

            TextAsset txAsset = Resources.Load("PlatformParm") as TextAsset;
            string platform = txAsset.text;

            // If int.Parse throws on non-numeric text, platformIcon stays -1 and the next read
            // retries.
            platformIcon = int.Parse(platform);

            Resources.UnloadAsset(txAsset);

            return platformIcon;
        }
    }

    /// <summary>
    /// VIP窗口打开支付入口
    /// </summary>
    public static int isVipPayment = 1;
}
