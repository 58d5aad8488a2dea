/*
 * Fills a current-transformer burden export row. The base transformer burden exporter fills its
 * columns first, then the nameplate details of all three installed transformers are added as phase
 * A, B and C columns.
 */
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    [Display(ResourceType = typeof(Strings), Name = nameof(Strings.Btn_ExportCtBurdenOptions))]
    public class CtBurdenTestExporter : TranformerBurdenMeasureExporter<CtBurdenMeasure, CtBurdenRecord>
    {
        protected override CtBurdenRecord CopyToExportModel(CtBurdenMeasure from, CtBurdenRecord to)
        {
            // The transformer set comes from the site version that the test's master record points
            // to. Phase1, Phase2 and Phase3 map to the A, B and C columns in that order.
            var asset = from.MasterTestRecord.SiteVersion.CurrentTransformers;
            // The base fills its columns first, and the record it returns is kept. The phase
            // columns below are then set on that returned object.
            to = base.CopyToExportModel(from, to);
            // If a phase slot has no linked asset, that phase's manufacturer, model, ratio,
            // accuracy and burden columns stay null. The serial is read from the slot itself, so
            // it is still exported.
            to.PhaseAManufacturer = asset.Phase1.Asset?.Component.Manufacturer.Name;
            to.PhaseAModel = asset.Phase1.Asset?.Model;
            to.PhaseASerial = asset.Phase1.Serial;
            to.PhaseANameplateRatio = asset.Phase1.Asset?.NameplateRatio;
            to.PhaseAAccuracyClass = asset.Phase1.Asset?.AccuracyClass?.Label;
            to.PhaseABurdenClass = asset.Phase1.Asset?.BurdenClass.ToString();
            
            to.PhaseBManufacturer = asset.Phase2.Asset?.Component.Manufacturer.Name;
            to.PhaseBModel = asset.Phase2.Asset?.Model;
            to.PhaseBSerial = asset.Phase2.Serial;
            to.PhaseBNameplateRatio = asset.Phase2.Asset?.NameplateRatio;
            to.PhaseBAccuracyClass = asset.Phase2.Asset?.AccuracyClass?.Label;
            to.PhaseBBurdenClass = asset.Phase2.Asset?.BurdenClass.ToString();
            
            to.PhaseCManufacturer = asset.Phase3.Asset?.Component.Manufacturer.Name;
            to.PhaseCModel = asset.Phase3.Asset?.Model;
            to.PhaseCSerial = asset.Phase3.Serial;
            to.PhaseCNameplateRatio = asset.Phase3.Asset?.NameplateRatio;
            to.PhaseCAccuracyClass = asset.Phase3.Asset?.AccuracyClass?.Label;
            to.PhaseCBurdenClass = asset.Phase3.Asset?.BurdenClass.ToString();
            return to;

        }
    }
}
