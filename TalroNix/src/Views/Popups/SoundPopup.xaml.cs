/*
 * Shows a popup view whose XAML bindings resolve against a view model built from the given server
 * service and server.
 */
using TalroNix.Converters;
using TalroNix.Models;
using TalroNix.Services;
using TalroNix.ViewModels;
using Microsoft.Maui.Graphics;

namespace TalroNix.Views.Popups;

public partial class SoundPopup : ContentView
{
    public SoundPopup(IServerService serverService, ServerModel server)
    {
        InitializeComponent();
        // Each popup creates its own view model, so popups share no binding state.
        BindingContext = new SoundPopupViewModel(serverService, server);
    }
}
