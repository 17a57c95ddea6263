// Stand-in for the plug-in SDK (SXPluginSDK): it starts on the platform it is given, shows no
// ads and prints one line for each; a rewarded video is reported as watched. The SDK configs are
// encrypted and not shipped, so InitOtherSDK, InitAnalysis and InitADS are not reached in a start.
using System;
using UnityEngine;

namespace SXPluginSDK
{
    public static class SXPluginSDKMgr
    {
        public static Android.SXPluginSDKAndroid Platform { get; private set; }

        public static void Init(Android.SXPluginSDKAndroid platform)
        {
            Platform = platform;
        }

        public static void InitOtherSDK(string config)
        {
        }

        public static void InitAnalysis(string config)
        {
        }

        public static void InitADS(string config)
        {
        }

        /// <summary>
        /// The SDK's exit: the game quits.
        /// </summary>
        public static void ExiteGame()
        {
            Application.Quit();
        }

        public static void ShowBanner(string id, float x, float y)
        {
            Debug.Log("ads: banner " + id + " at (" + x + ", " + y + ")");
        }

        public static void HideBanner(string id)
        {
            Debug.Log("ads: hide banner " + id);
        }

        public static void ShowInterstitial()
        {
            Debug.Log("ads: interstitial");
        }

        public static void ShowRewardedVideo(Action<bool> onClosed)
        {
            Debug.Log("ads: rewarded video watched");
            onClosed(true);
        }
    }
}

namespace SXPluginSDK.Android
{
    public class SXPluginSDKAndroid
    {
    }
}
