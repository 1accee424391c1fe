/*
 * Keeps at most one ParentPopup open across the app through the static parentPopup field.
 * ShowPopup opens a popup on Shell.Current only when none is tracked, and Close asks the tracked
 * popup to close. ParentPopup.OnClosed then clears the field, which allows the next ShowPopup
 * call.
 */
using CommunityToolkit.Maui.Views;
using TalroNix.Controls;
using Microsoft.Maui.Controls;

namespace TalroNix.Utils
{
    public class ParentPopupAdapter
    {
        public static ParentPopup? parentPopup;

        public static void ShowPopup<T>(T popupContent, int height, int width, bool canDismissByTapping)
            where T : ContentView
        {
            if (parentPopup != null)
            {
                // A request that arrives while a popup is open is dropped, not queued.
                return;
            }

            parentPopup = new ParentPopup(popupContent, height, width, canDismissByTapping);
            Shell.Current.ShowPopup(parentPopup);
        }

        public static void Close()
        {
            if (parentPopup != null)
            {
                parentPopup.Close(null);
            }
        }

        public static bool GetDismissByTapping()
        {
            // Returns false when no popup is open, whatever the last popup's setting was.
            return parentPopup != null && parentPopup.CanBeDismissedByTappingOutsideOfPopup;
        }
    }
}
