/*
 * LocalizedStringConverter: the display text of a bound value (its ToString, which the value's type
 * localizes where it does so).
 */
using Avalonia.Data.Converters;

namespace Zaldefen.Avalonia.Converters;

public static class StringConverters
{
    public static IValueConverter LocalizedStringConverter { get; } = new FuncValueConverter<object?, string?>(value => value?.ToString());
}
