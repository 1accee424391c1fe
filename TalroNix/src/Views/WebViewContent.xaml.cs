/*
 * Shows the stored server's site, or its backup site, in a web view. OpenServer picks the URL and
 * colour, tints the bar buttons and loads the page; it runs at construction and again on every
 * UsingBackupSystem message. ZoomTextMessage reapplies the text zoom through JavaScript. A
 * successful navigation reapplies the stored zoom, and a failed one swaps in a local warning page.
 * currentUrl is passed to the settings popup and read by the close prompt, and both look in it for
 * meeting paths. Closing the window is cancelled and replaced by a confirmation popup.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.UI.Windowing;
using TalroNix.Commons;
using TalroNix.Handlers;
using TalroNix.Messages;
using TalroNix.Models;
using TalroNix.Services;
using TalroNix.Utils;
using TalroNix.ViewModels;
using TalroNix.Views.Popups;

namespace TalroNix.Views;

/// <summary>
/// The server's site in a web view, with the bar that opens the popups.
/// </summary>
public partial class WebViewContent : ContentView
{
    private readonly ServerModel server;
    private readonly IServerService serverService;
    /// <summary>
    /// The page last opened or navigated to. Navigated sets it before checking the result, so a
    /// failed load is recorded too.
    /// </summary>
    private string currentUrl;
    /// <summary>
    /// The colour of whichever site is open, reused on the warning page.
    /// </summary>
    private string currentColor;

    public WebViewContent(ServerModel server, IServerService serverService, MauiWinUIWindow window)
    {
        InitializeComponent();
        this.server = server;
        this.serverService = serverService;

        OpenServer(server.RunOnBK);

        // The view is registered as the weak recipient and handed back to the handler as content,
        // so the lambdas capture nothing and the messenger does not keep the view alive.
        WeakReferenceMessenger.Default.Register<WebViewContent, ZoomTextMessage>(this, (content, message) => content.ApplyZoomText(message.Value));
        WeakReferenceMessenger.Default.Register<WebViewContent, UsingBackupSystem>(this, (content, message) => content.OpenServer(message.Value));

        // The close button asks first.
        window.AppWindow.Closing += AppWindow_Closing;
    }

    private void OpenServer(bool runOnBackup)
    {
        currentUrl = runOnBackup ? server.UrlBk : server.Url;
        currentColor = runOnBackup ? server.ColorServerBk : server.ColorServer;

        var tint = Color.FromArgb(currentColor);
        foreach (var button in new CustomImageButton[] { btnSetting, btnSound, btnInfo })
        {
            button.TintColor = tint;
        }

        webView.Source = currentUrl;
    }

    private Task ApplyZoomText(double zoomText)
    {
        // The zoom is a percentage, so 120 becomes 1.2. The invariant culture keeps the decimal
        // point a dot in the script whatever the system locale is.
        return webView.EvaluateJavaScriptAsync(string.Format(CultureInfo.InvariantCulture, Constants.JAVASCRIPT_ZOOM_TEXT, zoomText / 100));
    }

    private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        currentUrl = e.Url;

        if (e.Result != WebNavigationResult.Success)
        {
            ShowWarningPage(e.Url);
            return;
        }

        // The returned task is discarded, so a failing zoom script is not observed here.
        _ = ApplyZoomText(server.ZoomText);
    }

    private void ShowWarningPage(string failedUrl)
    {
        // The comparison is exact string equality, so a backup URL that differs only by a trailing
        // slash is treated as the main one.
        var isBackupUrl = failedUrl == server.UrlBk;
        // The template file beside the app is read on every failure and filled by plain string
        // replacement. When the failed URL is the backup one, the DISABLED placeholder gets the
        // disabled attribute; otherwise it is emptied.
        var html = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, Constants.DEFAULT_PATH_WARNING_PAGE))
            .Replace(Constants.DefaultWarningPage.HOST, CommonUtils.GetHostFromURL(failedUrl))
            .Replace(Constants.DefaultWarningPage.WEB_URL, failedUrl)
            .Replace(Constants.DefaultWarningPage.BACK_URL, server.UrlBk)
            .Replace(Constants.DefaultWarningPage.COLOR_CODE, currentColor)
            .Replace(Constants.DefaultWarningPage.DISABLED, isBackupUrl ? Constants.DefaultWarningPage.DISABLED_PROPERTY : string.Empty);

        if (isBackupUrl)
        {
            html = html.Replace(Constants.DefaultWarningPage.COLOR_IS_VISIBLE, Constants.DefaultWarningPage.COLOR_IS_DISABLE);
        }

        webView.Source = new HtmlWebViewSource { Html = html };
    }

    private void AppWindow_Closing(AppWindow sender, AppWindowClosingEventArgs args)
    {
        // Cancelling keeps the window open; quitting then happens through the confirm popup's
        // Exit.
        args.Cancel = true;

        // If the current URL contains any meeting key, the message about leaving a meeting is
        // shown instead of the plain exit message.
        var inMeeting = Constants.KEY_PREVENT_BACK_HOME_HIDDEN_LST.Any(currentUrl.Contains);
        var popup = new ConfirmPopup(new ConfirmModel
        {
            Title = Constants.PopupContents.EXIT_TITLE,
            Message = inMeeting ? Constants.PopupContents.LEAVE_MEETING_MESSAGE : Constants.PopupContents.EXIT_MESSAGE,
        });
        // The popup creates its own view model, whose size is read back to size the popup's host.
        var viewModel = (ConfirmPopupViewModel)popup.BindingContext;
        ParentPopupAdapter.ShowPopup(popup, viewModel.HeightPopup, viewModel.WidthPopup, false);
    }

    private void BtnSetting_Clicked(object sender, EventArgs e)
    {
        // The settings popup gets this live web view and the current URL, so clearing the cache
        // and the backup switch act on this page.
        var popup = new SettingWebViewPopup(serverService, server, webView, currentUrl);
        var viewModel = (SettingViewModel)popup.BindingContext;
        ParentPopupAdapter.ShowPopup(popup, viewModel.HeightPopup, viewModel.WidthPopup, true);
    }

    private void BtnSound_Clicked(object sender, EventArgs e)
    {
        var popup = new SoundPopup(serverService, server);
        var viewModel = (SoundPopupViewModel)popup.BindingContext;
        ParentPopupAdapter.ShowPopup(popup, viewModel.HeightPopup, viewModel.WidthPopup, true);
    }

    private void BtnInfo_Clicked(object sender, EventArgs e)
    {
        var popup = new InfoPopup();
        var viewModel = (InfoPopupViewModel)popup.BindingContext;
        ParentPopupAdapter.ShowPopup(popup, viewModel.HeightPopup, viewModel.WidthPopup, true);
    }
}
