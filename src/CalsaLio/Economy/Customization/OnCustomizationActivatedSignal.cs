using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// Call when customization item was equipped
    /// <seealso cref="IEconomyModel.OnCustomizationActivated"/>
    /// </summary>
    public class OnCustomizationActivatedSignal : HSignal<CustomizationID>
    {
        
    }
}
