/*
 * Builds an analytics event under a caller-given name and attaches a fixed set of parameters. The
 * values are read from injected services at the moment of the call: the configured SKU, user
 * identity, profile, connectivity, currency, score, lifetime and session statistics, and ad flags.
 * Nothing is cached between calls.
 */
using JetBrains.Annotations;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Auth;
using CalsaLio.Statistics.API;
using CalsaLio.Profile;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Score;
using CalsaLio.Ads.API.Models;
using CalsaLio.Database;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// Marks the class as created by the container, so the IDE does not flag it as unused.
    /// </summary>
    [UsedImplicitly]
    public class AnalyticsEventFactory
    {
        /// <summary>
        /// These fields stay unset until the container injects them, so CreateEvent needs injection
        /// to have run first.
        /// </summary>
        [Inject] IAuthService auth;
        [Inject] ILifetimeStatistics lifetimeStats;
        [Inject] ISessionStatistics sessionStatistics;
        [Inject] IEconomyStatistics economyStats;
        [Inject] IProfileModel profile;
        [Inject] IConfigService config;
        [Inject] IEconomyModel economy;
        [Inject] IScoreModel score;
        [Inject] IAdsEnabledModel adsModel;
        /// <summary>
        /// Each Parameter call chains on the event, and the online flag comes from a static monitor
        /// rather than an injected service.
        /// </summary>
        public AnalyticsEvent CreateEvent(string eventName)
        {
            
            // Taps go out as a float, so counts above 16,777,216 are no longer sent exactly.
            return AnalyticsEvent.Create(eventName)
                .Parameter("sku", config.GetConfig<AnalyticsConfig>().HBI.Sku)
                .Parameter("id", auth.UserID)
                .Parameter("id_type", auth.GetUserIDType())
                .Parameter("sessions", lifetimeStats.SessionsCount)
                .Parameter("avatar_id", profile.Avatar)
                .Parameter("nickname", profile.Nickname)
                .Parameter("online", ConnectionMonitor.IsConnected)
                .Parameter("chips", economy.SoftCurrency)
                .Parameter("best_score", score.BestScore)
                .Parameter("taps", lifetimeStats.TapsCount)
                .Parameter("games", lifetimeStats.GamesPlayed)
                .Parameter("gifts_claimed", economyStats.RetentionBonusesClaimed)
                .Parameter("chips_added", economyStats.SoftCurrencyBalance.added)
                .Parameter("chips_spent", economyStats.SoftCurrencyBalance.spent)
                .Parameter("rewards", adsModel.AreRewardedAdsEnabled)
                .Parameter("ads_status", adsModel.AreAdsEnabled)
                .Parameter("level", lifetimeStats.CurrentLevel)
                .Parameter("stage", sessionStatistics.CurrentStage);
        }
    }
}
