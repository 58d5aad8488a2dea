/*
 * Composite format texts, as string.Format, FormatWith and binding StringFormat take them: each
 * {n} is filled by the arguments the callers pass (serial number, phase, versions, entity, units,
 * file, page, site).
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public static class FormatStrings
    {
        public static string Dlg_ConnectingAnalyzer => "Connecting to analyzer {0}...";
        public static string Dlg_PtCtMoveProbe => "Move the probes to phase {0}, then press OK.";
        public static string Dlg_UpdateMsm => "Meter Site Manager version {0} is too old; version {1} or later is required.";
        public static string Err_MsmImport_EntityNotFound => "Import failed: {0} with id {1} was not found.";
        public static string Err_MustBeUnique => "{0} must be unique.";
        public static string Label_MeasuredBurden => "Measured Burden ({0})";
        public static string Label_PrimaryUnits => "Primary ({0})";
        public static string Label_SecondaryUnits => "Secondary ({0})";
        public static string Label_TotalBurdenUnits => "Total Burden ({0})";
        public static string Label_WireBurden => "Wire Burden ({0})";
        public static string Status_TestExportSuccess => "Test data exported to {0}.";
        public static string Str_PageXof9 => "Page {0} of 9";
        public static string Str_SiteHasOutdatedComponents => "Site {0} has components with newer versions. Update the site to use them?";
    }
}
