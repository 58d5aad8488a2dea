/*
 * Exports phantom load meter tests, adding each test's drive settings and its place in its test
 * group to the shared meter columns.
 */
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Common;
using ObveDex.Data.Entities.Tests.MeterTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System.ComponentModel.DataAnnotations;
using System.Linq;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportPhantomLoadOptions))]
    public class PhantomLoadTestExporter : MeterTestExporter<PhantomLoadTest, PhantomLoadRecord>
    {
        protected override PhantomLoadRecord CopyToExportModel(PhantomLoadTest from, PhantomLoadRecord to)
        {
            to = base.CopyToExportModel(from, to);
            // The group id and test index together locate the test within its group.
            to.TestGroupId = from.TestGroup.Id;
            to.TestIndex = from.TestIndex;
            to.Label = from.Label;
            to.Phases = from.Phases.ToString();
            // A missing drive voltage or current is written as 0, so an absent value and a zero
            // setting look the same in the export.
            to.DriveVoltage = from.DriveVoltage ?? 0;
            to.DriveCurrent = from.DriveCurrent ?? 0;
            to.DrivePowerFactor = from.DrivePowerFactor;
            // These flags become text: true gives Lead and DLV, false gives Lag and RCV.
            to.PfLeadLag = from.DrivePfLead ? "Lead" : "Lag";
            to.DriveRotation = from.DriveRotation.ToString();
            to.DriveDeliverOrRecieve = from.DriveDeliver ? "DLV": "RCV";
            return to;
        }
    }
}
