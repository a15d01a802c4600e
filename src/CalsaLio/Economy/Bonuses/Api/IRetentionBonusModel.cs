using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.Api
{
    /// <summary>
    /// The bonus for coming back: the next one and the time until it is given.
    /// </summary>
    public interface IRetentionBonusModel
    {
        RetentionBonusTimerUpdateSignal OnTimerUpdate { get; }
        RetentionBonusChangedSignal OnChangeBonus { get; }
        int SecondsToCollect { get; }

        /// <summary>
        /// The next bonus, or null when none is left.
        /// </summary>
        IBonusData GetBonusData();

        /// <summary>
        /// Starts counting down, and gives the bonus that is due.
        /// </summary>
        void Init();
    }
}
