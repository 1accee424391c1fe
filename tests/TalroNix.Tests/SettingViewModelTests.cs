/*
 * Drives the settings popup of a started TestApp, opened through the bar's settings button. It
 * checks that zoom snaps, is saved to the one stored row and is broadcast. It checks that the
 * backup switch is saved, broadcast and reloads the web view outside a meeting, but starts
 * disabled inside one. It also checks that Clear and Cancel hide and show the clear-cache row.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TalroNix.Handlers;
using TalroNix.Messages;
using TalroNix.SqliteDatabaseContext;
using TalroNix.Utils;
using TalroNix.ViewModels;
using TalroNix.Views.Popups;
using Xunit;

namespace TalroNix.Tests;

public class SettingViewModelTests
{
    private static SettingWebViewPopup OpenSettings(TestApp app)
    {
        // SendClicked raises the button's Clicked event as a tap would, reaching
        // BtnSetting_Clicked.
        app.Screen.FindByName<ImageButton>("btnSetting").SendClicked();
        return Assert.IsType<SettingWebViewPopup>(TestApp.PopupShown);
    }

    private static Entities.Server StoredRow()
    {
        using var dbContext = new ApplicationDbContext();
        // Single fails unless exactly one server row is stored.
        return dbContext.Servers.Single();
    }

    [Fact]
    public async Task ZoomSnapsToTheNearestMarkAndIsSavedAndSent()
    {
        var app = TestApp.Start();
        var popup = OpenSettings(app);
        var viewModel = (SettingViewModel)popup.BindingContext;
        double? sent = null;
        // The test registers itself as recipient and unregisters right after the command, so
        // messages from later steps don't reach it.
        WeakReferenceMessenger.Default.Register<ZoomTextMessage>(this, (recipient, message) => sent = message.Value);

        // 123 / 10 = 12.3 rounds to 12, so the slider should snap to 120.
        popup.FindByName<Slider>("slider").Value = 123;
        await ((IAsyncRelayCommand)viewModel.DragCompletedCommand).ExecuteAsync(null);
        WeakReferenceMessenger.Default.UnregisterAll(this);

        Assert.Equal(120, popup.FindByName<Slider>("slider").Value);
        Assert.Equal(120, viewModel.ZoomText);
        Assert.Equal(120, StoredRow().ZoomText);
        Assert.Equal(120, sent);
        // The marks below the zoom turn white; the one at it and those above stay blue.
        Assert.Equal(Colors.White, popup.FindByName<CustomBoxview>("box110").Color);
        Assert.Equal(Color.FromArgb("#2196F3"), popup.FindByName<CustomBoxview>("box120").Color);
        Assert.Equal(Color.FromArgb("#2196F3"), popup.FindByName<CustomBoxview>("box130").Color);
    }

    [Fact]
    public void BackupSystemSwitchIsSavedAndSentOutsideAMeetingOnly()
    {
        var app = TestApp.Start();
        var viewModel = (SettingViewModel)OpenSettings(app).BindingContext;
        Assert.True(viewModel.EnabledSettingServerBackup);
        bool? sent = null;
        WeakReferenceMessenger.Default.Register<UsingBackupSystem>(this, (recipient, message) => sent = message.Value);

        viewModel.RunServerBk = true;
        // The change handler is async void and awaits the database before sending, so the test
        // polls for the message instead of awaiting it.
        Assert.True(SpinWait.SpinUntil(() => sent != null, 10000));
        WeakReferenceMessenger.Default.UnregisterAll(this);

        Assert.True(sent);
        Assert.True(StoredRow().RunOnBK);
        // The same message reached the WebViewContent, which reopened on the backup URL.
        Assert.Equal(Constants.DefaultServer.URL_BACKUP, ((UrlWebViewSource)app.WebView.Source).Url);

        viewModel.CloseCommand.Execute(null);
        // The static popup slot must be empty again before another popup can open.
        Assert.Null(ParentPopupAdapter.parentPopup);
        // Recording a meeting URL changes currentUrl, so the next settings popup starts with the
        // switch disabled.
        app.Navigated("https://meeting2.example/html5client/join?meetingID=1");
        Assert.False(((SettingViewModel)OpenSettings(app).BindingContext).EnabledSettingServerBackup);
    }

    [Fact]
    public void ClearThenCancelHidesAndShowsTheClearRow()
    {
        var viewModel = (SettingViewModel)OpenSettings(TestApp.Start()).BindingContext;
        Assert.True(viewModel.ShowClearCache);

        viewModel.ClearCommand.Execute(null);
        Assert.False(viewModel.ShowClearCache);

        viewModel.CancelCommand.Execute(null);
        Assert.True(viewModel.ShowClearCache);
    }
}
