/*
 * Opens the settings window through the window factory and works it the way a player would, by
 * clicking toggles and buttons by name through GameScene.Click or by invoking a button's onClick
 * directly. Choices are checked on the live models and again after Restart, which reloads the
 * scene and reads the saved prefs. Open waits a tenth of a second after Show so that the window is
 * built and its toggles hold their starting states before a test reads them.
 */
using System.IO;
using System.Linq;
using CalsaLio.Ads;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Audio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Settings;
using CalsaLio.Statistics.API;
using CalsaLio.Windows.Factory;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The settings window, opened as the settings button opens it.</summary>
    public class SettingsTests : SceneTest
    {
        private static SettingsWindow Open()
        {
            var window = Get<WindowFactory>().CreateWindow<SettingsWindow>();
            window.Show();
            Wait(0.1f);
            return window;
        }

        /// <summary>
        /// Single throws unless exactly one toggle of that runtime type is in the scene, so a
        /// duplicated or missing toggle fails the test here.
        /// </summary>
        private static bool IsOn(string toggle) => Object.FindObjectsOfType<CalsaLio.Strange.HToggle>().Single(t => t.GetType().Name == toggle).MyToggle.isOn;

        [Fact]
        public void TheTogglesShowTheSavedChoicesAndFlippingThemSavesThem()
        {
            // Music is switched off before the window opens, so the music toggle must show the
            // saved choice rather than a default.
            Get<IAudioSettingsModel>().SwitchMusic(false, true);
            var window = Open();

            // Each child of Options with a ToggleOption is named after its toggle's type and every
            // other child counts as a separator, which checks both the order of the rows and the
            // gaps between them.
            var rows = window.transform.Find("Options").Cast<Transform>().Select(r =>
                r.GetComponent<ToggleOption>() ? r.GetComponentInChildren<CalsaLio.Strange.HToggle>().GetType().Name : "separator");
            Assert.Equal(new[] { "SfxToggle", "separator", "MusicToggle", "separator", "AdsConsentToggle" }, rows);
            Assert.True(IsOn("SfxToggle"));
            Assert.False(IsOn("MusicToggle"));
            Assert.False(IsOn("AdsConsentToggle"));

            // Click returns a line describing its result; each flip also plays its own toggle or
            // untoggle sound.
            Assert.Equal("MusicToggle on", GameScene.Click("MusicToggle", 0));
            Assert.Contains("toggle", PlayingSounds());
            Assert.Equal("SfxToggle off", GameScene.Click("SfxToggle", 0));
            Assert.Contains("untoggle", PlayingSounds());
            // All three flips must outlive the reload: music on, sound effects off and ads consent
            // given.
            GameScene.Click("AdsConsentToggle", 0);
            Restart();
            Assert.True(Get<IAudioSettingsModel>().MusicEnabled);
            Assert.False(Get<IAudioSettingsModel>().SfxEnabled);
            Assert.True(AdsConsent.IsGiven);
        }

        [Fact]
        public void PrivacyPolicyOpensTheTermsWhichBackAndOkCloseAndContactOpensItsLink()
        {
            Open();
            // The loop opens the terms window twice, closing it once with each button, and matches
            // a button either by its object name or by its label text.
            foreach (var close in new[] { "Back", "OK" })
            {
                GameScene.Click("PrivacyPolicyButton", 0);
                EngineHost.RunFrame();
                var terms = Object.FindObjectOfType<TermsUpdateWindow>();
                Assert.True(terms);
                var button = terms.GetComponentsInChildren<CalsaLio.Strange.HButton>()
                    .Single(b => b.name == close || b.GetComponentInChildren<Text>() && b.GetComponentInChildren<Text>().text == close);
                button.MyButton.onClick.Invoke();
                EngineHost.RunFrame();
                Assert.False(terms);
            }

            // Opening the contact link is checked through the line the host writes to the captured
            // console output.
            GameScene.Click("ContactButton", 0);
            Assert.Contains("OpenURL: https://studio.example/contact", logs);
        }

        [Fact]
        public void ClearingDataWipesSavedDataButKeepsTheAdsFlagAndWorksOnceAndTheGameHoldsAFreshInstallsState()
        {
            // Every kind of saved state is changed first: a played game, coins, a bought item, the
            // ads flag, sound effects, a config value and an analytics event on disk.
            Tap(1f);
            var economy = Get<IEconomyModel>();
            economy.SoftCurrency = 500;
            var gold = new CustomizationID("Skins", "Gold");
            economy.SetActiveCustomizationItem(gold);
            Get<IAdsEnabledModel>().EnableAds(false);
            Get<IAudioSettingsModel>().SwitchSfx(false, true);
            var economyConfig = Get<IConfigService>().GetConfig<EconomyConfig>();
            economyConfig.shouldHideSoftCurrency = true;
            Get<CalsaLio.Analytics.IAnalyticsService>().LogEvent(CalsaLio.Analytics.AnalyticsEvent.Create("test"));
            Open();

            // The first confirm clears the data, and a second click on the same button is refused.
            Assert.Equal("clicked ConfirmClearDataButton", GameScene.Click("ConfirmClearDataButton", 0));
            Assert.Equal("ConfirmClearDataButton can't be clicked", GameScene.Click("ConfirmClearDataButton", 0));
            Assert.False(economyConfig.shouldHideSoftCurrency);
            Assert.False(File.Exists("Analytics.log"));
            Assert.Equal(0, economy.SoftCurrency);
            Assert.False(economy.IsCustomizationItemUnlocked(gold));
            Assert.Equal("Classic", economy.GetActiveCustomizationItemID("Skins"));
            // An item is activated after the clear so that prefs are written again, and the file
            // still holds no trace of the Gold purchase.
            economy.SetActiveCustomizationItem(new CustomizationID("Trails", "Dust"));
            Assert.DoesNotContain("Gold", File.ReadAllText("PlayerPrefs.json"));
            // A sound effect played now is not muted, so the sound effects setting is back on as
            // well.
            Assert.False(HApi.Gameplay.PlaySfx(Resources.Load<AudioClip>("Audio/Tap")).mute);

            // After the reload no game has been played, yet ads stay disabled, because the ads
            // flag is the one value the clear keeps.
            Restart();
            Assert.Equal(0, Get<ILifetimeStatistics>().GamesPlayed);
            Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
        }

        [Fact]
        public void TheButtonGridTakesTheVariantForItsNumberOfActiveButtons()
        {
            // The grid opens with cells 300 wide; with button 1 inactive they become 400, and with
            // buttons 0, 1 and 2 all inactive 200.
            var grid = Open().transform.Find("Buttons").GetComponent<GridLayoutGroup>();
            Assert.Equal(300f, grid.cellSize.x);

            var buttons = grid.transform.Cast<Transform>().ToArray();
            buttons[1].gameObject.SetActive(false);
            EngineHost.RunFrame();
            Assert.Equal(400f, grid.cellSize.x);

            // A width set by hand stays at zero after a frame in which the active count does not
            // change.
            grid.cellSize = Vector2.zero;
            EngineHost.RunFrame();
            Assert.Equal(0f, grid.cellSize.x);

            buttons[0].gameObject.SetActive(false);
            buttons[2].gameObject.SetActive(false);
            EngineHost.RunFrame();
            Assert.Equal(200f, grid.cellSize.x);
        }
    }
}
