/*
 * A console window host. NavigateTo records the view model as Current, prints its type name and
 * raises WindowShown; both Close overloads only print and leave Current unchanged.
 */
using System;
using Common.Services.Interfaces;

namespace Example
{
    public class ConsoleNavigator : INavigator
    {
        /// <summary>
        /// Program casts this to PackStateViewModel after ShowOffer.
        /// </summary>
        public object Current { get; private set; }

        public void NavigateTo(object viewModel)
        {
            Current = viewModel;
            Console.WriteLine("Window opened: " + viewModel.GetType().Name);
            WindowShown?.Invoke(viewModel);
        }

        public void Close(object viewModel) => Console.WriteLine("Window closed: " + viewModel.GetType().Name);
        public void Close(Type viewModelType) => Console.WriteLine("Window closed: " + viewModelType.Name);
        public event Action<object> WindowShown;
    }
}
