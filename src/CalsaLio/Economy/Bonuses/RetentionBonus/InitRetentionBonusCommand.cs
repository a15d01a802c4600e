using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Starts the retention bonus once the economy is ready.
    /// </summary>
    public class InitRetentionBonusCommand : HCommand
    {
        [Inject] private IRetentionBonusModel retentionBonus;

        public override void Execute() => retentionBonus.Init();
    }
}
