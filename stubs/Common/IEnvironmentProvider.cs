// Stand-in for the maker's Common library: tells which server environment the application uses.
namespace Common
{
    public interface IEnvironmentProvider
    {
        ApplicationEnvironment GetEnvironment();
    }
}
