// Stand-in for the maker's Common library: shows the purchase success dialog.
namespace Common.DravotoDialogs
{
    public interface INotifyDialogShower
    {
        void Show();
    }
}
