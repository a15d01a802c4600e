using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals {
    /// <summary>
    /// Sent when a fullscreen ad starts showing.
    /// </summary>
    public class OnAdShowSignal : HSignal<AdShowData> { }
}
