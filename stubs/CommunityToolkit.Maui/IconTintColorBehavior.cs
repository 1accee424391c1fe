// Stand-in for CommunityToolkit.Maui's IconTintColorBehavior. Tinting an icon is platform drawing and
// is not rebuilt here: the behavior only holds the colour that TalroNix binds to it.
namespace CommunityToolkit.Maui.Behaviors;

public class IconTintColorBehavior : Behavior<View>
{
    public static readonly BindableProperty TintColorProperty =
        BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(IconTintColorBehavior));

    public Color? TintColor
    {
        get => (Color?)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }
}
