/*
 * Declares a signal whose dispatches carry the CustomizationID concerned.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    public class OnCustomizationUnlockFailedSignal : HSignal<CustomizationID>
    {
        
    }
}
