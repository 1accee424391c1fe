// Stand-in for CommunityToolkit.Maui's Popup, PopupClosedEventArgs and the ShowPopup extension,
// written from what TalroNix calls. A popup is shown in a MAUI window of its own, at its size.
using CommunityToolkit.Maui.Core;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]

namespace CommunityToolkit.Maui.Core
{
    public class PopupClosedEventArgs(object? result, bool wasDismissedByTappingOutsideOfPopup) : EventArgs
    {
        public object? Result { get; } = result;

        public bool WasDismissedByTappingOutsideOfPopup { get; } = wasDismissedByTappingOutsideOfPopup;
    }
}

namespace CommunityToolkit.Maui.Views
{
    public class Popup : ContentView
    {
        public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty =
            BindableProperty.Create(nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup), true);

        internal Window? ShownWindow;

        public bool CanBeDismissedByTappingOutsideOfPopup
        {
            get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty);
            set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value);
        }

        /// <summary>
        /// The window's size; when empty, the size that the content requests.
        /// </summary>
        public Size Size { get; set; }

        public event EventHandler<PopupClosedEventArgs>? Closed;

        public void Close(object? result) => Close(result, false);

        internal void Close(object? result, bool wasDismissedByTappingOutsideOfPopup)
        {
            if (ShownWindow is not { } window)
            {
                return;
            }

            ShownWindow = null;
            Application.Current?.CloseWindow(window);
            OnClosed(result, wasDismissedByTappingOutsideOfPopup);
            Closed?.Invoke(this, new PopupClosedEventArgs(result, wasDismissedByTappingOutsideOfPopup));
        }

        protected virtual void OnClosed(object? result, bool wasDismissedByTappingOutsideOfPopup, CancellationToken token = default)
        {
        }
    }

    public static class PopupExtensions
    {
        public static void ShowPopup(this Page page, Popup popup)
        {
            var size = popup.Size.IsZero ? new Size(popup.Content.WidthRequest, popup.Content.HeightRequest) : popup.Size;
            var window = new Window(new ContentPage { Content = popup })
            {
                Width = size.Width,
                Height = size.Height,
            };
            // Losing window focus counts as a tap outside in this stub. The library shows the
            // popup over the page and reacts to taps on the area around it, not to focus.
            window.Deactivated += (sender, e) =>
            {
                if (popup.CanBeDismissedByTappingOutsideOfPopup)
                {
                    popup.Close(null, true);
                }
            };
            popup.ShownWindow = window;
            Application.Current?.OpenWindow(window);
        }
    }
}
