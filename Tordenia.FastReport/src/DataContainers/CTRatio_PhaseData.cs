/*
 * Converts current-transformer ratio test records into report rows, keeping each value both as a
 * formatted string for display and as the raw double. Each constructor walks the test's detail
 * records, derives a measured ratio from primary and secondary, computes a ratio error against a
 * nameplate value, and appends one CTRatio_TestDetail per record to Details. The two constructors
 * differ only in where the nameplate value comes from. BuildMinError turns the phase shift into a
 * minutes-and-seconds string.
 */
using System.Collections.Generic;
using Zaldefen.Common.Math;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;

namespace Tordenia.FastReport.ReportData.DataContainers;

public class CTRatio_PhaseData
{
    public List<CTRatio_TestDetail> Details { get; set; } = new List<CTRatio_TestDetail>();

    /// <summary>
    /// Scales the value returned by Formulas.CalculateErrorPercent by 100 before it is stored and
    /// formatted.
    /// </summary>
    private const double PERCENT_MULTIPLIER = 100.0;

    /// <summary>
    /// Reads the nameplate ratio from the site's current transformer at index, so MasterTestRecord,
    /// SiteVersion and that transformer entry must all be present.
    /// </summary>
    public CTRatio_PhaseData(CtRatioTestMaster toCreateFrom, PhaseIndex index)
    {
        foreach (CtRatioTestDetail detail in toCreateFrom.Details)
        {
            CTRatio_TestDetail d = new CTRatio_TestDetail();

            // The primary/secondary quotient times 5, e.g. Primary 100 and Secondary 2.5 give 200.
            // This is double division, so a zero Secondary yields infinity or NaN rather than an
            // exception.
            double measured = (detail.Primary / detail.Secondary) * 5.0;

            // When the transformer has no Asset, the reference ratio is estimated from the
            // measured value itself by CurrentTransformer.EstimateNameplateRatio.
            double error = toCreateFrom.MasterTestRecord.SiteVersion.CurrentTransformers[index].Asset != null
                ? (Formulas.CalculateErrorPercent(measured, toCreateFrom.MasterTestRecord.SiteVersion.CurrentTransformers[index].Asset.NameplateRatio) * CTRatio_PhaseData.PERCENT_MULTIPLIER)
                : (Formulas.CalculateErrorPercent(measured, CurrentTransformer.EstimateNameplateRatio(measured)) * CTRatio_PhaseData.PERCENT_MULTIPLIER);

            // Display strings use one decimal for burden and three for everything else; the raw
            // doubles below keep full precision.
            d.Burden = string.Format("{0:F1}", detail.Burden);
            d.PrimaryVoltage = string.Format("{0:F3}", detail.Primary);
            d.SecondaryVoltage = string.Format("{0:F3}", detail.Secondary);

            d.Measured = string.Format("{0:F3}", measured);
            d.PhaseError_Percent = string.Format("{0:F3}", error);
            d.PhaseError_Degree = string.Format("{0:F3}", detail.PhaseShift);
            // Phase shift is treated as degrees and rendered by BuildMinError.
            d.PhaseError_Minute = BuildMinError(detail.PhaseShift);

            d.Actual_PhaseError_Degree = detail.PhaseShift;
            d.Actual_Burden = detail.Burden;
            d.Actual_PrimaryVoltage = detail.Primary;
            d.Actual_SecondaryVoltage = detail.Secondary;
            d.Actual_Measured = measured;
            d.Actual_PhaseError_Percent = error;

            Details.Add(d);
        }
    }
        
    /// <summary>
    /// Every detail is compared against npr, with no site or asset lookup. The error is stored
    /// as a percent, as in the constructor above.
    /// </summary>
    public CTRatio_PhaseData(PrmCTComponetTest toCreateFrom, double npr) {
        foreach (PrmCtComponentTestDetail detail in toCreateFrom.Details) {
            CTRatio_TestDetail d = new CTRatio_TestDetail();
                
            double measured = (detail.Primary / detail.Secondary) * 5.0;
                
            double error = Formulas.CalculateErrorPercent(measured, npr) * CTRatio_PhaseData.PERCENT_MULTIPLIER;
                
            d.Burden = string.Format("{0:F1}", detail.Burden);
            d.PrimaryVoltage = string.Format("{0:F3}", detail.Primary);
            d.SecondaryVoltage = string.Format("{0:F3}", detail.Secondary);
                
            // Shared values
            d.Measured = string.Format("{0:F3}", measured);
            d.PhaseError_Percent = string.Format("{0:F3}", error);
            d.PhaseError_Degree = string.Format("{0:F3}", detail.PhaseShift);
            d.PhaseError_Minute = BuildMinError(detail.PhaseShift);
                
            d.Actual_Burden = detail.Burden;
            d.Actual_PrimaryVoltage = detail.Primary;
            d.Actual_SecondaryVoltage = detail.Secondary;
            d.Actual_Measured = measured;
            d.Actual_PhaseError_Percent = error;
            d.Actual_PhaseError_Degree = detail.PhaseShift;
                
                
            Details.Add(d);
        }
    }
        
    /// <summary>
    /// Leaves Details as an empty list, for callers that fill it themselves.
    /// </summary>
    public CTRatio_PhaseData() {}
        
    /// <summary>
    /// Multiplies degrees by 60 to get minutes, keeps the truncated minutes, and takes the
    /// truncated fractional minutes times 60 as seconds. Whole degrees fold into minutes: 1.5 gives
    /// "90' 0\"" and 0.0125 gives "0' 45\"". Only the minutes carry a sign, so -0.025 gives "-1'
    /// 30\"".
    /// </summary>
    protected string BuildMinError(double degError) {
        string minError = "";

        double degMinError = degError * 60.0;

        double roundedMin = System.Math.Abs(System.Math.Truncate(((degMinError - System.Math.Truncate(degMinError)) * 60.0)));

        minError += System.Math.Truncate(degMinError).ToString() + "' " + roundedMin.ToString() + "\"";

        return minError;
    }
}

/// <summary>
/// One report row. The -1.0 defaults remain for any Actual_ value a constructor does not assign;
/// neither constructor above assigns Actual_PhaseError_Minute or Actual_SecondaryDelta, and
/// SecondaryChange stays "".
/// </summary>
public class CTRatio_TestDetail
{
    public string Measured { get; set; } = "";
    public string PhaseError_Percent { get; set; } = "";
    public string PhaseError_Degree { get; set; } = "";
    public string PhaseError_Minute { get; set; } = "";
    public string PrimaryVoltage { get; set; } = "";
    public string SecondaryVoltage { get; set; } = "";
    public string SecondaryChange { get; set; } = "";
    /// <summary>
    /// Has no initializer, so it is null until a constructor sets it.
    /// </summary>
    public string Burden { get; set; }
    public double Actual_Burden { get; set; }
    public double Actual_Measured { get; set; } = -1.0;
    public double Actual_PhaseError_Percent { get; set; } = -1.0;
    public double Actual_PhaseError_Degree { get; set; } = -1.0;
    public double Actual_PhaseError_Minute { get; set; } = -1.0;
    public double Actual_PrimaryVoltage { get; set; } = -1.0;
    public double Actual_SecondaryVoltage { get; set; } = -1.0;
    public double Actual_SecondaryDelta { get; set; } = -1.0;
}
