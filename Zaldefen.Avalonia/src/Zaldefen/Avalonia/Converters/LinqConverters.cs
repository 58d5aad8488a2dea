/*
 * Multi-value converters over the bound values. FirstNotNullOrWhiteSpace: the text of the first value
 * that is not null or blank, else the ConverterParameter (a default).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Avalonia.Data.Converters;

namespace Zaldefen.Avalonia.Converters;

public static class LinqConverters
{
    public static IMultiValueConverter FirstNotNullOrWhiteSpace { get; } = new FirstNotNullOrWhiteSpaceConverter();

    private class FirstNotNullOrWhiteSpaceConverter : IMultiValueConverter
    {
        public object? Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture)
        {
            return values.Select(x => x is global::Avalonia.UnsetValueType ? null : System.Convert.ToString(x, culture))
                         .FirstOrDefault(x => !string.IsNullOrWhiteSpace(x)) ?? parameter;
        }
    }
}
