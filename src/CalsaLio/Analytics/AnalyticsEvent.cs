/*
 * An event is built by chaining: Create names it, and each Parameter call appends a pair and
 * returns the same event. The ST extensions add the location tags.
 */
using System.Collections.Generic;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// An event's name and its parameters, in the order they were given.
    /// </summary>
    public class AnalyticsEvent
    {
        /// <summary>
        /// This is a list rather than a dictionary, so the order is kept and a name given twice
        /// appears twice.
        /// </summary>
        private readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// The constructor is private, so Create is the only way to make an event.
        /// </summary>
        private AnalyticsEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public IEnumerable<KeyValuePair<string, object>> Parameters => parameters;

        public static AnalyticsEvent Create(string name) => new AnalyticsEvent(name);

        /// <summary>
        /// The overloads limit values to string, int, float and bool. For example,
        /// Create("x").Parameter("a", 1).ST1("menu") holds a=1 and then st1=menu.
        /// </summary>
        public AnalyticsEvent Parameter(string name, string value) => Add(name, value);
        public AnalyticsEvent Parameter(string name, int value) => Add(name, value);
        public AnalyticsEvent Parameter(string name, float value) => Add(name, value);
        public AnalyticsEvent Parameter(string name, bool value) => Add(name, value);

        private AnalyticsEvent Add(string name, object value)
        {
            parameters.Add(new KeyValuePair<string, object>(name, value));
            return this;
        }
    }

    /// <summary>
    /// Where in the game an event comes from, from the widest place to the narrowest.
    /// </summary>
    public static class AnalyticsEventExtensions
    {
        /// <summary>
        /// These add st1, st2 and st3 as plain parameters; calling one twice adds two entries
        /// rather than replacing the first.
        /// </summary>
        public static AnalyticsEvent ST1(this AnalyticsEvent analyticsEvent, string value) => analyticsEvent.Parameter("st1", value);
        public static AnalyticsEvent ST2(this AnalyticsEvent analyticsEvent, string value) => analyticsEvent.Parameter("st2", value);
        public static AnalyticsEvent ST3(this AnalyticsEvent analyticsEvent, string value) => analyticsEvent.Parameter("st3", value);
    }
}
