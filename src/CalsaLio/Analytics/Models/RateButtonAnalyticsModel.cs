namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// How many times the rate button was clicked in this game.
    /// </summary>
    public class RateButtonAnalyticsModel
    {
        public int Clicks { get; set; }
    }
}
