/*
 * Runs actions on the WPF application's dispatcher thread without blocking the caller. Each
 * Execute starts a delegate asynchronously through BeginInvoke, and that background call waits on
 * Dispatcher.Invoke until the action has run on the UI thread.
 */
using System;
using System.Windows;
using Common.Tools;

namespace Monetization.Packs
{
    public class AsyncExecutor : IExecutor
    {
        public void Execute(Action action)
        {
            new Action(() =>
            {
                Application.Current.Dispatcher.Invoke(action);
            }).BeginInvoke(null, null);
        }

        public void Execute(Action<object> action, object parameter)
        {
            new Action<object>(p =>
            {
                Application.Current.Dispatcher.Invoke(action, p);
            }).BeginInvoke(parameter, null, null);
        }
    }
}
