/*
 * Gives the configured bonuses in order, each once a saved due time has passed, so time spent with
 * the game closed counts. Init starts a coroutine that reports the seconds left every real second
 * and collects the current bonus at zero. Collecting pays the bonus out through a strategy, counts
 * it in the statistics, and shows a window for items. It then advances the saved index and sets
 * the next due time a full wait from now. The loop ends once the index runs past the config.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Gives the configured bonuses one after another, each once its wait has passed on the clock,
    /// also while the game was closed; an item bonus shows the reward window with its icon.
    /// </summary>
    public class RetentionBonusModel : IRetentionBonusModel, IBonusesModel
    {
        private const string KEY_BASE = "CalsaLio.RetentionBonus.";

        [Inject] public RetentionBonusTimerUpdateSignal OnTimerUpdate { get; private set; }
        [Inject] public RetentionBonusChangedSignal OnChangeBonus { get; private set; }
        [Inject] private IConfigService configService;
        [Inject] private IEconomyModel economy;
        [Inject] private IEconomyStatistics economyStatistics;
        [Inject] private WindowFactory windowFactory;

        private readonly IntPP nextBonusIndex = new IntPP(KEY_BASE + "nextBonusIndex", 0);

        private RetentionBonusConfig Config => configService.GetConfig<RetentionBonusConfig>();

        /// <summary>
        /// Saved as the clock's ticks; the first bonus waits from the first start.
        /// </summary>
        private DateTime NextBonusTime
        {
            get
            {
                // On the first read nothing is saved yet, so the due time starts a full wait from
                // now.
                if (!HPlayerPrefs.HasKey(KEY_BASE + "nextBonusTime")) NextBonusTime = DateTime.UtcNow.AddSeconds(Config.SecondsBetweenBonuses);
                return new DateTime(long.Parse(HPlayerPrefs.GetString(KEY_BASE + "nextBonusTime", "0"), CultureInfo.InvariantCulture), DateTimeKind.Utc);
            }
            set => HPlayerPrefs.SetString(KEY_BASE + "nextBonusTime", value.Ticks.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Rounds up, so 2.3 seconds left shows as 3; an overdue time clamps to 0, and no bonus
        /// left also gives 0.
        /// </summary>
        public int SecondsToCollect => GetBonusData() == null ? 0 : Math.Max(0, (int)Math.Ceiling((NextBonusTime - DateTime.UtcNow).TotalSeconds));

        public IBonusData GetBonusData() => Config.GetBonus(nextBonusIndex);

        /// <summary>
        /// Checks only the bonuses not yet given: with 5 bonuses and index 3 it looks at 3 and 4.
        /// The Max keeps the count from going negative once the index is past the end.
        /// </summary>
        public bool IsItemInBonuses(CustomizationID id) =>
            Enumerable.Range(nextBonusIndex, Math.Max(0, Config.Count - nextBonusIndex))
                .Select(Config.GetBonus).OfType<ItemBonusData>().Any(bonus => bonus.customizationID.Equals(id));

        public void Init() => CoroutineManager.StartCoroutine(CountDown());

        /// <summary>
        /// Tells the seconds left once a second, and gives each bonus as it comes due.
        /// </summary>
        private IEnumerator CountDown()
        {
            while (GetBonusData() != null)
            {
                var seconds = SecondsToCollect;
                OnTimerUpdate.Dispatch(seconds);
                // After a long absence only one bonus is given here, since Collect sets the next
                // due time from now.
                if (seconds == 0) Collect();
                // Uses real time, so the countdown keeps running while game time is scaled or
                // paused.
                yield return new WaitForSecondsRealtime(1);
            }
        }

        private void Collect()
        {
            var bonus = GetBonusData();
            ICollectBonus strategy = bonus.Kind == BonusKind.Item ? (ICollectBonus)new CollectItemRetentionBonus() : new CollectSoftCurrencyRetentionBonus();
            strategy.Collect(bonus, economy);
            economyStatistics.RetentionBonusesClaimed += 1;

            if (bonus is ItemBonusData item)
            {
                windowFactory.CreateWindow(new RetentionBonusWindowConstructor(economy.GetCustomizationIcon(item.customizationID))).Show();
            }

            nextBonusIndex.Value += 1;
            // Measured from now, not from the old due time, so a late collect pushes every later
            // bonus back.
            NextBonusTime = DateTime.UtcNow.AddSeconds(Config.SecondsBetweenBonuses);
            OnChangeBonus.Dispatch(GetBonusData());
        }
    }
}
