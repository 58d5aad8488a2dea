/*
 * CSV export column choices, each kept as a JSON text: the disabled columns per record type and the
 * column sort order per record type. Empty until the export screen first saves them.
 */
using System.Configuration;

namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public sealed partial class CsvSettings : ApplicationSettingsBase
    {
        public static CsvSettings Default { get; } = (CsvSettings)Synchronized(new CsvSettings());

        [UserScopedSetting, DefaultSettingValue("")]
        public string ColumnSortOrderings { get => (string)this[nameof(ColumnSortOrderings)]; set => this[nameof(ColumnSortOrderings)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string EnabledColumnSettings { get => (string)this[nameof(EnabledColumnSettings)]; set => this[nameof(EnabledColumnSettings)] = value; }
    }
}
