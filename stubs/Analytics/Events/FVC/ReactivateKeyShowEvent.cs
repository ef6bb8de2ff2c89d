// Stand-in for the maker's Analytics library.
namespace Analytics.Events.FVC
{
    public class ReactivateKeyShowEvent : IAnalyticsEvent
    {
    }
}
