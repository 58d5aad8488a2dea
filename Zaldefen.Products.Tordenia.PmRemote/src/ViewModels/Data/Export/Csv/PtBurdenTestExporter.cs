/*
 * Fills one CSV row for a voltage transformer burden measure with the nameplate details of all
 * three phase transformers at the site version the measure belongs to. The shared columns come
 * from the base exporter's copy. This override then adds eighteen per-phase columns, six for each
 * of phases A, B and C.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using ObveDex.Data.Entities.Tests.TransformerTests;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    /// <summary>   Exporter for a potential transformer burden test. </summary>
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportPtBurdenOptions))]
    public class PtBurdenTestExporter : TranformerBurdenMeasureExporter<PtBurdenMeasure, PtBurdenRecord>
    {
        /// <summary>
        /// Copies the information from the "from" argument to the "to" argument and returns it.
        /// </summary>
        /// <param name="from">   The value to copy from. </param>
        /// <param name="to">     The value to copy to. </param>
        /// <returns>   The copied value. </returns>
        protected override PtBurdenRecord CopyToExportModel(PtBurdenMeasure from, PtBurdenRecord to)
        {
            var ptInfo = from.MasterTestRecord.SiteVersion.PotentialTransformers;
            // The base copy runs first, and its returned record is the one filled and returned, so
            // the phase columns are written onto whatever the base produced.
            to = base.CopyToExportModel(from, to);
            // Only Asset is null-checked: when a phase has no asset, every asset-derived column
            // for that phase becomes null and is left empty, while the serial is still written
            // from the phase itself.
            to.PhaseAManufacturer = ptInfo.Phase1.Asset?.Component.Manufacturer.Name;
            to.PhaseAModel = ptInfo.Phase1.Asset?.Model;
            to.PhaseASerial = ptInfo.Phase1.Serial;
            to.PhaseANameplateRatio = ptInfo.Phase1.Asset?.NameplateRatio;
            to.PhaseAAccuracyClass = ptInfo.Phase1.Asset?.AccuracyClass.Label;
            to.PhaseABurdenClass = ptInfo.Phase1.Asset?.BurdenClass.ToString();
            // Phase2 feeds the B columns and Phase3 the C columns, in the same six-field order as
            // phase A.
            to.PhaseBManufacturer = ptInfo.Phase2.Asset?.Component.Manufacturer.Name;
            to.PhaseBModel = ptInfo.Phase2.Asset?.Model;
            to.PhaseBSerial = ptInfo.Phase2.Serial;
            to.PhaseBNameplateRatio = ptInfo.Phase2.Asset?.NameplateRatio;
            to.PhaseBAccuracyClass = ptInfo.Phase2.Asset?.AccuracyClass.Label;
            to.PhaseBBurdenClass = ptInfo.Phase2.Asset?.BurdenClass.ToString();
            to.PhaseCManufacturer = ptInfo.Phase3.Asset?.Component.Manufacturer.Name;
            to.PhaseCModel = ptInfo.Phase3.Asset?.Model;
            to.PhaseCSerial = ptInfo.Phase3.Serial;
            to.PhaseCNameplateRatio = ptInfo.Phase3.Asset?.NameplateRatio;
            to.PhaseCAccuracyClass = ptInfo.Phase3.Asset?.AccuracyClass.Label;
            to.PhaseCBurdenClass = ptInfo.Phase3.Asset?.BurdenClass.ToString();
            return to;
        }
    }
}
