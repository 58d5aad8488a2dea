/*
 * Colors a remaining-time value black while it is zero or positive and red once it goes negative.
 */
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class TimeRemainingColorConverter : IValueConverter
{
    SolidColorBrush Good { get; set; } = new SolidColorBrush(Colors.Black);
    SolidColorBrush Bad { get; set; } = new SolidColorBrush(Colors.Red);

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {

        if (value is double)
        {
            double v = (double)value;

            // 0 gives black and -0.5 gives red; NaN fails this test and also gives red.
            if (v >= 0d)
            {
                return Good;
            }

            return Bad;
        }

        // Unlike the battery converter, a value that is not a double, including null, gets the
        // normal brush instead of being returned as is.
        return Good;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
