/*
 * Popup content that binds a SettingViewModel to the given server, web view and URL, scrolling its
 * settings view down 150 units on Clear and back to the top on OK or Cancel.
 */
using CommunityToolkit.Maui.Views;
using TalroNix.Handlers;
using TalroNix.Models;
using TalroNix.Services;
using TalroNix.ViewModels;

namespace TalroNix.Views.Popups;

public partial class SettingWebViewPopup : ContentView
{
    public SettingWebViewPopup(IServerService serverService, ServerModel server, WebView webView, string currentUrl)
    {
        InitializeComponent();

        // InitializeComponent must run first, since it assigns the named slider handed to the view
        // model.
        this.BindingContext = new SettingViewModel(serverService, webView, server, this.slider, currentUrl);
    }

    private async void BtnClear_Clicked(object sender, EventArgs e)
    {
        await this.scrollViewSetting.ScrollToAsync(0, 150, true);
    }

    private async void BtnOK_Clicked(object sender, EventArgs e)
    {
        await ScrollToStartView();
    }

    private async void BtnCancel_Clicked(object sender, EventArgs e)
    {
        await ScrollToStartView();
    }

    /// <summary>
    /// OK and Cancel share this animated return to offset zero.
    /// </summary>
    private async Task ScrollToStartView()
    {
        await this.scrollViewSetting.ScrollToAsync(0, 0, true);
    }
}
