// Stand-in for the WinUI window that MAUI's Windows build hosts a page in (Microsoft.Maui.MauiWinUIWindow)
// and for its AppWindow. Nothing is drawn: PressCloseButton raises Closing as the window's close button does.
using Microsoft.UI.Windowing;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Microsoft.UI.Windowing
{
    public class AppWindowClosingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class AppWindow
    {
        public event Windows.Foundation.TypedEventHandler<AppWindow, AppWindowClosingEventArgs>? Closing;

        /// <summary>
        /// Raises Closing; returns whether the window would close, that is no handler cancelled it.
        /// </summary>
        public bool PressCloseButton()
        {
            var args = new AppWindowClosingEventArgs();
            Closing?.Invoke(this, args);
            return !args.Cancel;
        }
    }
}

namespace Microsoft.Maui
{
    public class MauiWinUIWindow
    {
        public AppWindow AppWindow { get; } = new AppWindow();
    }
}
