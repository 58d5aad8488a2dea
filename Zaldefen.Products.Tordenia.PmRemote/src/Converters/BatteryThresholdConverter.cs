/*
 * Picks a brush for a battery level: black above 30, goldenrod from 15 up to 30, and dark red at
 * 15 or below.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class BatteryThresholdConverter : IValueConverter
{
    public SolidColorBrush Good { get; } = new SolidColorBrush(global::Avalonia.Media.Colors.Black);
    public SolidColorBrush Warning { get; } = new SolidColorBrush(global::Avalonia.Media.Colors.Goldenrod);
    public SolidColorBrush Error { get; } = new SolidColorBrush(global::Avalonia.Media.Colors.DarkRed);

    public double WarningThreshold { get; } = 30;
    public double ErrorThreshold { get; } = 15;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {

        if (value is double)
        {
            double v = (double)value;

            // The lower threshold is tested first, so each level lands in exactly one band: 12
            // gives Error, 20 and 30 give Warning, 30.1 gives Good.
            if (v <= ErrorThreshold)
            {
                return Error;
            }

            if (v <= WarningThreshold)
            {
                return Warning;
            }

            return Good;
        }

        // Values that are not a boxed double, such as an int or null, are returned unchanged
        // instead of as a brush.
        return value;

    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
