// Stand-in for the maker's Common library.
namespace Common.DravotoDialogs
{
    public enum DravotoDialogIcon
    {
        INFORMATION,
        ERROR
    }
}
