// Stand-in for the maker's Analytics library.
namespace Analytics
{
    public interface IAnalyticsEvent
    {
    }
}
