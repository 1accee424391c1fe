using Microsoft.UI.Dispatching;
using Microsoft.UI.Xaml;
using Microsoft.Windows.AppLifecycle;
using System.Runtime.InteropServices;

namespace TalroNix.WinUI;

/// <summary>
/// Custom entry point that sets up the WinUI dispatcher before creating the app.
/// </summary>
public static class Program
{
    // Do not change or move this call.
    // This will call a method within the Microsoft.ui.xaml.dll module to verify package identity.
    [DllImport("Microsoft.ui.xaml.dll")]
    private static extern void XamlCheckProcessRequirements();

    [STAThread]
    static void Main(string[] args)
    {
        XamlCheckProcessRequirements();

        WinRT.ComWrappersSupport.InitializeComWrappers();
        Application.Start((p) =>
        {
            // Binds async continuations to the UI thread's dispatcher queue, so awaits resume on
            // the UI thread.
            var context = new DispatcherQueueSynchronizationContext(DispatcherQueue.GetForCurrentThread());
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            new App();
        });
    }
}
