/*
 * An immutable record of one fullscreen ad's end, carried by OnAdCompleteSignal; commands read its
 * placement and result.
 */
namespace CalsaLio.Ads.API.Data {
    /// <summary>
    /// How a shown ad ended.
    /// </summary>
    public class AdResultData {
        public readonly AdPlacement placement;
        public readonly AdResult    result;
        /// <summary>
        /// The ad network's id, such as "mopub" from the MoPub services.
        /// </summary>
        public readonly string      provider;

        public AdResultData(AdPlacement placement, AdResult result, string provider) {
            this.placement = placement;
            this.result    = result;
            this.provider  = provider;
        }
    }
}
