/*
 * Maps a test status to the message shown while a test waits, runs, finishes or fails. Null passes
 * through as null, and a status outside the four handled members throws rather than showing a
 * blank message.
 */
using System;
using System.Globalization;
using Avalonia.Data.Converters;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class TestStatusStringConverter : IValueConverter
{
    public static TestStatusStringConverter Instance = Singleton<TestStatusStringConverter>.Instance;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        // The value must be a boxed status; the cast happens only after the null check so null
        // never reaches it.
        var ts = (TestStatus)value;
        switch (ts)
        {
            case TestStatus.Waiting:
                return "Waiting to start test...";
            case TestStatus.InProgress:
                return "Test in progress...";
            case TestStatus.Complete:
                return "Test Complete";
            case TestStatus.Error:
                return "ERROR";

            default:
                // For example, an integer cast to the enum with no matching member throws here.
                throw new ArgumentException($"Unsupported test status:  {ts}");
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
