/*
 * Declares an empty internal class with no members or behaviour.
 */
using ObveDex.Users;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    internal class ExcelExportBase
    {
    }
}
