/*
 * Checks three things: analytics events copy the player's state at the moment they are built and
 * are appended to Analytics.log, the Firebase app object survives a restart, and the rate window's
 * thumbs-down leads to the feedback window, each of whose two exits logs its own event. The tests
 * drive the scene through the helpers inherited from SceneTest, such as Get, Tap, Restart and the
 * captured logs.
 */
using System.IO;
using System.Linq;
using CalsaLio.Analytics;
using CalsaLio.Economy;
using CalsaLio.Feedback.API;
using CalsaLio.Firebase;
using CalsaLio.GameplayUI.Rater.API;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Analytics events, the Firebase app and the rate and feedback windows.</summary>
    public class AnalyticsTests : SceneTest
    {
        /// <summary>
        /// Single throws if the key is missing or appears twice, so a duplicated parameter fails
        /// the test just as a missing one does.
        /// </summary>
        private static object Value(AnalyticsEvent analyticsEvent, string parameter) =>
            analyticsEvent.Parameters.Single(p => p.Key == parameter).Value;

        [Fact]
        public void AnEventCarriesThePlayersStateAtTheMomentItIsMade()
        {
            // One tap and its follow-up play is what makes taps, games and best_score read 1
            // further down.
            Tap(1f);
            Get<IEconomyModel>().SoftCurrency = 40;
            var factory = Get<AnalyticsEventFactory>();

            // Both events come from one factory. before is built at a balance of 40 and still
            // reads 40 after the balance drops to 10, so parameters hold values copied at creation
            // and not live reads.
            var before = factory.CreateEvent("restart");
            Get<IEconomyModel>().SoftCurrency = 10;
            var after = factory.CreateEvent("restart");
            // Only the second event is logged, and its line is the one looked for in Analytics.log
            // at the end.
            Get<IAnalyticsService>().LogEvent(after);

            // Assert.Equal on sequences also compares order, so the order of the keys is part of
            // what is checked.
            Assert.Equal(new[] { "sku", "id", "id_type", "sessions", "avatar_id", "nickname", "online", "chips", "best_score", "taps",
                "games", "gifts_claimed", "chips_added", "chips_spent", "rewards", "ads_status", "level", "stage" }, before.Parameters.Select(p => p.Key));
            Assert.Equal("example-game", Value(before, "sku"));
            Assert.Equal(HFirebaseAuth.Instance.CurrentUser.UserId, Value(before, "id"));
            Assert.Equal("anonymous", Value(before, "id_type"));
            Assert.Equal(1, Value(before, "sessions"));
            Assert.Equal("Player", Value(before, "nickname"));
            Assert.Equal(40, Value(before, "chips"));
            Assert.Equal(10, Value(after, "chips"));
            Assert.Equal(1, Value(before, "best_score"));
            Assert.Equal(1f, Value(before, "taps"));
            Assert.Equal(1, Value(before, "games"));
            // The balance went 0 → 40 → 10, which counts as 40 added and 40 − 10 = 30 spent.
            Assert.Equal(40, Value(after, "chips_added"));
            Assert.Equal(30, Value(after, "chips_spent"));
            Assert.Equal(true, Value(before, "ads_status"));
            Assert.Equal(1, Value(before, "level"));
            // The leading newline requires the restart entry to begin after an earlier line, as
            // event name followed by key=value pairs with sku first.
            Assert.Contains("\nrestart sku=example-game", File.ReadAllText("Analytics.log"));
        }

        [Fact]
        public void TheFirebaseAppIsMadeOnce()
        {
            var app = HFirebaseApp.Instance;
            Assert.NotNull(app);
            Assert.NotNull(HFirebaseAuth.Instance.CurrentUser);
            // Restart rebuilds the scene. The instance must stay the same object, and the second
            // attempt to create the app is reported as an error.
            Restart();
            Assert.Same(app, HFirebaseApp.Instance);
            Assert.Contains("Error: [HFirebaseApp] FirebaseApp already exists.", logs);
        }

        [Fact]
        public void TheRateButtonsThumbsDownOpensTheFeedbackWindowWhichMailsTheStudioOrClosesAndLogsWhich()
        {
            GameScene.Click("RaterButton", 0);
            EngineHost.RunFrame();
            var rate = Object.FindObjectOfType<RateWindow>();
            Assert.Equal("clicked ThumbsDownButton", GameScene.Click("ThumbsDownButton", 0));
            EngineHost.RunFrame();
            // A destroyed UnityEngine.Object converts to false, so this checks that the
            // thumbs-down destroyed the rate window once the frame ran.
            Assert.False(rate);
            var window = Object.FindObjectOfType<FeedbackWindow>();
            Assert.Equal("clicked SendFeedbackButton", GameScene.Click("SendFeedbackButton", 0));
            EngineHost.RunFrame();

            // Single requires the mailto link to be opened exactly once for one send.
            var mail = logs.Single(l => l.StartsWith("OpenURL: mailto:"));
            Assert.StartsWith("OpenURL: mailto:feedback@studio.example?subject=Feedback%20to%20Game&body=We%20always%20strive", mail);
            // No space may appear after the prefix, so the subject and body must be
            // percent-encoded.
            Assert.DoesNotContain(" ", mail.Substring("OpenURL: ".Length));
            Assert.Contains("[Analytics] feedback", logs);
            Assert.False(window);

            // The second pass closes the window instead of sending, which must log "later" and
            // still destroy the window.
            GameScene.Click("RaterButton", 0);
            EngineHost.RunFrame();
            GameScene.Click("ThumbsDownButton", 0);
            EngineHost.RunFrame();
            window = Object.FindObjectOfType<FeedbackWindow>();
            GameScene.Click("CloseFeedbackWindowButton", 0);
            EngineHost.RunFrame();
            Assert.Contains("[Analytics] later", logs);
            Assert.False(window);
        }
    }
}
