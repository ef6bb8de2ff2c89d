// Stand-in for the maker's Common library: runs an action on the thread the executor chooses.
using System;

namespace Common.Tools
{
    public interface IExecutor
    {
        void Execute(Action action);
        void Execute(Action<object> action, object parameter);
    }
}
