/*
 * Runs the root context's statistics, economy model and window factory in a freshly loaded scene,
 * each test starting from the state the SceneTest constructor builds. Figures and purchases made
 * in one run are checked again after Restart, which reloads the scene in the same working folder
 * so that only saved values carry over. Every model is fetched again through Get after a restart,
 * because the earlier reference belongs to the context that was torn down.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Statistics.API;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Statistics, the economy model and windows, as the root context starts them.</summary>
    public class ModelsTests : SceneTest
    {
        [Fact]
        public void LifetimeFiguresAreKeptForTheNextRunAndSessionFiguresFollowTheGame()
        {
            // One tap starts the first game and the second of waiting lets it run, so both
            // counters see exactly one game and the start time lands just after the opening frame.
            Tap(1f);
            var lifetime = Get<ILifetimeStatistics>();
            var session = Get<ISessionStatistics>();
            Assert.Equal(1, lifetime.GamesPlayed);
            Assert.Equal(1, session.GamesPlayed);
            Assert.Equal(1, lifetime.CurrentLevel);
            Assert.InRange(session.LastGameStartTime, 0.01f, 0.1f);

            // With every other enemy removed, the one spawned on the path is the only thing the
            // 0.3 second jump can hit; Skip then declines the continue offer so the game ends and
            // its duration, about 1 + 0.3 seconds of play, is recorded.
            ClearEnemies();
            Spawn("Prefabs/EnemySmall", OnPath(0));
            Tap(0.3f);
            Get<CalsaLio.GameplayUI.Continue.ContinueModel>().Skip();
            Assert.Equal(1, session.DeathsAndLevelsCount);
            Assert.InRange(session.LastGameDuration, 1f, 1.5f);
            Assert.Equal(0, session.CurrentStage);

            // Lifetime figures survive the reload while session figures start over: two scene
            // loads give SessionsCount 2, the two taps give TapsCount 2 as an unsigned value, and
            // the new session has played no games.
            Restart();
            lifetime = Get<ILifetimeStatistics>();
            Assert.Equal(1, lifetime.GamesPlayed);
            Assert.Equal(2, lifetime.SessionsCount);
            Assert.Equal(2u, lifetime.TapsCount);
            Assert.Equal(1, lifetime.CurrentLevel);
            Assert.Equal(0, Get<ISessionStatistics>().GamesPlayed);
        }

        [Fact]
        public void ItemsAreBoughtWithSoftCurrencyWornOneACategoryAndKeptForTheNextRun()
        {
            // The listeners record every event in order, so the assertion below also checks that a
            // failed unlock sends nothing else and that a purchase reports the unlock before the
            // new balance and the activation last.
            var economy = Get<IEconomyModel>();
            var gold = new CustomizationID("Skins", "Gold");
            var sent = new List<string>();
            economy.OnSoftCurrency.AddListener(amount => sent.Add("currency " + amount));
            economy.OnCustomizationUnlocked.AddListener(id => sent.Add("unlocked " + id));
            economy.OnCustomizationActivated.AddListener(id => sent.Add("activated " + id));
            economy.OnCustomizationUnlockFailed.AddListener(id => sent.Add("failed " + id));
            Assert.Equal("Classic", economy.GetActiveCustomizationItemID("Skins"));
            Assert.Equal("Dust", economy.GetActiveCustomizationItemID("Trails"));

            // 120 coins are not enough for Neon but are for Gold: buying Gold leaves 20, so Gold
            // costs 100, and only the Skins category changes while Trails keeps Dust.
            economy.SoftCurrency = 120;
            economy.SetActiveCustomizationItem(new CustomizationID("Skins", "Neon"));
            economy.SetActiveCustomizationItem(gold);

            Assert.Equal(new[] { "currency 120", "failed Skins/Neon", "unlocked Skins/Gold", "currency 20", "activated Skins/Gold" }, sent);
            Assert.Equal("Gold", economy.GetActiveCustomizationItemID("Skins"));
            Assert.Equal("Dust", economy.GetActiveCustomizationItemID("Trails"));

            Restart();
            economy = Get<IEconomyModel>();
            Assert.Equal(20, economy.SoftCurrency);
            Assert.True(economy.IsCustomizationItemUnlocked(gold));
            Assert.Equal("Gold", economy.GetActiveCustomizationItemID("Skins"));
            // Added counts every coin ever granted across runs, 120 then 30 for 150, while spent
            // holds the 100 paid for Gold.
            economy.SoftCurrency += 30;
            Assert.Equal(150, Get<IEconomyStatistics>().SoftCurrencyBalance.added);
            Assert.Equal(100, Get<IEconomyStatistics>().SoftCurrencyBalance.spent);

            // A category with no items yet gets no default item and stops none of the others.
            Get<CalsaLio.Config.IConfigService>().GetConfig<EconomyConfig>().AddEmptyCategory();
            // Init is run again after the config gains a category with no items, and that category
            // reports an empty ID instead of stopping the others.
            economy.Init();
            Assert.Empty(economy.GetActiveCustomizationItemID("New Category"));
        }

        [Fact]
        public void AWindowIsMadeFromItsPrefabBuiltShownAndClosedByItsButton()
        {
            var factory = Get<WindowFactory>();
            var icon = Resources.Load<Sprite>("Art/Item");

            // The second of waiting lets the opening animation turn the rosette away from its
            // identity rotation before the sprite and parent are checked.
            var window = factory.CreateWindow(new RetentionBonusWindowConstructor(icon));
            window.Show();
            Wait(1f);
            Assert.Same(icon, window.GetComponentInChildren<Image>().sprite);
            Assert.Equal("Root", window.transform.parent.name);
            Assert.False(window.transform.Find("RightRosette").localRotation.Equals(Quaternion.identity));

            // The window is destroyed on the frame after the click, so Unity's overloaded bool
            // conversion makes it test false.
            window.GetComponentInChildren<CloseWindowButton>().MyButton.onClick.Invoke();
            EngineHost.RunFrame();
            Assert.False(window);
            Assert.Contains("tap", PlayingSounds());

            // Built without an icon, the window is removed by the next frame without being shown.
            var empty = factory.CreateWindow(new RetentionBonusWindowConstructor());
            EngineHost.RunFrame();
            Assert.False(empty);
        }
    }
}
