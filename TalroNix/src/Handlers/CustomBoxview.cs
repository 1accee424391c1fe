using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Converters;

namespace TalroNix.Handlers;

/// <summary>
/// Boxview personnalisé avec une propriété qui se met à jour.
/// </summary>
public class CustomBoxview : BoxView
{
    /// <summary>
    /// La propriété bindable qui contient la valeur de zoom.
    /// </summary>
    public static readonly BindableProperty ZoomBoxProperty =
        BindableProperty.Create(nameof(ZoomBox), typeof(double), typeof(CustomBoxview), 0.0,
                                 BindingMode.TwoWay, null, null);

    /// <summary>
    /// La propriété bindable qui contient la valeur de texte.
    /// </summary>
    public static readonly BindableProperty ZoomTextProperty =
        BindableProperty.Create(nameof(ZoomText), typeof(double), typeof(CustomBoxview), 0.0,
                                 BindingMode.TwoWay, null, OnZoomTextPropertyChanged);

    /// <summary>
    /// La propriété bindable qui contient la valeur de zoom.
    /// </summary>
    public double ZoomBox
    {
        get { return (double)GetValue(ZoomBoxProperty); }
        set { SetValue(ZoomBoxProperty, value); }
    }

    /// <summary>
    /// La propriété bindable qui contient la valeur de texte.
    /// </summary>
    public double ZoomText
    {
        get { return (double)GetValue(ZoomTextProperty); }
        set { SetValue(ZoomTextProperty, value); }
    }

    /// <summary>
    /// Permet de changer la couleur de la box quand le zoom du texte est plus gros que celui de la box.
    /// </summary>
    /// <param name="bindable">Box à changer.</param>
    /// <param name="oldValue">Valeur oldvalue.</param>
    /// <param name="newValue">Valeur du zoom.</param>
    private static void OnZoomTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is CustomBoxview customBoxview)
        {
            // ZoomBox is read only here, so the colour is recomputed only when ZoomText changes.
            // Changing ZoomBox alone leaves the current colour as it is.
            // Strictly greater: with ZoomText 1.2 and ZoomBox 1.0 the box turns white, while equal
            // values such as 1.0 and 1.0 keep it blue.
            if (customBoxview.ZoomText > customBoxview.ZoomBox)
                customBoxview.Color = Colors.White;
            else
                customBoxview.Color = Color.FromArgb("#2196F3");
        }
    }
}
