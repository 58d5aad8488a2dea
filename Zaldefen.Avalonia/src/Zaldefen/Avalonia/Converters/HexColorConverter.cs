/*
 * Colour setting text ("#RRGGBB", "#AARRGGBB" or a colour name) to an Avalonia Color, and back to
 * "#AARRGGBB" text.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Avalonia.Media;

namespace Zaldefen.Avalonia.Converters;

public class HexColorConverter : IValueConverter
{
    public static HexColorConverter Instance { get; } = new HexColorConverter();

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is string text && Color.TryParse(text, out var color) ? color : global::Avalonia.AvaloniaProperty.UnsetValue;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is Color color ? $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}" : global::Avalonia.AvaloniaProperty.UnsetValue;
    }
}
