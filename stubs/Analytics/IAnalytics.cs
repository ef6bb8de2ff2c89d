// Stand-in for the maker's Analytics library: receives the application's analytics events.
namespace Analytics
{
    public interface IAnalytics
    {
        void HandleEvent(IAnalyticsEvent analyticsEvent);
    }
}
