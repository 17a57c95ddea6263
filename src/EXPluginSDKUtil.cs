/*
 * Starts the plugin SDK layer and feeds it three optional config assets, each read from Resources
 * and decoded with the key given to Init. The SDK manager is set up with the Android
 * implementation first. The other-SDK and analytics configs are applied at once, and ads follow in
 * a coroutine a short delay later. A missing asset just skips its step.
 */
using SXPluginSDK.Android;
using SolsaVia;
using System.Collections;
using UnityEngine;

public class EXPluginSDKUtil
{
    private static byte[] m_Key;

    public static void Init(string key)
    {
        // Stored before any config is decoded, including the delayed ads step that reads it later.
        m_Key = System.Text.Encoding.Default.GetBytes(key);

        SXPluginSDK.SXPluginSDKMgr.Init(new SXPluginSDKAndroid());

        _initOtherSDKCfg();
        _initAnalytics();

        SXDirector.SP.StartCoroutine(delayInitADS());
    }

    private static void _initOtherSDKCfg()
    {
        TextAsset config = Resources.Load<TextAsset>("SXOtherSDKCfg");
        if (config == null)
        {
            return;
        }
        SXPluginSDK.SXPluginSDKMgr.InitOtherSDK(SXEncrypt.DecryptToString(config.bytes, m_Key));

        // The escape button is routed to the SDK's exit only when the other-SDK config exists.
        SXDirector.EscapeButtonMethod += SXPluginSDK.SXPluginSDKMgr.ExiteGame;
    }

    private static void _initAnalytics()
    {
        TextAsset config = Resources.Load<TextAsset>("SXAnalyticsCfg");
        if (config == null)
        {
            return;
        }
        SXPluginSDK.SXPluginSDKMgr.InitAnalysis(SXEncrypt.DecryptToString(config.bytes, m_Key));

        EXAnalysis.Init(new EXAnalysisAdpater());
    }

    private static IEnumerator delayInitADS()
    {
        yield return new WaitForSeconds(0.1f);

        TextAsset config = Resources.Load<TextAsset>("SXADSCfg");
        if (config != null)
        {
            string content = SXEncrypt.DecryptToString(config.bytes, m_Key);
            SXAdsToEXAdsAdpater adsPlatform = new SXAdsToEXAdsAdpater();
            // The scale passed is the inverse of the UI scale, e.g. 0.5 for a UI scale of 2, and
            // the last flag is true on every platform except Android.
            adsPlatform.Init(content, 1.0f / SXDirector.SP.UIScale, Application.platform != RuntimePlatform.Android);
            EXADSManager.Init(adsPlatform);
        }
    }
}
