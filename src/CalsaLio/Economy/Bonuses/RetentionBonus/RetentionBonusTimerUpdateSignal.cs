/*
 * Declares a signal whose dispatches carry a single int payload.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusTimerUpdateSignal : HSignal<int>
    {
        
    }
}
