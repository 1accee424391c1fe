/*
 * Tests WebViewContent through a started TestApp. Backup messages switch the page and the button
 * tint between the main and backup sites. Failed loads produce the filled warning page, with the
 * backup button enabled or disabled. The window's close button is cancelled in favour of a confirm
 * popup whose message depends on whether the URL is a meeting.
 */
using CommunityToolkit.Mvvm.Messaging;
using TalroNix.Messages;
using TalroNix.Utils;
using TalroNix.ViewModels;
using TalroNix.Views.Popups;
using Xunit;

namespace TalroNix.Tests;

public class WebViewContentTests
{
    private static string Url(WebView webView) => ((UrlWebViewSource)webView.Source).Url;

    [Fact]
    public void OpensTheServerUrlOrTheBackupUrl()
    {
        var app = TestApp.Start();
        Assert.Equal(Constants.DefaultServer.URL, Url(app.WebView));

        WeakReferenceMessenger.Default.Send(new UsingBackupSystem(true));
        Assert.Equal(Constants.DefaultServer.URL_BACKUP, Url(app.WebView));
        // The bar buttons take the backup colour along with the page.
        Assert.Equal(Color.FromArgb(Constants.DefaultServer.COLOR_BACKUP), app.Screen.FindByName<Handlers.CustomImageButton>("btnSetting").TintColor);

        WeakReferenceMessenger.Default.Send(new UsingBackupSystem(false));
        Assert.Equal(Constants.DefaultServer.URL, Url(app.WebView));
    }

    [Fact]
    public void FailedLoadShowsTheWarningPage()
    {
        var app = TestApp.Start();

        // A failure on a main-site URL: the title gets the host without its port, and the backup
        // button stays enabled and visible.
        app.Navigated("https://meeting.example:8443/room", WebNavigationResult.Failure);
        var html = ((HtmlWebViewSource)app.WebView.Source).Html;
        Assert.Contains("<title>meeting.example</title>", html);
        Assert.Contains("location.href='https://meeting.example:8443/room'", html);
        Assert.Contains($"location.href='{Constants.DefaultServer.URL_BACKUP}'", html);
        Assert.Contains(Constants.DefaultServer.COLOR, html);
        Assert.Contains(Constants.DefaultWarningPage.COLOR_IS_VISIBLE, html);
        Assert.DoesNotContain(Constants.DefaultWarningPage.DISABLED_PROPERTY, html);
        // Once the server colour is removed no '#' remains, so every colour in the page came from
        // that one colour.
        Assert.DoesNotContain("#", html.Replace(Constants.DefaultServer.COLOR, ""));

        // A timeout on the backup URL also counts as a failure and disables the backup button.
        app.Navigated(Constants.DefaultServer.URL_BACKUP, WebNavigationResult.Timeout);
        html = ((HtmlWebViewSource)app.WebView.Source).Html;
        Assert.Contains(Constants.DefaultWarningPage.DISABLED_PROPERTY + ">", html);
        Assert.Contains(Constants.DefaultWarningPage.COLOR_IS_DISABLE, html);
        Assert.DoesNotContain(Constants.DefaultWarningPage.COLOR_IS_VISIBLE, html);
    }

    [Fact]
    public void ClosingTheWindowAsksFirstInOnePopupAtATime()
    {
        var app = TestApp.Start();

        // False means a handler cancelled Closing, so the window stays open.
        Assert.False(app.Window.AppWindow.PressCloseButton());
        var confirm = (ConfirmPopupViewModel)Assert.IsType<ConfirmPopup>(TestApp.PopupShown).BindingContext;
        Assert.Equal(Constants.PopupContents.EXIT_TITLE, confirm.Popup.Title);
        Assert.Equal(Constants.PopupContents.EXIT_MESSAGE, confirm.Popup.Message);

        // A second popup while one is open is ignored.
        var shown = ParentPopupAdapter.parentPopup;
        app.Screen.FindByName<ImageButton>("btnSetting").SendClicked();
        Assert.Same(shown, ParentPopupAdapter.parentPopup);

        confirm.CloseCommand.Execute(null);
        Assert.Null(ParentPopupAdapter.parentPopup);

        // With a meeting URL recorded, the prompt switches to the leave-meeting message.
        app.Navigated("https://meeting.example/html5client/join?meetingID=1");
        Assert.False(app.Window.AppWindow.PressCloseButton());
        confirm = (ConfirmPopupViewModel)TestApp.PopupShown.BindingContext;
        Assert.Equal(Constants.PopupContents.LEAVE_MEETING_MESSAGE, confirm.Popup.Message);
        confirm.CloseCommand.Execute(null);
    }
}
