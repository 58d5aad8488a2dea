/*
 * Turns a single test row into a flat CSV record. It lets the base configuration copy its fields
 * first, then fills in test identity, analyzer details and technicians from the master test
 * record, and site, address and service labels from that record's site version.
 */
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using ObveDex.Data.Entities.Tests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    /// <summary>
    /// TData must derive from TestBase so that Id, Created and MasterTestRecord exist, and TExport
    /// needs a parameterless constructor.
    /// </summary>
    public class BasicTestExporter<TData, TExport> : CsvExportConfigurationViewModel<TData, TExport>
        where TData : TestBase
        where TExport : BasicTestRecord, new()
    {
        /// <summary>
        /// The master record, its SiteVersion, the site, the address and the three label sources
        /// must all be loaded. If any of them is null, this throws before a row is returned.
        /// </summary>
        protected override TExport CopyToExportModel(TData from, TExport to)
        {
            // Get the master test
            MasterTestRecord master = from.MasterTestRecord;

            // Get the site info
            var si = master.SiteVersion;

            // Call base
            to = base.CopyToExportModel(from, to);

            // Populate more details
            to.TestId = from.Id;
            to.TestDate = from.Created;
            // SiteId holds the site's name, not a database key.
            to.SiteId = si.Site.Name;
            to.AnalyzerSerial = master.AnalyzerSerial;
            to.AnalyzerCalibrationDate = master.CalibrationDate;
            to.AccountNumber = si.AccountNumber;
            to.Customer = si.Customer;
            to.AddressLine1 = si.Site.Address.Line1;
            to.AddressLine2 = si.Site.Address.Line2;
            to.City = si.Site.Address.City;
            to.State = si.Site.Address.State;
            to.Zip = si.Site.Address.Zip;
            to.Country = si.Site.Address.Country;
            to.Technician1 = master.Technician1;
            to.Technician2 = master.Technician2;
            to.Comment = master.Comment;
            to.MeterForm = si.MeterForm.LabelName;
            to.ServiceType = si.ServiceType.LabelName;
            to.Service = si.ServiceDescription.LabelName;

            // Return the export model
            return to;
        }
    }
}
