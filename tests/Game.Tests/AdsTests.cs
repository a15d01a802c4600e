using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Statistics.API;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The ads as the root context makes them: the editor's test panel, or MoPub on a device.</summary>
    public class AdsTests : SceneTest
    {
        /// <summary>
        /// Turns a result name into its index in the list ("Finished" 0, "Skipped" 1, "Failed" 2)
        /// and clicks EditorAdButton with that index; a name not in the list gives -1.
        /// </summary>
        private static void Answer(string result) => GameScene.Click("EditorAdButton", new[] { "Finished", "Skipped", "Failed" }.ToList().IndexOf(result));

        /// <summary>
        /// Declines the continue offer, then restarts and waits a tenth of a second, so that the
        /// next Die starts from a new run.
        /// </summary>
        private static void SkipContinue()
        {
            Get<ContinueModel>().Skip();
            HApi.Gameplay.GameRestart.Dispatch();
            Wait(0.1f);
        }

        [Fact]
        public void DeathInterstitialsFollowThePacingAndTheirSwitch()
        {
            // The first death shows no ad. After 30 seconds of waiting, the next death does.
            Die();
            Assert.Null(GameScene.TestAd());
            SkipContinue();

            Wait(30f);
            Die();
            Assert.Equal(AdPlacement.Death, GameScene.TestAd());
            var continueOffer = Get<ContinueModel>();
            // While the death ad is up, the continue countdown holds: SecondsLeft is unchanged
            // after a full second.
            var secondsLeft = continueOffer.SecondsLeft;
            Wait(1f);
            Assert.Equal(secondsLeft, continueOffer.SecondsLeft);
            Answer("Finished");
            Assert.Null(GameScene.TestAd());
            // Once the ad finishes, the countdown runs again, and the display count is 1 for this
            // one ad.
            Wait(0.5f);
            Assert.True(continueOffer.SecondsLeft < secondsLeft);
            Assert.Equal(1, Get<ILifetimeStatistics>().AdsDisplayedCount);
            SkipContinue();

            // Even 50 seconds later, a death shows no ad here. After that, the death ad is turned
            // off by setting the config's isDeathAdEnabled field to false.
            Wait(50f);
            Die();
            Assert.Null(GameScene.TestAd());
            SkipContinue();
            Die();
            SkipContinue();
            Serialized.Set(Get<IConfigService>().GetConfig<InterstitialAdsConfig>(), "isDeathAdEnabled", false);
            Die();
            Assert.Null(GameScene.TestAd());
        }

        [Fact]
        public void AFinishedContinueAdBringsThePlayerBackAndAnythingElseEndsTheGame()
        {
            var ended = 0;
            HApi.Gameplay.GameEnd.AddListener(() => ended++);
            var offer = Get<ContinueModel>();
            Die();
            Assert.True(offer.IsOffered);
            // Taken one second into the offer, SecondsLeft lies between 3.5 and 4.1, which fits a
            // countdown of about five seconds. The 5.5-second wait below outlasts it.
            Wait(1f);
            Assert.InRange(offer.SecondsLeft, 3.5f, 4.1f);

            Get<IAdsEnabledModel>().TryShowAd(AdPlacement.Continue);
            Assert.Equal(AdPlacement.Continue, GameScene.TestAd());
            Answer("Finished");
            // A finished continue ad leaves the game running, and GameEnd has not fired.
            Assert.False(GameController.Ref.IsLost);
            Assert.Equal(0, ended);

            Die();
            Get<IAdsEnabledModel>().TryShowAd(AdPlacement.Continue);
            // A failed continue ad ends the game, so ended goes from 0 to 1.
            Answer("Failed");
            Assert.Equal(1, ended);

            // After continuing, a death left alone for 5.5 seconds withdraws the offer and ends
            // the game a second time.
            HApi.Gameplay.GameContinue.Dispatch();
            Die();
            Wait(5.5f);
            Assert.False(offer.IsOffered);
            Assert.Equal(2, ended);
        }

        [Fact]
        public void AWatchedCustomAdSkipsTheGameAheadAndASkippedOneLeavesItAlone()
        {
            // These saved values (3 games ended, 9 galaxies reached, best galaxy 4) make the
            // restart offer the Custom ad.
            PlayerPrefs.SetInt("Game.GamesEnded", 3);
            PlayerPrefs.SetInt("Game.GalaxiesReached", 9);
            PlayerPrefs.SetInt("Game.BestGalaxy", 4);
            Restart();
            Assert.Equal(AdPlacement.Custom, GameScene.TestAd());
            Answer("Skipped");
            // Skipping the custom ad leaves the game unstarted.
            Assert.False(GameController.Ref.IsGameStarted);

            Restart();
            Answer("Finished");
            // A finished custom ad skips ahead at double time scale with one shield. After 15
            // seconds, skipping stops, time scale is back to 1 and the slot is in galaxy 4, the
            // saved best galaxy.
            Assert.True(GameController.Ref.IsSkippingLevels);
            Assert.Equal(2f, Time.timeScale);
            Assert.Equal(1, Player.Ref.ShieldCount);
            Wait(15f);
            Assert.False(GameController.Ref.IsSkippingLevels);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(4, MapController.Ref.CurrentSlot.GalaxyNumber);
            Assert.False(GameController.Ref.IsLost);
        }

        [Fact]
        public void OnADeviceMoPubShowsTheBannerInItsPhasesAlsoAfterACurrencyAdAndAReplayAndPlaysFullscreenAds()
        {
            var banners = new List<string>();
            // The device path is chosen before Restart, so the run that Restart starts uses MoPub.
            GameScene.RunOn("device");
            Restart();
            Get<BannerShowSignal>().AddListener((data, height) => banners.Add(data.placement + " " + height));
            Get<BannerHideSignal>().AddListener(() => banners.Add("hidden"));
            Tap(0.1f);
            HApi.Gameplay.GamePause.Dispatch();
            Wait(0.1f);
            HApi.Gameplay.GameResume.Dispatch();
            // Across the tap, pause and resume, the banner is hidden, shown at height 100 for the
            // Banner placement, and hidden again.
            Assert.Equal(new[] { "hidden", "Banner 100", "hidden" }, banners);

            var results = new List<string>();
            Get<OnAdCompleteSignal>().AddListener(r => results.Add(r.placement + " " + r.result + " " + r.provider));
            // After three seconds the death ad is ready. Showing it uses it up, so it is no longer
            // ready.
            Wait(3f);
            var ads = Get<IAdsEnabledModel>();
            Assert.True(ads.IsAdReady(AdPlacement.Death));
            Assert.True(ads.TryShowAd(AdPlacement.Death));
            Assert.False(ads.IsAdReady(AdPlacement.Death));
            Wait(0.1f);
            Assert.True(ads.TryShowAd(AdPlacement.Continue));
            Wait(0.1f);
            Assert.Equal(new[] { "Death Finished mopub", "Continue Finished mopub" }, results);

            // A currency ad leaves the banner hidden and puts BottomArea at y 0.
            GameScene.Click("CurrencyBonusButton", 0);
            Wait(0.1f);
            Assert.Equal("Currency Finished mopub", results.Last());
            Assert.Equal("hidden", banners.Last());
            Assert.Equal(0f, GameObject.Find("BottomArea").transform.localPosition.y);

            Die();
            SkipContinue();
            Wait(0.1f);
            // After a death and a declined continue, BottomArea is back at y 100, the banner
            // height reported above.
            Assert.Equal(100f, GameObject.Find("BottomArea").transform.localPosition.y);

            // The next run makes a new service over the started SDK; an ad reports once, to it alone.
            Restart();
            var again = new List<string>();
            Get<OnAdCompleteSignal>().AddListener(r => again.Add(r.placement + " " + r.result));
            Wait(0.1f);
            Assert.True(Get<IAdsEnabledModel>().TryShowAd(AdPlacement.Restart));
            Wait(0.1f);
            // The Restart completion reaches only the listener added after this restart, never the
            // list from the earlier run.
            Assert.Equal(new[] { "Restart Finished" }, again);
            Assert.DoesNotContain(results, r => r.StartsWith("Restart"));
        }

        [Fact]
        public void WithAdsRemovedInterstitialsAndTheBannerStayOffButRewardedAdsRemain()
        {
            // The model is fetched again after Restart, because the removed-ads state is read from
            // the new run.
            var ads = Get<IAdsEnabledModel>();
            ads.EnableAds(false);
            Restart();
            ads = Get<IAdsEnabledModel>();
            Assert.False(ads.AreAdsEnabled);
            Assert.True(ads.AreRewardedAdsEnabled);
            var finished = new List<AdPlacement>();
            Get<OnAdCompleteSignal>().AddListener(r => finished.Add(r.placement));

            // With ads removed, a death interstitial still reports completion, but no test ad
            // appears. A rewarded Currency ad still shows.
            Assert.True(ads.TryShowAd(AdPlacement.Death));
            Assert.Null(GameScene.TestAd());
            Assert.Equal(new[] { AdPlacement.Death }, finished);
            Assert.True(ads.TryShowAd(AdPlacement.Currency));
            Assert.Equal(AdPlacement.Currency, GameScene.TestAd());
        }
    }
}
