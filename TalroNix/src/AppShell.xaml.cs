/*
 * A shell built only from its XAML markup.
 */
namespace TalroNix;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
    }
}
