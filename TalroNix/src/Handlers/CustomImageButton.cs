using CommunityToolkit.Maui.Behaviors;

namespace TalroNix.Handlers;

/// <summary>
/// Bouton image personnalisé récupérant en parametre la propriété TintColor.
/// </summary>
public class CustomImageButton : ImageButton
{
    /// <summary>
    /// La propriété bindable qui contient la valeur de couleur de l'image.
    /// </summary>
    public static readonly BindableProperty TintColorProperty =
        BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CustomImageButton), null,
                                 BindingMode.TwoWay);

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="CustomImageButton"/>.
    /// </summary>
    public CustomImageButton()
    {
		var behavior = new IconTintColorBehavior();
		// The source is set explicitly so the behavior follows this button's TintColor rather than
		// a binding context. A null TintColor, the default, is passed on as is.
		behavior.SetBinding(IconTintColorBehavior.TintColorProperty, new Binding(nameof(TintColor), source: this));
		Behaviors.Add(behavior);
	}

	/// <summary>
	/// Obtient ou définit la couleur de l'image.
	/// </summary>
	public Color TintColor
	{
		get { return (Color)GetValue(TintColorProperty); }
		set { SetValue(TintColorProperty, value); }
	}
}
