/*
 * Loads a bitmap for a service name from the application's embedded resources. A full avares URI
 * is used as given, while a bare name maps to a png in the service images folder of the entry
 * assembly. A missing asset gives null, while unsupported input throws.
 */
using System;
using System.Reflection;
using Avalonia;
using Avalonia.Data.Converters;
using Avalonia.Platform;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.Converters;

public class Pm3302ServiceImageLoader : IValueConverter
{
    public static Pm3302ServiceImageLoader Instance = Singleton<Pm3302ServiceImageLoader>.Instance;

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        if (value is string svalue)
        {
            // Only a target that accepts a Bitmap is served; a string bound to any other target
            // falls through to the exception below.
            if (targetType.IsAssignableFrom(typeof(global::Avalonia.Media.Imaging.Bitmap)))
            {
                Uri uri;

                if (svalue.StartsWith("avares://"))
                {
                    uri = new Uri(svalue);
                }
                else
                {
                    var assyName = Assembly.GetEntryAssembly().GetName().Name;

                    uri = new Uri($"avares://{assyName}/Resources/PowerMaster/Pm3302/Services/{svalue}.png");
                }

                // Checking first means an unknown name shows no image instead of throwing when the
                // stream is opened.
                if (!AssetLoader.Exists(uri))
                {
                    return null;
                }
                return new global::Avalonia.Media.Imaging.Bitmap(
                    AssetLoader.Open(uri));
            }
        }

        // Reached by any non-null value that is not a string, or a string with a non-bitmap
        // target.
        throw new NotSupportedException();
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }

}
