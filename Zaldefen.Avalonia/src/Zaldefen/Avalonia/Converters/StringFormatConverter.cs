/*
 * MultiBinding converter: the ConverterParameter is a composite format string filled with the bound
 * values, e.g. "{0:F2} {1}".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Avalonia.Data.Converters;

namespace Zaldefen.Avalonia.Converters;

public class StringFormatConverter : IMultiValueConverter
{
    public object? Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture)
    {
        return string.Format(culture, parameter as string ?? string.Empty, values.ToArray());
    }
}
