using System;
using Common.Tools;

namespace Example
{
    /// <summary>
    /// Runs each action at once on the calling thread: a console has no UI thread.
    /// </summary>
    public class SyncExecutor : IExecutor
    {
        public void Execute(Action action) => action();
        public void Execute(Action<object> action, object parameter) => action(parameter);
    }
}
