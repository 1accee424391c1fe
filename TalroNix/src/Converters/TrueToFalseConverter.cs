/*
 * Inverts a boolean for bindings, while the reverse direction passes the value back unchanged.
 */
namespace TalroNix.Converters
{
    public class TrueToFalseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-boolean value throws on this unboxing cast.
            return !(Boolean) value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
