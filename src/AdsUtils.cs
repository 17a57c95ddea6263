using SolsaVia;
using SXPluginSDK;

public class AdsUtils : SXSingleton<AdsUtils>
{
    public static readonly string RewardedVideo = "RewardedVideo";

    /// <summary>
    /// Plays a rewarded video; callback gets args[0] true when it was watched to the end.
    /// </summary>
    public void ShowRewardedVideo(SXEventHandler callback)
    {
        SXPluginSDKMgr.ShowRewardedVideo(isWatched => callback(RewardedVideo, isWatched));
    }
}
