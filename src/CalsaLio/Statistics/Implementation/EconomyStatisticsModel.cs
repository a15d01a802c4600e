/*
 * Tracks how much soft currency has been added and spent. It listens to the economy's soft
 * currency changes and compares each new amount with the previous one. Init must run before any
 * change arrives, because it sets the starting amount and subscribes to changes.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Structs;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    public class EconomyStatisticsModel : IEconomyStatistics
    {
        private const string KEY_BASE = "CalsaLio.Statistics.";

        [Inject] private IEconomyModel economy;
		
        private int lastSoftCurrencyAmount;
		
        /// <summary>
        /// Each key is the shared prefix plus the field name, so renaming a field changes the
        /// stored key.
        /// </summary>
        private readonly IntPP retentionBonusesClaimed = new IntPP(KEY_BASE + nameof(retentionBonusesClaimed), 0);
        private readonly CustomPP<SoftCurrencyBalance> softCurrencyBalance = new CustomPP<SoftCurrencyBalance>(KEY_BASE + nameof(softCurrencyBalance), new SoftCurrencyBalance());
		
        public int RetentionBonusesClaimed
        {
            get => retentionBonusesClaimed;
            set => retentionBonusesClaimed.Value = value;
        }
		
        public SoftCurrencyBalance SoftCurrencyBalance
        {
            get => softCurrencyBalance;
            set => softCurrencyBalance.Value = value;
        }

        public void Init()
        {
            lastSoftCurrencyAmount = economy.SoftCurrency;
            economy.OnSoftCurrency.AddListener(OnSoftCurrencyChange);
        }

        private void OnSoftCurrencyChange(int amount)
        {
            // The balance is changed on a local copy and then written back through the setter.
            SoftCurrencyBalance data = SoftCurrencyBalance;
            int amountDiff = amount - lastSoftCurrencyAmount;

            // A difference of zero goes to the spent branch and adds 0. For example, a previous
            // amount of 100 and a new amount of 70 add 30 to spent.
            if (amountDiff > 0)
            {
                data.added += amountDiff;
            }
            else
            {
                data.spent += Mathf.Abs(amountDiff);
            }

            SoftCurrencyBalance = data;
            // Updating the reference amount after recording means the next change is measured only
            // from this amount.
            lastSoftCurrencyAmount = amount;
        }
    }
}
