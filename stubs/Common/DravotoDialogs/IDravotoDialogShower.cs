// Stand-in for the maker's Common library: shows a message dialog.
namespace Common.DravotoDialogs
{
    public interface IDravotoDialogShower
    {
        void Show(string title, string text, DravotoDialogIcon icon);
    }
}
