/*
 * Formats a numeric angle in degrees as text through DmsAngle's string form.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class DegreeToDmsConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var degValue = System.Convert.ToDouble(value);
        var dms = Common.Math.DmsAngle.FromDegrees(degValue);
        return $"{dms}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
