/*
 * Checks the gameplay UI as the host builds it. This covers the bottom and pause menus, the
 * continue and replay flow, cross promotion, per-button analytics, score and link views, the
 * banner-fitted layout, the retention timer, and the remove-ads purchase. Buttons reads which
 * HButtons are currently interactable, and Click presses a view and waits for the UI to settle.
 * Results are read back from the scene, the captured logs and Analytics.log.
 */
using System;
using System.IO;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.GameplayUI;
using CalsaLio.GameplayUI.CrossPromo.API;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Leaderboards;
using CalsaLio.Quit;
using CalsaLio.Settings;
using CalsaLio.Strange;
using Play;
using Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The gameplay UI context and its views, as the host builds them.</summary>
    public class GameplayUITests : SceneTest
    {
        /// <summary>
        /// Returns the names of interactable buttons with "Button" stripped, in the order
        /// FindObjectsOfType returns them; the asserts that use Take rely on that order.
        /// </summary>
        private static string[] Buttons() =>
            Object.FindObjectsOfType<HButton>().Where(b => b.MyButton.interactable).Select(b => b.GetType().Name.Replace("Button", "")).ToArray();

        /// <summary>
        /// Clicks the first view with that name, then lets 0.6 s pass so windows and menus can
        /// finish changing before anything is read.
        /// </summary>
        private static string Click(string view)
        {
            var result = GameScene.Click(view, 0);
            Wait(0.6f);
            return result;
        }

        [Fact]
        public void TheBottomMenuFollowsTheGameAndItsButtonsDoTheirJobs()
        {
            Wait(0.6f);
            // Before the first tap the bottom menu shows these five buttons in this order.
            Assert.Equal(new[] { "Quit", "Leaderboard", "Customization", "Settings", "RemoveAdsBottom" }, Buttons().Take(5));
            Click("QuitButton");
            Assert.True(Object.FindObjectOfType<QuitWindow>());
            Click("LeaderboardButton");
            Assert.True(Object.FindObjectOfType<LeaderboardWindow>());

            Tap(0.6f);
            Assert.Equal("Pause", Buttons().First());
            // Losing focus during play pauses the game and swaps in the pause menu.
            EngineHost.Focus(false);
            Wait(0.6f);
            Assert.True(GameController.Ref.IsPaused);
            Assert.Equal(new[] { "Leaderboard", "Settings", "Resume", "Restart" }, Buttons().Take(4));
            Click("SettingsButton");
            Assert.True(Object.FindObjectOfType<SettingsWindow>());
            Click("ResumeButton");
            Assert.False(GameController.Ref.IsPaused);

            // A death offers Continue. Skipping it offers Replay, which replaces the player and
            // waits for a new first tap.
            Die(0.6f);
            Assert.Contains("Continue", Buttons());
            Click("SkipContinueButton");
            Assert.Contains("Replay", Buttons());
            var player = Player.Ref;
            Click("ReplayButton");
            Assert.False(player);
            Assert.False(GameController.Ref.IsGameStarted);
            Tap(0.6f);
            Click("PauseButton");
            Click("RestartButton");
            Assert.False(GameController.Ref.IsGameStarted);
        }

        [Fact]
        public void TheCrossPromoSlidesInAfterAGameAndOpensTheStoreLinkOfTheNextGame()
        {
            var icon = Path.Combine(Directory.GetCurrentDirectory(), "icon.png");
            // The bytes are written to icon.png in the working directory, and every configured
            // promo game's iconUrl is pointed at that file's URI.
            File.WriteAllBytes(icon, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 48, 0, 0, 0, 32 });
            Application.platform = RuntimePlatform.Android;
            foreach (var game in Get<IConfigService>().GetConfig<CrossPromoConfig>().Games)
                Serialized.Set(game, "iconUrl", new Uri(icon).AbsoluteUri);
            Tap(0.6f);
            Die(0.6f);
            Click("SkipContinueButton");
            Click("ReplayButton");
            // The promo shows once its icon is read, which runs on another thread.
            CalsaLio.GameplayUI.CrossPromo.Implementation.CrossPromoButton promo = null;
            // Polls up to 100 frames with 50 ms of real sleep each. If the button never appears,
            // promo stays null and the next line throws.
            for (var frame = 0; frame < 100 && !(promo = Object.FindObjectOfType<CalsaLio.GameplayUI.CrossPromo.Implementation.CrossPromoButton>()); frame++)
            {
                System.Threading.Thread.Sleep(50);
                EngineHost.RunFrame();
            }
            var image = promo.GetComponentInChildren<Image>();
            // Two seconds of play let the button slide to within 1 unit of PromoDestination.
            Wait(2f);

            Assert.Equal(48, image.sprite.texture.width);
            Assert.True(Vector3.Distance(promo.transform.position, GameObject.Find("PromoDestination").transform.position) < 1f);
            // Clicking opens the current game's store link, and the promo then moves on to the
            // next game.
            Click("CrossPromoButton");
            Assert.Contains("OpenURL: https://app.appsflyer.com/com.example.orbits?pid=Dorrania_Game", logs);
            var crossPromo = HContext.GetContext<GameplayUIContext>().injectionBinder.GetInstance<ICrossPromo>();
            Assert.Equal("com.example.comets", crossPromo.GameData.BundleId);

            // Turned off, the promo drops its game; turned on again, it starts at the first game
            // that is not this one.
            var config = Get<IConfigService>().GetConfig<CrossPromoConfig>();
            Serialized.Set(config, "isEnabled", false);
            // Each config change is sent out through OnConfigChangeSignal.
            Get<OnConfigChangeSignal>().Dispatch(config);
            Assert.False(crossPromo.IsReady());
            Serialized.Set(config, "isEnabled", true);
            Serialized.Set(config.Games[0], "bundleId", Application.identifier);
            Get<OnConfigChangeSignal>().Dispatch(config);
            Assert.Equal("com.example.comets", crossPromo.GameData.BundleId);
        }

        [Fact]
        public void EveryButtonLogsItsAnalyticsEventOnClick()
        {
            // Each of these buttons is clicked before the first tap.
            foreach (var button in new[] { "LeaderboardButton", "CustomizationButton", "SettingsButton", "CurrencyBonusButton", "RaterButton", "LettersButton", "RedirectLinkButton" })
                Click(button);
            Tap(0.6f);
            Click("PauseButton");
            Click("RestartButton");
            Die(0.6f);
            Click("ContinueButton");
            // Index 0 finishes the ad, which lets the continue go ahead and logs game_continue.
            GameScene.Click("EditorAdButton", 0);
            Die(0.6f);
            Click("SkipContinueButton");

            var events = File.ReadAllLines("Analytics.log").Select(l => l.Split(' ')[0]).ToArray();
            Assert.Equal(new[] { "leaderboards", "customization", "settings", "currency_bonus", "rate", "letters", "redirect_link", "game_start", "game_pause", "restart" },
                events.Take(10));
            // Level events are filtered out here, so only the gameplay and button events are
            // compared in order.
            Assert.Equal(new[] { "game_start", "continue_offer", "game_lost", "continue", "game_continue", "continue_offer", "game_lost", "game_end", "skip_continue" },
                events.Skip(10).Where(e => !e.StartsWith("level")));
        }

        [Fact]
        public void ScoreViewsShowTheScoreAndTheRaterAndLinksOpenTheirTargets()
        {
            // Two jumps give a score of 2, and the best score follows it.
            Tap(1.2f);
            Tap(0.6f);
            Assert.Equal("2", GameObject.Find("Score").GetComponent<Text>().text);
            Assert.Equal("2", GameObject.Find("BestScore").GetComponent<Text>().text);
            Assert.Equal("LEVEL 1", GameObject.Find("Level").GetComponent<Text>().text);
            Assert.Equal("Main", GameObject.Find("Level").GetComponent<Text>().font.name);
            Click("RaterButton");
            // Thumbs-up closes the rate window and opens the store page checked below.
            Click("ThumbsUpButton");
            Assert.Null(Object.FindObjectOfType<RateWindow>());
            Click("RedirectLinkButton");
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.game", logs);
            Assert.Contains("OpenURL: https://studio.example/games", logs);
        }

        [Fact]
        public void TheFittedUIMovesUpByTheBannerAndTheRetentionTimerShowsWhileABonusIsDue()
        {
            var bottom = GameObject.Find("BottomArea").transform;
            // A banner of height 100 lifts the bottom area by 100. After a tap it goes back to 0.
            Get<BannerShowSignal>().Dispatch(new AdShowData(AdPlacement.Banner, "mopub"), 100);
            Assert.Equal(100f, bottom.localPosition.y);
            Assert.True(GameObject.Find("RetentionBonusTimer").activeSelf);
            Assert.StartsWith("00:0", GameObject.Find("Time").GetComponent<Text>().text);
            Tap(0.1f);
            Assert.Equal(0f, bottom.localPosition.y);

            Get<IEconomyModel>().SoftCurrency = 1000;
            // A bonus index of 3 leaves no bonus due after the restart, so no timer view is built,
            // while the balance of 1000 is kept.
            PlayerPrefs.SetInt("CalsaLio.RetentionBonus.nextBonusIndex", 3);
            Restart();
            Assert.False(Object.FindObjectsOfType<CalsaLio.Economy.Bonuses.RetentionBonus.RetentionBonusTimerView>().Any());
            Assert.Equal("1000", GameObject.Find("Currency").GetComponent<Text>().text);
        }

        [Fact]
        public void RemovingAdsNeedsAPaidPurchaseAndStaysOff()
        {
            Wait(0.6f);
            Click("RemoveAdsBottomButton");
            // Without payment the purchase is refused and ads stay on.
            Assert.Contains("[AppStore] remove_ads: not paid", logs);
            Assert.True(Get<IAdsEnabledModel>().AreAdsEnabled);

            AppStore.SetPaidForTest("remove_ads", true);
            Click("RemoveAdsBottomButton");
            // The paid flag is cleared again right after the purchase. Ads stay off, and remain
            // off after the restart.
            AppStore.SetPaidForTest("remove_ads", false);
            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
            Assert.DoesNotContain("RemoveAdsBottom", Buttons());
            Restart();
            Wait(0.6f);
            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
            Assert.DoesNotContain("RemoveAdsBottom", Buttons());
        }
    }
}
