using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using TalroNix.Messages;
using TalroNix.Models;
using TalroNix.Services;
using TalroNix.Utils;

namespace TalroNix.ViewModels
{
    public partial class SettingViewModel : ObservableObject
    {
        [ObservableProperty]
        private int corner;

        [ObservableProperty]
        private int heightPopup;

        [ObservableProperty]
        private int widthPopup;

        [ObservableProperty]
        private int heighContent;

        [ObservableProperty]
        private Thickness paddingBoxView;

        [ObservableProperty]
        private double spacingBoxView;

        [ObservableProperty]
        private double zoomText;

        [ObservableProperty]
        private bool runServerBk;

        [ObservableProperty]
        private bool enabledSettingServerBackup;

        [ObservableProperty]
        private bool showClearCache;

        private readonly IServerService _serverService;
        private readonly WebView webView;
        private readonly ServerModel serverModel;
        private readonly Slider slider;

        public SettingViewModel(IServerService serverService, WebView webView, ServerModel server, Slider slider, string currentUrl)
        {
            _serverService = serverService;
            this.webView = webView;
            serverModel = server;
            this.slider = slider;

            Corner = 0;
            HeightPopup = 420;
            WidthPopup = 400;
            // The popup less its title and its close button.
            HeighContent = HeightPopup - 110;
            // Nine marks 2 wide under the slider's 230 wide track, whose ends sit 10 in from its edges:
            // a mark every (230 - 2 * 10) / 8 = 26.25.
            PaddingBoxView = new Thickness(9, 11, 0, 0);
            SpacingBoxView = 26.25 - 2;

            ZoomText = server.ZoomText;
            RunServerBk = server.RunOnBK;
            // Inside a meeting the backup system can't be switched.
            EnabledSettingServerBackup = !Constants.KEY_PREVENT_BACK_HOME_HIDDEN_LST.Any(currentUrl.Contains);
            ShowClearCache = true;
        }

        [RelayCommand]
        public async Task DragCompleted()
        {
            // The slider snaps to the nearest mark.
            slider.Value = Math.Round(slider.Value / 10) * 10;
            ZoomText = slider.Value;

            serverModel.ZoomText = ZoomText;
            await _serverService.UpdateServer(serverModel);
            WeakReferenceMessenger.Default.Send(new ZoomTextMessage(ZoomText));
        }

        async partial void OnRunServerBkChanged(bool value)
        {
            // Taken from the server when the popup opens: nothing to save or send then.
            if (serverModel.RunOnBK == value)
            {
                return;
            }

            serverModel.RunOnBK = value;
            await _serverService.UpdateServer(serverModel);
            WeakReferenceMessenger.Default.Send(new UsingBackupSystem(value));
        }

        [RelayCommand]
        public void Clear()
        {
            ShowClearCache = false;
        }

        [RelayCommand]
        public void Cancel()
        {
            ShowClearCache = true;
        }

        [RelayCommand]
        public async Task ClearCache()
        {
#if WINDOWS
            if (webView.Handler?.PlatformView is Microsoft.UI.Xaml.Controls.WebView2 platformWebView)
            {
                await platformWebView.CoreWebView2.Profile.ClearBrowsingDataAsync();
                platformWebView.Reload();
            }
#else
            // Clearing is WebView2's work; without a platform web view there is nothing to clear.
            await Task.CompletedTask;
#endif
            ShowClearCache = true;
        }

        [RelayCommand]
        public void Close()
        {
            ParentPopupAdapter.Close();
        }
    }
}
