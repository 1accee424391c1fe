// Stand-in for the WinUI dispatcher: MAUI applies bindings through an IDispatcher, which only a platform
// provides. This one runs the work it is given at once, on the calling thread.
using Microsoft.Maui.Dispatching;

namespace WinUIHost;

public class ImmediateDispatcherProvider : IDispatcherProvider, IDispatcher
{
    public bool IsDispatchRequired => false;

    public IDispatcher GetForCurrentThread() => this;

    public bool Dispatch(Action action)
    {
        action();
        return true;
    }

    public bool DispatchDelayed(TimeSpan delay, Action action)
    {
        Task.Delay(delay).ContinueWith(_ => action());
        return true;
    }

    public IDispatcherTimer CreateTimer() => throw new NotSupportedException("No timers without a platform.");
}
