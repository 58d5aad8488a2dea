/*
 * Builds one formatted summary line for a potential-transformer ratio test on a single phase. It
 * uses only the first detail record. It derives a measured ratio from primary and secondary and
 * stores its error against the site transformer's nameplate ratio. It also stores the phase shift
 * in degrees and in a minutes-and-seconds form.
 */
using System.Linq;
using Zaldefen.Common.Math;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData.DataContainers;

public class PTRatio_PhaseData
{
    public string Measured { get; set; } = "";
    public string PhaseError_Percent { get; set; } = "";
    public string PhaseError_Degree { get; set; } = "";
    public string PhaseError_Minute { get; set; } = "";
    public string PrimaryVoltage { get; set; } = "";
    public string SecondaryVoltage { get; set; } = "";

    public PTRatio_PhaseData(PtRatioTestMaster toCreateFrom, PhaseIndex index)
    {
        // LINQ First throws InvalidOperationException when Details is empty; any later detail
        // records are ignored.
        PtRatioTestDetail detail = toCreateFrom.Details.First();

        // Same primary/secondary times 5 derivation as the current-transformer rows, e.g. 120 over
        // 1.2 gives 500.
        double measured = (detail.Primary / detail.Secondary) * 5.0;

        PrimaryVoltage = string.Format("{0:F3}", detail.Primary);
        SecondaryVoltage = string.Format("{0:F3}", detail.Secondary);

        Measured = string.Format("{0:F3}", measured);
        // With no Asset on the transformer at index, the measured ratio is compared against itself
        // instead of a nameplate value. The result is scaled by 100 before formatting.
        PhaseError_Percent = string.Format("{0:F3}", Formulas.CalculateErrorPercent(measured, toCreateFrom.MasterTestRecord.SiteVersion.PotentialTransformers[index].Asset != null
                                                                                            ? toCreateFrom.MasterTestRecord.SiteVersion.PotentialTransformers[index].Asset.NameplateRatio
                                                                                            : measured) * 100);
        PhaseError_Degree = string.Format("{0:F3}", detail.PhaseShift);
        PhaseError_Minute = BuildMinError(detail.PhaseShift);
    }

    public PTRatio_PhaseData() { }

    /// <summary>
    /// Same conversion as CTRatio_PhaseData.BuildMinError: 0.0125 degrees becomes "0' 45\"".
    /// </summary>
    protected string BuildMinError(double degError) {
        string minError = "";

        double degMinError = degError * 60.0;

        double roundedMin = System.Math.Abs(System.Math.Truncate(((degMinError - System.Math.Truncate(degMinError)) * 60.0)));

        minError += System.Math.Truncate(degMinError).ToString() + "' " + roundedMin.ToString() + "\"";

        return minError;
    }
}
