using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals {
    /// <summary>
    /// Sent when a banner is clicked.
    /// </summary>
    public class BannerClickSignal : HSignal<AdShowData> { }
}
