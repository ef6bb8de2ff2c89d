/*
 * Navigator that records the view models it shows and the view models or types it closes, without
 * opening windows. NavigateTo raises WindowShown after recording, so a listener sees the list
 * already updated.
 */
using System;
using System.Collections.Generic;
using Common.Services.Interfaces;

namespace Monetization.Tests.Doubles
{
    public class RecordingNavigator : INavigator
    {
        public readonly List<object> Shown = new List<object>();
        public readonly List<object> Closed = new List<object>();

        public void NavigateTo(object viewModel)
        {
            Shown.Add(viewModel);
            WindowShown?.Invoke(viewModel);
        }

        public void Close(object viewModel) => Closed.Add(viewModel);
        public void Close(Type viewModelType) => Closed.Add(viewModelType);
        public event Action<object> WindowShown;
    }
}
