using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals {
    /// <summary>
    /// Sent when a fullscreen ad ends, with how it ended.
    /// </summary>
    public class OnAdCompleteSignal : HSignal<AdResultData> { }
}
