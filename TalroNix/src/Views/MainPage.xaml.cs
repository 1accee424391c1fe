/*
 * Main page that binds to the injected view model and hands it the native WinUI window each time
 * the page appears.
 */
using TalroNix.Models;
using TalroNix.ViewModels;

using Microsoft.EntityFrameworkCore;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.UI.Windowing;

namespace TalroNix.Views;


public partial class MainPage : ContentPage
{


    public MainPage(MainViewModel vm)
    {
        InitializeComponent();
        this.BindingContext = vm;
        DeviceDisplay.Current.MainDisplayInfoChanged += Current_MainDisplayInfoChanged;
    }

    private void Current_MainDisplayInfoChanged(object? sender, DisplayInfoChangedEventArgs e)
    {
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the back press as handled, so the page stays put.
        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // If the platform view is not a MauiWinUIWindow, the as cast gives Init null.
        var appWindow = (this.GetParentWindow().Handler.PlatformView as MauiWinUIWindow);
        (this.BindingContext as MainViewModel).Init(appWindow);
        // Clears every key in default preferences after Init has run, on each appearance.
        Preferences.Default.Clear();
    }
}
