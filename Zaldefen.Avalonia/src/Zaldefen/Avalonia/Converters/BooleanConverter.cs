/*
 * Shows TrueValue for true and FalseValue for false (e.g. "Ld"/"Lag"); back, TrueValue gives true.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;

namespace Zaldefen.Avalonia.Converters;

public class BooleanConverter : IValueConverter
{
    public object? TrueValue { get; set; } = true;
    public object? FalseValue { get; set; } = false;

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is bool b ? (b ? TrueValue : FalseValue) : global::Avalonia.AvaloniaProperty.UnsetValue;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return Equals(value, TrueValue);
    }
}
