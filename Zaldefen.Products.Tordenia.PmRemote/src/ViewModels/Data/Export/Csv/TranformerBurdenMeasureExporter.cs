/*
 * Copies a transformer burden measurement into its CSV record on top of the base test export.
 * Per-phase voltage, current, burden, wire resistance, wire length and wire diameter go to the A,
 * B and C columns from Phase1, Phase2 and Phase3. The two unit enums are written as their ToString
 * text.
 */
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Models.Utils.Csv.Export.TestData;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv
{
    public class TranformerBurdenMeasureExporter<TData, TExport> : BasicTestExporter<TData, TExport>
        where TData : TransformerBurdenMeasure
        where TExport : TranformerBurdenRecord, new()
    {
        protected override TExport CopyToExportModel(TData from, TExport to)
        {
            to = base.CopyToExportModel(from, to);
            to.VRMS_A = from.Voltage.Phase1;
            to.VRMS_B = from.Voltage.Phase2;
            to.VRMS_C = from.Voltage.Phase3;

            to.IRMS_A = from.Current.Phase1;
            to.IRMS_B = from.Current.Phase2;
            to.IRMS_C = from.Current.Phase3;

            to.Burden_A = from.Burden.Phase1;
            to.Burden_B = from.Burden.Phase2;
            to.Burden_C = from.Burden.Phase3;

            // A missing value becomes -1. For example, a null Phase2 resistance writes
            // WireResistance_B = -1. Wire length below gets the same treatment, but wire diameter
            // does not.
            to.WireResistance_A = from.WireResistance.Phase1 ?? -1;
            to.WireResistance_B = from.WireResistance.Phase2 ?? -1;
            to.WireResistance_C = from.WireResistance.Phase3 ?? -1;

            to.WireLength_A = from.WireLength.Phase1 ?? -1;
            to.WireLength_B = from.WireLength.Phase2 ?? -1;
            to.WireLength_C = from.WireLength.Phase3 ?? -1;

            to.WireDiameter_A = from.WireDiameter.Phase1;
            to.WireDiameter_B = from.WireDiameter.Phase2;
            to.WireDiameter_C = from.WireDiameter.Phase3;
            to.WireLengthUnits = from.WireLengthUnits.ToString();
            to.WireDiameterUnits = from.WireDiameterUnits.ToString();
            return to;
        }
    }
}
