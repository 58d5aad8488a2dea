/*
 * TimeSpan to a number of seconds (as the target type, e.g. NumericUpDown's decimal) and back.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Zaldefen.Avalonia.Converters;

public class TimeSpanConverter : IValueConverter
{
    public static TimeSpanConverter SecondsConverter { get; } = new TimeSpanConverter();

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is not TimeSpan span) return global::Avalonia.AvaloniaProperty.UnsetValue;
        var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
        return type == typeof(object) ? span.TotalSeconds : System.Convert.ChangeType(span.TotalSeconds, type, culture);
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value == null ? global::Avalonia.AvaloniaProperty.UnsetValue : TimeSpan.FromSeconds(System.Convert.ToDouble(value, culture));
    }
}
