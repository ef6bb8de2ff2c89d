/*
 * Runs each action at once on the calling thread, so its effects are in place when Execute
 * returns.
 */
using System;
using Common.Tools;

namespace Monetization.Tests.Doubles
{
    public class SyncExecutor : IExecutor
    {
        public void Execute(Action action) => action();
        public void Execute(Action<object> action, object parameter) => action(parameter);
    }
}
