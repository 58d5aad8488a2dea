/*
 * Converts a bound value to a boolean telling whether it is present: null gives false and
 * everything else gives true.
 */
using System.Globalization;
using Avalonia.Data.Converters;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class NullToBoolConverter
    : IValueConverter
{
    /// <summary>
    /// One shared instance serves all bindings, since the converter holds no state.
    /// </summary>
    static public IValueConverter Instance { get; } = new NullToBoolConverter();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return false;
        }

        return true;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only the one-way direction is supported.
        throw new NotImplementedException();
    }
}
