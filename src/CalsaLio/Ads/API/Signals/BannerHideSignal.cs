using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals {
    /// <summary>
    /// Sent when the banner goes.
    /// </summary>
    public class BannerHideSignal : HSignal { }
}
