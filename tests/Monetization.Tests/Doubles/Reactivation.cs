using System;
using System.Collections.Generic;
using Analytics;
using Common.DravotoDialogs;
using Common.Interfaces;

namespace Monetization.Tests.Doubles
{
    /// <summary>
    /// The activation server's side of a reactivation: answers each request with Body (or throws
    /// when it is null) and records the URLs, dialogs and analytics events.
    /// </summary>
    public class Reactivation : IWebClient, IDravotoDialogShower, IAnalytics
    {
        public string Body;
        public readonly List<Uri> Urls = new List<Uri>();
        public readonly List<string> Dialogs = new List<string>();
        public readonly List<IAnalyticsEvent> Events = new List<IAnalyticsEvent>();

        public string GetString(Uri url)
        {
            Urls.Add(url);
            return Body ?? throw new InvalidOperationException("unreachable");
        }

        public void Show(string title, string text, DravotoDialogIcon icon) => Dialogs.Add(icon + " " + title + ": " + text);
        public void HandleEvent(IAnalyticsEvent analyticsEvent) => Events.Add(analyticsEvent);
    }
}
