/*
 * Holds the bindable state of a popup host: the content view it shows, its width and height, and a
 * flag for dismissal by tapping.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls;

namespace TalroNix.ViewModels;

public partial class ParentPopupViewModel(): ObservableObject
{

    [ObservableProperty]
    public ContentView popupContent;

    [ObservableProperty]
    public int width;

    [ObservableProperty]
    public int height;

    [ObservableProperty]
    public bool canDismissByTapping;
}
