/*
 * Hosts any content view in a popup whose size and tap-to-dismiss setting come from a view model,
 * and clears a shared static popup reference when the popup closes.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using TalroNix.Utils;
using TalroNix.ViewModels;

namespace TalroNix.Controls
{
    public partial class ParentPopup : Popup
    {
        public ParentPopup(ContentView popupContent, int height, int width, bool canDismissByTapping)
        {
            InitializeComponent();
            BindingContext = new ParentPopupViewModel()
            {
                PopupContent = popupContent,
                Height = height,
                Width = width,
                CanDismissByTapping = canDismissByTapping,
            };

            parentPopup.Closed += ParentPopup_Closed;
        }

        private void ParentPopup_Closed(object sender, PopupClosedEventArgs e)
        {
            // Resets the shared static reference so it no longer points at this closed popup.
            ParentPopupAdapter.parentPopup = null;
        }
    }
}
