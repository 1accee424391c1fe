/*
 * Starts the app as the example host does, on a fresh or given data folder with an immediate
 * dispatcher. It gives tests the view model, window and services, plus the web content, its web
 * view, the popup currently shown and a way to raise navigation events.
 */
using TalroNix;
using TalroNix.Utils;
using TalroNix.ViewModels;
using TalroNix.Views;
using WinUIHost;
using Xunit;

// The tests share the environment's database folder, Application.Current and the one popup slot.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalroNix.Tests;

/// <summary>
/// The app started as examples/Host starts it, on a database folder of the test's own.
/// </summary>
internal record TestApp(MainViewModel ViewModel, MauiWinUIWindow Window, IServiceProvider Services)
{
    public static TestApp Start(string dataHome = null)
    {
        // On Linux .NET resolves LocalApplicationData from XDG_DATA_HOME, so a start without a
        // folder gets a new, empty database.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome ?? Directory.CreateTempSubdirectory().FullName);
        DispatcherProvider.SetCurrent(new ImmediateDispatcherProvider());
        // Clears a popup left open by an earlier test; the slot is static, and a filled slot
        // blocks new popups.
        ParentPopupAdapter.parentPopup = null;

        var mauiApp = MauiProgram.CreateMauiApp();
        mauiApp.Services.GetRequiredService<IApplication>().CreateWindow(null);
        var viewModel = (MainViewModel)mauiApp.Services.GetRequiredService<MainPage>().BindingContext;
        var window = new MauiWinUIWindow();
        viewModel.Init(window);
        return new TestApp(viewModel, window, mauiApp.Services);
    }

    public WebViewContent Screen => ViewModel.WebViewContent.content;

    public WebView WebView => Screen.FindByName<WebView>("webView");

    /// <summary>
    /// Null when no popup is open.
    /// </summary>
    public static View PopupShown => ((ParentPopupViewModel)ParentPopupAdapter.parentPopup?.BindingContext)?.PopupContent;

    public void Navigated(string url, WebNavigationResult result = WebNavigationResult.Success) =>
        ((IWebViewController)WebView).SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, WebView.Source, url, result));
}
