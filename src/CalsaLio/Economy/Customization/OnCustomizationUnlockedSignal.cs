using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// Call when customization item was unlocked
    /// <seealso cref="IEconomyModel.OnCustomizationUnlocked"/>
    /// </summary>
    public class OnCustomizationUnlockedSignal : HSignal<CustomizationID>
    {
    }
}
