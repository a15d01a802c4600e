using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals {
    /// <summary>
    /// Sent when a banner shows, with its height.
    /// </summary>
    public class BannerShowSignal : HSignal<AdShowData, float> { }
}
