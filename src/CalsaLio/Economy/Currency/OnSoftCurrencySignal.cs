/*
 * Declares a signal whose dispatches carry a single int payload.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    public class OnSoftCurrencySignal : HSignal<int>
    {

    }
}
