/*
 * Declares a signal whose dispatches carry an IBonusData payload.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusChangedSignal: HSignal<IBonusData>
    {
        
    }
}
