/*
 * Fills one CSV row for a single-phase voltage transformer ratio test, on top of the columns
 * copied by the base exporter. The transformer at the test's phase supplies the nameplate columns,
 * and the test's first detail reading supplies the measured values.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using ObveDex.Data.Entities.Tests.TransformerTests;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    /// <summary>   Exporter for a potential transformer ratio test. </summary>
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportPtRatioOptions))]
    public class PtRatioTestExporter : TranformerRatioTestExporter<PtRatioTestMaster, PtRatioTestRecord>
    {
        /// <summary>
        /// Copies the information from the "from" argument to the "to" argument and returns it.
        /// </summary>
        /// <param name="from">   The value to copy from. </param>
        /// <param name="to">     The value to copy to. </param>
        /// <returns>   The copied value. </returns>
        protected override PtRatioTestRecord CopyToExportModel(PtRatioTestMaster from, PtRatioTestRecord to)
        {
            // The site's transformers are indexed by the test's own phase, so a test on phase B
            // reports only phase B's maker, model and classes.
            var ptInfo = from.MasterTestRecord.SiteVersion.PotentialTransformers[from.Phase];
            to = base.CopyToExportModel(from, to);

            to.Manufacturer = ptInfo.Asset?.Component.Manufacturer.Name;
            to.Model = ptInfo.Asset?.Model;
            to.Serial = ptInfo.Serial;
            to.NameplateRatio = ptInfo.Asset?.NameplateRatio;
            to.AccuracyClass = ptInfo.Asset?.AccuracyClass.Label;
            to.BurdenClass = ptInfo.Asset?.BurdenClass.ToString();

            // Only the first reading reaches the row, and later details are not exported; First
            // throws if Details is empty.
            var detail = from.Details.First();

            to.AddedBurden = detail.Burden;
            to.PrimaryVoltage = detail.Primary;
            to.SecondaryVoltage = detail.Secondary;
            to.PhaseShift = detail.PhaseShift;
            return to;
        }
    }
}
