/*
 * Converts a double to text with a chosen format and parses text back to a double.
 */
using System.Globalization;
using Avalonia.Data.Converters;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class DoubleStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is double)
        {
            double a = (double)value;
            // The binding parameter can set the format; without one, 3.14159 becomes "3.14".
            string format = parameter as string ?? "F2";

            return a.ToString(format, culture);
        }

        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is string vs)
        {
            // Parsing uses the thread's current culture rather than the culture argument; text
            // that fails to parse is returned unchanged.
            if (double.TryParse(vs, out double result))
            {
                return result;
            }
        }

        return value;
    }
}
