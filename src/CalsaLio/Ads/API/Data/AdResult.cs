/*
 * Outcomes of a fullscreen ad; Failed ones are not counted as displayed.
 */
namespace CalsaLio.Ads.API.Data {
    public enum AdResult {
        Finished,
        Skipped,
        Failed
    }
}
