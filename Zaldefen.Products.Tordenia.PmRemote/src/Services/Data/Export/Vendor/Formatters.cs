/*
 * Renders a double as fixed-decimal text, then hands it to Limit with one combined width.
 */
using Zaldefen.Common.Util;

using Zaldefen.Products.Tordenia;



namespace Zaldefen.Products.Tordenia.PmRemote.Services.Data.Export.Vendor;



/// <summary>

/// Extension methods for formatting numbers in a specific way as needed for the iVue export files.

/// </summary>

internal static class Formatters

{

    internal static string IvueFormatNumber(this double d, int wholeDigits, int decDigits)

    {

        // Example: 3 whole and 2 decimal digits give width 6. With zero decimals, F0 prints no
        // point, so nothing is added.
        if (decDigits > 0)

            wholeDigits += decDigits + 1;

        return d.ToString($"F{decDigits}").Limit(wholeDigits);

    }

}
