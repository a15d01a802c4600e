/*
 * Where analytics events go; AnalyticsService appends each one to a log file.
 */
namespace CalsaLio.Analytics
{
    public interface IAnalyticsService
    {
        void LogEvent(AnalyticsEvent analyticsEvent);
    }
}
