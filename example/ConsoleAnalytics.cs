/*
 * Prints the type name of each analytics event it receives, after the prefix "Analytics: ".
 */
using System;
using Analytics;

namespace Example
{
    public class ConsoleAnalytics : IAnalytics
    {
        public void HandleEvent(IAnalyticsEvent analyticsEvent) => Console.WriteLine("Analytics: " + analyticsEvent.GetType().Name);
    }
}
