namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// How many times this game offered to continue.
    /// </summary>
    public class ContinueAnalyticsModel
    {
        public int Offers { get; set; }
    }
}
