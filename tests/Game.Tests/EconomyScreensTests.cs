/*
 * Covers the customization shop, the soft currency views and the retention bonus through the
 * running scene. Windows are built through WindowFactory and read back through their child views.
 * The retention bonus is controlled by writing its next-due time into PlayerPrefs before a
 * restart. Balances are set directly on IEconomyModel so that purchases and rewards can be checked
 * as exact differences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Customization;
using CalsaLio.Statistics.API;
using CalsaLio.Windows.Factory;
using Play;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>The shop window, the soft currency views and the retention bonus.</summary>
    public class EconomyScreensTests : SceneTest
    {
        /// <summary>
        /// Builds the window through the factory, shows it, and lets 0.3 s of play pass before the
        /// caller reads its views. Each call opens another window.
        /// </summary>
        private static CustomizationWindow OpenShop()
        {
            var window = Get<WindowFactory>().CreateWindow(new CustomizationWindowConstructor());
            window.Show();
            Wait(0.3f);
            return window;
        }

        /// <summary>
        /// Single requires each item id to be on exactly one button in the whole scene.
        /// </summary>
        private static CustomizationItemButton Item(string id) =>
            Object.FindObjectsOfType<CustomizationItemButton>().Single(b => b.ID.itemID == id);

        /// <summary>
        /// Passing true also finds inactive children, so a hidden part is found and reported as not
        /// shown. activeInHierarchy also counts a part under a hidden parent as hidden.
        /// </summary>
        private static bool Shown(CustomizationItemButton item, string part) =>
            item.GetComponentsInChildren<Transform>(true).Single(t => t.name == part).gameObject.activeInHierarchy;

        /// <summary>The next run, with the retention bonus due.</summary>
        private static void RestartWithBonusDue()
        {
            // Writes the due time as UTC ticks one second in the past, formatted in the invariant
            // culture, so the next run reads the bonus as already due.
            PlayerPrefs.SetString("CalsaLio.RetentionBonus.nextBonusTime", DateTime.UtcNow.AddSeconds(-1).Ticks.ToString(CultureInfo.InvariantCulture));
            Restart();
        }

        [Fact]
        public void TheCurrencyLabelFollowsTheBalanceAndHidesByConfig()
        {
            var label = OpenShop().GetComponentInChildren<CalsaLio.GameplayUI.Currency.SoftCurrencyView>().GetComponent<Text>();
            Assert.Equal("0", label.text);
            Get<IEconomyModel>().SoftCurrency = 70;
            // The label changes with the balance while the window stays open.
            Assert.Equal("70", label.text);

            // The flag takes effect when a window opens, so a second shop is opened after setting
            // it.
            Get<IConfigService>().GetConfig<EconomyConfig>().shouldHideSoftCurrency = true;
            var hidden = OpenShop();
            Assert.False(hidden.transform.Find("Header/Balance").gameObject.activeSelf);
            Assert.False(hidden.transform.Find("Header/Coin").gameObject.activeSelf);
        }

        [Fact]
        public void TheShopListsTheItemsAndSellsThemForEnoughCurrency()
        {
            // Strips "(Clone)" from each row name and counts its item buttons. Click indexes
            // follow this order: 0–2 in the first category, 3–4 in the last.
            var list = OpenShop().listTransform.Cast<Transform>().Select(t => t.name.Replace("(Clone)", "") + ":" + t.GetComponentsInChildren<CustomizationItemButton>().Length);
            Assert.Equal(new[] { "Category:3", "Line:0", "Category:2" }, list);
            Assert.True(Shown(Item("Classic"), "Worn"));
            Assert.False(Shown(Item("Classic"), "Price"));
            Assert.True(Shown(Item("Gold"), "Price"));
            Assert.Equal("100", Item("Gold").GetComponentsInChildren<Text>().Single().text);
            Assert.True(Shown(Item("Neon"), "Bonus"));
            Assert.False(Shown(Item("Neon"), "Description"));

            // Neon carries the Bonus mark and stays locked even with 500, so this item is not sold
            // for currency.
            Get<IEconomyModel>().SoftCurrency = 500;
            GameScene.Click("CustomizationItemButton", 2);
            Assert.Equal(500, Get<IEconomyModel>().SoftCurrency);
            Assert.False(Item("Neon").IsUnlocked);

            // Gold costs 100: 120 − 100 = 20. Buying also equips it, which moves the Worn mark off
            // Classic.
            Get<IEconomyModel>().SoftCurrency = 120;
            GameScene.Click("CustomizationItemButton", 1);
            Assert.Equal(20, Get<IEconomyModel>().SoftCurrency);
            Assert.True(Item("Gold").IsUnlocked);
            Assert.True(Shown(Item("Gold"), "Worn"));
            Assert.False(Shown(Item("Classic"), "Worn"));

            // Comet at index 4 with only 20 left is not bought, the balance is unchanged, and the
            // "locked" sound plays.
            GameScene.Click("CustomizationItemButton", 4);
            Assert.Equal(20, Get<IEconomyModel>().SoftCurrency);
            Assert.False(Item("Comet").IsUnlocked);
            Assert.Contains("locked", PlayingSounds());
        }

        [Fact]
        public void TheRetentionBonusCountsDownAndGivesCurrencyThenItsItemWithTheRewardWindow()
        {
            var bonus = Get<IRetentionBonusModel>();
            var seconds = new List<int>();
            // Collects every value the countdown reports.
            bonus.OnTimerUpdate.AddListener(seconds.Add);
            Assert.Equal(100, bonus.GetBonusData().Amount);
            Wait(1.5f);
            // Real time must pass as well as game time, because the due time is kept as wall-clock
            // UTC ticks.
            Thread.Sleep(1100);
            Wait(1.5f);
            Assert.InRange(seconds.First(), 298, 300);
            Assert.True(seconds.Last() < seconds.First());

            // The first due bonus pays 100 and puts Neon among the bonus items.
            RestartWithBonusDue();
            Assert.Equal(100, Get<IEconomyModel>().SoftCurrency);
            Assert.True(Get<IBonusesModel>().IsItemInBonuses(new CustomizationID("Skins", "Neon")));

            // The second due bonus hands over Neon itself: it is equipped and removed from the
            // bonus items, and the reward window shows its icon. The claimed count of 2 carries
            // across restarts.
            RestartWithBonusDue();
            var neon = new CustomizationID("Skins", "Neon");
            Assert.Equal("Neon", Get<IEconomyModel>().GetActiveCustomizationItemID("Skins"));
            Assert.False(Get<IBonusesModel>().IsItemInBonuses(neon));
            var reward = Object.FindObjectOfType<RetentionBonusWindow>();
            Assert.Same(Get<IEconomyModel>().GetCustomizationIcon(neon), reward.GetComponentInChildren<Image>().sprite);
            Assert.Equal(2, Get<IEconomyStatistics>().RetentionBonusesClaimed);

            // After this due restart the model has no bonus left: there is no data and nothing to
            // count down.
            RestartWithBonusDue();
            Assert.Null(Get<IRetentionBonusModel>().GetBonusData());
            Assert.Equal(0, Get<IRetentionBonusModel>().SecondsToCollect);
        }

        [Fact]
        public void AFinishedCurrencyAdGivesTheBonusCurrencyAndASkippedOneNothing()
        {
            OpenShop();
            // Index 1 of the editor ad buttons skips the ad and index 0 finishes it. Only a
            // finished ad pays the 50.
            GameScene.Click("CurrencyBonusButton", 0);
            GameScene.Click("EditorAdButton", 1);
            Assert.Equal(0, Get<IEconomyModel>().SoftCurrency);

            GameScene.Click("CurrencyBonusButton", 0);
            GameScene.Click("EditorAdButton", 0);
            Assert.Equal(50, Get<IEconomyModel>().SoftCurrency);
        }
    }
}
