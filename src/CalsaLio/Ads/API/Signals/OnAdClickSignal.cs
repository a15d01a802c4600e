using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals {
    /// <summary>
    /// Sent when a fullscreen ad is clicked.
    /// </summary>
    public class OnAdClickSignal : HSignal<AdShowData> { }
}
