/*
 * Loads the first stored server record when the view model is constructed, or creates and stores a
 * default one if none exists. It then applies that record's mic volume to the default capture
 * device. The constructor blocks until this finishes, so Server is set before Init runs. Init
 * wraps Server, the service and the given window into the single WebViewTab bound as the web view
 * content.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using TalroNix.Models;
using TalroNix.Services;
using TalroNix.Utils;
using TalroNix.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using NAudio.CoreAudioApi;

namespace TalroNix.ViewModels
{
    public partial class MainViewModel : ObservableObject
    {
        [ObservableProperty]
        private WebViewTab webViewContent;

        [ObservableProperty]
        private ContentView settingContent;

        [ObservableProperty]
        private string mode;

        [ObservableProperty]
        private ServerModel server;
        [ObservableProperty]
        private bool isSettingShow;

        private readonly IServerService _serverService;
        public MainViewModel(IServerService service)
        {
            _serverService = service;
            IsSettingShow = false;
            // The load runs on a thread-pool thread and the Wait below joins it, so an exception
            // from the service calls surfaces from Wait as an AggregateException.
            Task task = Task.Run(async () =>
            {
                List<ServerModel> listInDB = await _serverService.GetListServers();
                if (listInDB.Count > 0)
                {
                    Server = listInDB[0];
                    // A stored record missing either backup field gets both defaults plus a mic
                    // volume of 0.8, which replaces any stored volume, and is then written back.
                    if (string.IsNullOrEmpty(Server.UrlBk) || string.IsNullOrEmpty(Server.ColorServerBk))
                    {
                        Server.MicVolume = 0.8f;
                        Server.UrlBk = Constants.DefaultServer.URL_BACKUP;
                        Server.ColorServerBk = Constants.DefaultServer.COLOR_BACKUP;
                        await _serverService.UpdateServer(Server);
                    }
                }
                else
                {
                    Server = new ServerModel()
                    {
                        Id = 1,
                        Name = Constants.DefaultServer.NAME,
                        Url = Constants.DefaultServer.URL,
                        ZoomText = Constants.DefaultServer.ZOOM_TEXT,
                        MicVolume = 0.8f,
                        ColorServer = Constants.DefaultServer.COLOR,
                        ViewDate = DateTime.Now,
                        UrlBk = Constants.DefaultServer.URL_BACKUP,
                        ColorServerBk = Constants.DefaultServer.COLOR_BACKUP,
                        RunOnBK = false
                    };
                    await _serverService.AddServer(Server);
                }
                try
                {
                    var enumerator = new MMDeviceEnumerator();
                    var device = enumerator.GetDefaultAudioEndpoint(
                        DataFlow.Capture,
                        Role.Console
                    );
                    // The scalar volume runs from 0 to 1, so 0.8 sets the microphone to 80%; any
                    // failure here is ignored and construction continues.
                    device.AudioEndpointVolume.MasterVolumeLevelScalar = Server.MicVolume;
                }
                catch (Exception)
                { }
            });
            task.Wait();
        }

        /// <summary>
        /// Reads Server.Id, so it depends on the constructor having loaded Server.
        /// </summary>
        public void Init(MauiWinUIWindow window)
        {
            WebViewContent = new WebViewTab()
            {
                index = 0,
                serverId = Server.Id,
                content = new WebViewContent(Server, _serverService, window),
            };
        }
    }
}
