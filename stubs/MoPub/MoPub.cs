// Stand-in for the MoPub ads SDK (an ad service, not rebuilt), with the members the game calls:
// initialising reports done, a requested ad or banner reports loaded on the next frame, a shown
// interstitial reports shown and then dismissed, a shown rewarded video reports shown and then
// its reward and closing.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ad calls are answered by raising MoPubManager's events, some during the call and some from a
/// hidden behaviour's Update on the next frame.
/// </summary>
public static class MoPubManager
{
    public static event Action<string> OnSdkInitializedEvent;
    public static event Action<string, float> OnAdLoadedEvent;
    public static event Action<string, string> OnAdFailedEvent;
    public static event Action<string> OnAdClickedEvent;
    public static event Action<string> OnAdExpandedEvent;
    public static event Action<string> OnAdCollapsedEvent;
    public static event Action<string> OnInterstitialLoadedEvent;
    public static event Action<string, string> OnInterstitialFailedEvent;
    public static event Action<string> OnInterstitialShownEvent;
    public static event Action<string> OnInterstitialDismissedEvent;
    public static event Action<string> OnInterstitialClickedEvent;
    public static event Action<string> OnRewardedVideoLoadedEvent;
    public static event Action<string, string> OnRewardedVideoFailedEvent;
    public static event Action<string> OnRewardedVideoShownEvent;
    public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
    public static event Action<string> OnRewardedVideoClosedEvent;

    internal static void SdkInitialized(string adUnitId) => OnSdkInitializedEvent?.Invoke(adUnitId);
    internal static void BannerLoaded(string adUnitId, float height) => OnAdLoadedEvent?.Invoke(adUnitId, height);
    internal static void InterstitialLoaded(string adUnitId) => OnInterstitialLoadedEvent?.Invoke(adUnitId);
    internal static void InterstitialShown(string adUnitId) => OnInterstitialShownEvent?.Invoke(adUnitId);
    internal static void InterstitialDismissed(string adUnitId) => OnInterstitialDismissedEvent?.Invoke(adUnitId);
    internal static void RewardedVideoLoaded(string adUnitId) => OnRewardedVideoLoadedEvent?.Invoke(adUnitId);
    internal static void RewardedVideoShown(string adUnitId) => OnRewardedVideoShownEvent?.Invoke(adUnitId);
    /// <summary>
    /// The reward label and amount are fixed here, while MoPub takes them from the ad unit's setup.
    /// </summary>
    internal static void RewardedVideoReceivedReward(string adUnitId) => OnRewardedVideoReceivedRewardEvent?.Invoke(adUnitId, "reward", 1);
    internal static void RewardedVideoClosed(string adUnitId) => OnRewardedVideoClosedEvent?.Invoke(adUnitId);
}

public class MoPubBase
{
    public enum AdPosition
    {
        BottomCenter
    }
}

public class MoPubAndroid : MoPubBase
{
    /// <summary>The height a loaded banner reports, in points.</summary>
    private const float BannerHeight = 50f;

    public static bool IsSdkInitialized { get; private set; }

    public static void InitializeSdk(string anyAdUnitId)
    {
        // Initialising finishes during the call, with the event raised before it returns; MoPub
        // reports it later, from the device.
        IsSdkInitialized = true;
        MoPubManager.SdkInitialized(anyAdUnitId);
    }

    /// <summary>
    /// Consent calls do nothing here, while MoPub records the player's consent.
    /// </summary>
    public static void GrantConsent() { }
    public static void RevokeConsent() { }
    public static void LoadBannerPluginsForAdUnits(string[] adUnitIds) { }
    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds) { }
    public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds) { }

    public static void CreateBanner(string adUnitId, AdPosition position) => NextFrame.Run(() => MoPubManager.BannerLoaded(adUnitId, BannerHeight));
    public static void DestroyBanner(string adUnitId) { }

    public static void RequestInterstitialAd(string adUnitId, string keywords = "", string userDataKeywords = "") =>
        NextFrame.Run(() => MoPubManager.InterstitialLoaded(adUnitId));

    public static void ShowInterstitialAd(string adUnitId)
    {
        MoPubManager.InterstitialShown(adUnitId);
        NextFrame.Run(() => MoPubManager.InterstitialDismissed(adUnitId));
    }

    public static void RequestRewardedVideo(string adUnitId) => NextFrame.Run(() => MoPubManager.RewardedVideoLoaded(adUnitId));

    public static void ShowRewardedVideo(string adUnitId)
    {
        MoPubManager.RewardedVideoShown(adUnitId);
        NextFrame.Run(() =>
        {
            MoPubManager.RewardedVideoReceivedReward(adUnitId);
            MoPubManager.RewardedVideoClosed(adUnitId);
        });
    }

    /// <summary>Calls back on the next frame, as the SDK calls back from the device.</summary>
    private class NextFrame : MonoBehaviour
    {
        private static NextFrame instance;
        private readonly Queue<Action> actions = new Queue<Action>();

        public static void Run(Action action)
        {
            if (!instance)
            {
                var host = new GameObject("[MoPub]");
                DontDestroyOnLoad(host);
                instance = host.AddComponent<NextFrame>();
            }
            instance.actions.Enqueue(action);
        }

        private void Update()
        {
            for (int count = actions.Count; count > 0; count--) actions.Dequeue()();
        }
    }
}
