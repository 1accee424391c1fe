/*
 * Builds a confirmation popup view that gets its own new ConfirmPopupViewModel, which carries the
 * caller's ConfirmModel as its Popup.
 */
using TalroNix.Models;
using TalroNix.ViewModels;
using Microsoft.Maui.Controls;

namespace TalroNix.Views.Popups;

public partial class ConfirmPopup : ContentView
{
    public ConfirmPopup(ConfirmModel confirmModel)
    {
        InitializeComponent();
        BindingContext = new ConfirmPopupViewModel()
        {
            Popup = confirmModel,
        };
    }
}
