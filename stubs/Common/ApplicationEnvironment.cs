// Stand-in for the maker's Common library.
namespace Common
{
    public enum ApplicationEnvironment
    {
        Production,
        Staging
    }
}
