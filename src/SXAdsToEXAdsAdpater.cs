using UnityEngine;
using SXPluginSDK;

/// <summary>
/// Hands EXADSManager's calls on to the plugin SDK's ads.
/// </summary>
public class SXAdsToEXAdsAdpater
{
    private float m_Scale;

    /// <summary>
    /// scale turns screen points into the SDK's units, e.g. 0.5 for a UI scale of 2.
    /// </summary>
    public void Init(string content, float scale, bool isNotAndroid)
    {
        m_Scale = scale;
        SXPluginSDKMgr.InitADS(content);
    }

    public void ShowBanner(string adsID, Vector3 screenPoint)
    {
        SXPluginSDKMgr.ShowBanner(adsID, screenPoint.x * m_Scale, screenPoint.y * m_Scale);
    }

    public void HideBanner(string adsID)
    {
        SXPluginSDKMgr.HideBanner(adsID);
    }

    public void ShowInterstitial()
    {
        SXPluginSDKMgr.ShowInterstitial();
    }
}
