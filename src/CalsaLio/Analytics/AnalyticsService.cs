using System.IO;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// Logs each event, a line with its name and parameters, to Analytics.log in the working folder.
    /// </summary>
    public class AnalyticsService : IAnalyticsService, IClearData
    {
        private const string LOG_FILE = "Analytics.log";

        public void LogEvent(AnalyticsEvent analyticsEvent)
        {
            var parameters = analyticsEvent.Parameters.Select(p => p.Key + "=" + p.Value);
            File.AppendAllText(LOG_FILE, analyticsEvent.Name + " " + string.Join(" ", parameters) + "\n");
            Debug.Log("[Analytics] " + analyticsEvent.Name);
        }

        public void ClearData() => File.Delete(LOG_FILE);
    }
}
