using System.Text.RegularExpressions;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs the event named after the signal, e.g. "game_start" for GameStartSignal.
    /// </summary>
    public class LogSignalCommand<T> : HCommand
    {
        private static readonly string eventName = Regex.Replace(typeof(T).Name.Replace("Signal", ""), "(?<!^)([A-Z])", "_$1").ToLowerInvariant();

        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;

        public override void Execute() => analytics.LogEvent(factory.CreateEvent(eventName));
    }
}
