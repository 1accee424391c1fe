/*
 * A sound-settings popup view model picks a speaker and a microphone endpoint through NAudio and
 * mirrors their master volumes as 0–100 values. The constructor sets defaults, then resolves each
 * device: a name saved in Preferences is matched against active endpoints, and the system default
 * endpoint is the fallback. Moving a slider fires the generated change hooks, which write the new
 * level to the matching endpoint. For the microphone, the hook also stores the level on the
 * ServerModel and waits for IServerService.UpdateServer to finish.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using TalroNix.Models;
using TalroNix.Services;
using TalroNix.Utils;
using NAudio.CoreAudioApi;
using Microsoft.Maui.Storage;

namespace TalroNix.ViewModels
{
    public partial class SoundPopupViewModel : ObservableObject
    {
        [ObservableProperty]
        public static int widthPopup;

        [ObservableProperty]
        public static int heightPopup;
        [ObservableProperty]
        public string audioDeviceName;

        [ObservableProperty]
        public string microphoneDeviceName;

        [ObservableProperty]
        public bool showMicrophoneDevice;
        
        [ObservableProperty]
        public int volumeAudio;

        [ObservableProperty]
        public int volumeMicrophone;

        [ObservableProperty]
        public int maxAudioVolume;

        [ObservableProperty]
        public int maxMicrophoneVolume;

        [ObservableProperty]
        public int corner;
        
        [ObservableProperty]
        public bool muteAudio;
        
        [ObservableProperty]
        public bool muteMic;

        /// <summary>
        /// Both endpoints stay null until the lookups run, so the change hooks check them before
        /// writing.
        /// </summary>
        private MMDevice audioDevice;
        private MMDevice microphoneDevice;
        private IServerService _serverService;
        private ServerModel serverModel;

        /// <summary>
        /// The server model and service are assigned before the lookups because the microphone
        /// lookup reads MicVolume and its volume hook calls UpdateServer.
        /// </summary>
        public SoundPopupViewModel(IServerService serverService, ServerModel server)
        {
            MuteAudio = true;
            MuteMic = true;
            HeightPopup = 350;
            WidthPopup = 350;
            Corner = 0;
            serverModel = server;
            _serverService = serverService;
            ShowMicrophoneDevice = true;
            
            GetAudioDeviceOnWindow();
            GetMicrophoneDeviceOnWindow();
        }

        /// <summary>
        /// The default console render endpoint is the starting choice. A saved name is cleaned by
        /// GetDeviceName, and the first active endpoint whose friendly name contains it, or is
        /// contained in it, replaces the default.
        /// </summary>
        public void GetAudioDeviceOnWindow()
        {
            AudioDeviceName = Preferences.Default.Get(Constants.PREF_SPEAKER_DEVICE_NAME, string.Empty);
            using var enumerator = new MMDeviceEnumerator();
            
            audioDevice = enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Console);

            if (!string.IsNullOrEmpty(AudioDeviceName))
            {
                var deviceName = GetDeviceName(AudioDeviceName);
                foreach (MMDevice dv in enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active))
                {
                    if (dv.FriendlyName.Contains(deviceName) || deviceName.Contains(dv.FriendlyName))
                    {
                        audioDevice = dv;
                        // The 0..1 scalar becomes a rounded percent, e.g. 0.456 gives 45.6 and
                        // then 46. Setting it fires OnVolumeAudioChanged, which writes the same
                        // level back to the endpoint assigned just above.
                        VolumeAudio = (int) Math.Round(dv.AudioEndpointVolume.MasterVolumeLevelScalar * 100f);
                        MuteAudio = VolumeAudio != 0;
                        return;
                    }
                }
            }


            // This runs when there is no saved name or nothing matched, so the default device's
            // own name replaces the saved text.
            AudioDeviceName = audioDevice.FriendlyName;
            VolumeAudio = (int)Math.Round(audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar * 100f);
            MuteAudio = VolumeAudio != 0;
        }

        /// <summary>
        /// The volume comes from serverModel.MicVolume rather than from the device and is pushed
        /// onto the endpoint. Any exception, such as having no capture endpoint, hides the
        /// microphone section instead.
        /// </summary>
        public void GetMicrophoneDeviceOnWindow()
        {
            var micName = Preferences.Default.Get(Constants.PREF_MICROHONE_DEVICE_NAME, string.Empty);
            try
            {
                using var enumerator = new MMDeviceEnumerator();
                microphoneDevice = enumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Console);
                var micDevices = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);

                if (!string.IsNullOrEmpty(micName))
                {
                    var deviceName = GetDeviceName(micName);
                    foreach (var mic in micDevices)
                    {
                        if (mic.FriendlyName.Contains(deviceName) || deviceName.Contains(mic.FriendlyName))
                        {
                            microphoneDevice = mic;
                            MicrophoneDeviceName = micName;
                            break;
                        }
                    }
                }

                // A saved name is kept only when it matched. Otherwise the endpoint's friendly
                // name is shown.
                if (string.IsNullOrEmpty(MicrophoneDeviceName))
                {
                    MicrophoneDeviceName = microphoneDevice.FriendlyName;
                }
                
                // Because ShowMicrophoneDevice is still true here, the change hook sends the model
                // back through UpdateServer during construction.
                VolumeMicrophone = (int)Math.Round(serverModel.MicVolume * 100f);
                MuteMic = VolumeMicrophone != 0;
                microphoneDevice.AudioEndpointVolume.MasterVolumeLevelScalar = serverModel.MicVolume;
                
            }
            catch (Exception)
            {
                ShowMicrophoneDevice = false;
            }
        }

        /// <summary>
        /// Text after the first dash is kept only when the name contains the space-dash marker.
        /// Dots are then removed and the result is trimmed, giving a loose fragment for the two-way
        /// Contains match.
        /// </summary>
        private string GetDeviceName(string deviceName)
        {
            if (deviceName.Contains(Constants.SPACE_DASH))
            {
                var firstIndex = deviceName.IndexOf(Constants.DASH);
                deviceName = deviceName.Substring(firstIndex + 1);
            }

            deviceName = deviceName.Replace(Constants.DOT, "").Trim();
            return deviceName;
        }

        [RelayCommand]
        public void Close()
        {
            ParentPopupAdapter.Close();
        }

        /// <summary>
        /// MuteAudio is true exactly when the volume is nonzero. The level is written as a 0..1
        /// scalar, e.g. 75 becomes 0.75.
        /// </summary>
        partial void OnVolumeAudioChanged(int oldValue,int newValue)
        {
            if (newValue == 0)
            {
                MuteAudio = false;
            }
            else
            {
                MuteAudio = true;
            }

            if (audioDevice != null)
                audioDevice.AudioEndpointVolume.MasterVolumeLevelScalar = newValue / 100f;
        }
        
        /// <summary>
        /// Wait blocks the caller until the server update ends, and a failed update is rethrown
        /// from Wait as an AggregateException.
        /// </summary>
        partial void OnVolumeMicrophoneChanged(int oldValue,int newValue)
        {
            if (newValue == 0)
            {
                MuteMic = false;
            }
            else
            {
                MuteMic = true;
            }
            
            if (microphoneDevice != null)
            {
                microphoneDevice.AudioEndpointVolume.MasterVolumeLevelScalar = newValue / 100f;
                if (ShowMicrophoneDevice)
                {
                    var task = Task.Run(async () =>
                    {
                        // The property already holds newValue when this hook runs, so both give
                        // the same fraction.
                        serverModel.MicVolume = VolumeMicrophone / 100f;
                        await _serverService.UpdateServer(serverModel);
                    });
                    task.Wait();
                }
            }
        }
    }
}
