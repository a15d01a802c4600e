using CalsaLio.Statistics.Structs;

namespace CalsaLio.Statistics.API
{
    /// <summary>
    /// Saved figures of the economy.
    /// </summary>
    public interface IEconomyStatistics
    {
        int RetentionBonusesClaimed { get; set; }
        SoftCurrencyBalance SoftCurrencyBalance { get; }

        /// <summary>
        /// Starts counting soft currency changes from the current balance.
        /// </summary>
        void Init();
    }
}
