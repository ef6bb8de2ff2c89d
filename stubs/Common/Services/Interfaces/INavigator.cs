// Stand-in for the maker's Common library: the WPF window host, handed in by the application.
using System;

namespace Common.Services.Interfaces
{
    public interface INavigator
    {
        void NavigateTo(object viewModel);
        void Close(object viewModel);
        void Close(Type viewModelType);
        event Action<object> WindowShown;
    }
}
