/*
 * LocalizedStringConverter: the display text of a bound value: its type's [Display] name (from the
 * attribute's ResourceType where it names one), else its ToString.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Avalonia.Data.Converters;

namespace Zaldefen.Avalonia.Converters;

public static class StringConverters
{
    public static IValueConverter LocalizedStringConverter { get; } = new FuncValueConverter<object?, string?>(value =>
        value?.GetType().GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value?.ToString());
}
