/*
 * Wraps a given view in a fixed-size popup, and on close clears the single static popup reference
 * that ParentPopupAdapter keeps, so that another popup can be opened.
 */
using CommunityToolkit.Maui.Views;
using TalroNix.Utils;

namespace TalroNix.Controls;

public partial class ParentPopup : Popup
{
    public ParentPopup(View content, int height = 200, int width = 150, bool canDismissByTapping = true) 
    {
        InitializeComponent();
        this.Size = new Size(width, height);
        this.Content = content;
        this.CanBeDismissedByTappingOutsideOfPopup = canDismissByTapping;        
    }

    protected override void OnClosed(object? result, bool wasDismissedByTappingOutsideOfPopup, CancellationToken token = default)
    {
        // Without this reset, ParentPopupAdapter.ShowPopup would keep returning early and no later
        // popup could be shown.
        ParentPopupAdapter.parentPopup = null;
    }
}
