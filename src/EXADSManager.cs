using UnityEngine;

/// <summary>
/// Banner and interstitial ads. Without a platform, given once the ads config is read, every call
/// does nothing.
/// </summary>
public class EXADSManager
{
    public static readonly string BannerAdsID = "Banner";
    public static readonly string RectAdsID = "Rect";

    private static SXAdsToEXAdsAdpater m_Platform;

    public static void Init(SXAdsToEXAdsAdpater platform)
    {
        m_Platform = platform;
    }

    /// <summary>
    /// position is where the banner goes in the world, turned into a screen point by camera.
    /// </summary>
    public static void ShowBanner(string adsID, Vector3 position, Camera camera)
    {
        m_Platform?.ShowBanner(adsID, camera.WorldToScreenPoint(position));
    }

    public static void HideBanner(string adsID)
    {
        m_Platform?.HideBanner(adsID);
    }

    public static void ShowInterstitial()
    {
        m_Platform?.ShowInterstitial();
    }
}
