/*
 * Holds data for an info popup: the app version read at construction, fixed popup dimensions, and
 * a width derived from them. Its Close command calls ParentPopupAdapter.Close().
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using TalroNix.Utils;
using Microsoft.Maui.ApplicationModel;

namespace TalroNix.ViewModels
{
    public partial class InfoPopupViewModel : ObservableObject
    {
        [ObservableProperty]
        private string version;

        [ObservableProperty]
        public static int widthPopup;

        [ObservableProperty]
        public static int heightPopup;

        [ObservableProperty]
        public static int widthLeftInfo;

        public InfoPopupViewModel()
        {
            Version = AppInfo.Current.Version.ToString();
            HeightPopup = 180;
            WidthPopup = 330;
            // Leaves 330 - 60 - 40 - 5 = 225 of the popup width for the left info area.
            WidthLeftInfo = WidthPopup - 60 - 40 - 5;
        }

        [RelayCommand]
        public static void Close()
        {
            ParentPopupAdapter.Close();
        }
    }
}
