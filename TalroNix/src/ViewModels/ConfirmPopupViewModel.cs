/*
 * Backs the confirmation popup. It holds the ConfirmModel whose title and message the popup shows,
 * and a fixed 350 by 150 size that the opener reads to size the popup's host. Close dismisses the
 * popup through ParentPopupAdapter, while Exit quits the whole application.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using TalroNix.Models;
using TalroNix.Utils;

namespace TalroNix.ViewModels
{
    public partial class ConfirmPopupViewModel : ObservableObject
    {
        [ObservableProperty]
        private ConfirmModel popup;

        [ObservableProperty]
        private int heightPopup;

        [ObservableProperty]
        private int widthPopup;

        public ConfirmPopupViewModel()
        {
            HeightPopup = 150;
            WidthPopup = 350;
        }

        [RelayCommand]
        public void Close()
        {
            ParentPopupAdapter.Close();
        }

        [RelayCommand]
        public void Exit()
        {
            Application.Current.Quit();
        }
    }
}
