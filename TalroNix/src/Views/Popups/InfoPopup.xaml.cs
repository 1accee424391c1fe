/*
 * Loads the popup's XAML layout, then binds it to its own view model.
 */
using TalroNix.ViewModels;
using CommunityToolkit.Maui.Views;

namespace TalroNix.Views.Popups;

public partial class InfoPopup : ContentView
{
	public InfoPopup()
	{
		InitializeComponent();
        // Each popup instance gets a fresh model.
        this.BindingContext = new InfoPopupViewModel();
    }
}
