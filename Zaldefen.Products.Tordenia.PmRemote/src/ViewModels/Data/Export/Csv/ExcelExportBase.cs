/*
 * Declares an empty internal class with no members or behaviour.
 */

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    internal class ExcelExportBase
    {
    }
}
