/*
 * Builds one report row of accumulated quantities from a meter test: watt-hours, VA-hours,
 * var-hours and squared current and voltage times hours. Each value is the test's rate times the
 * test duration in hours and is rounded with MeasurementRound to DecimalPlaces. One constructor
 * reports a single phase of a meter test and can skip the duration. Another takes system totals
 * from a demand-interval test. A third reads a component test and takes its labels from the meter
 * form. Where a phase is involved, LoadPowerPairs must fill the voltage and current label sets
 * before PowerPair joins the labels for that phase.
 */
using System.Linq;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Extensions;
using ObveDex.Model;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Sites.Services;

namespace Tordenia.FastReport.ReportData.DataContainers;

public class PowerDataRow {
    public string PowerPair { get; set; }
    public double Wh { get; set; }
    public double VAh { get; set; }
    public double VarH { get; set; }
    public double I2h { get; set; }
    public double V2h { get; set; }
    /// <summary>
    /// The initializer runs before any constructor body, so rounding uses 3 places; changing this
    /// afterwards does not re-round stored values.
    /// </summary>
    public int DecimalPlaces { get; set; } = 3;
    /// <summary>
    /// Both label sets start filled with PhaseDesignator.None and are overwritten only by
    /// LoadPowerPairs.
    /// </summary>
    IPhaseValueSet<PhaseDesignator> MeterVoltageLabels { get; } = new PhaseValueSet<PhaseDesignator>(PhaseDesignator.None);
    IPhaseValueSet<PhaseDesignator> MeterCurrentLabels { get; } = new PhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

    public PowerDataRow(MeterTest mTest, PhaseIndex index, bool isInstantaneous = false) {
        LoadPowerPairs(mTest.MasterTestRecord.SiteVersion.ServiceDescription);
        PowerPair = MeterVoltageLabels[index] + MeterCurrentLabels[index].ToString();

        // For a 15-minute test (0.25 h) with 1200 W, Wh is 300. In instantaneous mode the same
        // properties hold the unscaled rates instead.
        if (!isInstantaneous) {
            var duration = mTest.Duration.TotalHours;

            Wh = (mTest.Watts[index] * duration).MeasurementRound(DecimalPlaces);
            VAh = (mTest.Va[index] * duration).MeasurementRound(DecimalPlaces);
            VarH = (mTest.Var[index] * duration).MeasurementRound(DecimalPlaces);
            // Squares the phasor magnitude, so the phase angle plays no part in I2h or V2h.
            I2h = ((mTest.Current[index].Magnitude * mTest.Current[index].Magnitude) * duration).MeasurementRound(DecimalPlaces);
            V2h = ((mTest.Voltage[index].Magnitude * mTest.Voltage[index].Magnitude) * duration).MeasurementRound(DecimalPlaces);
        } else {
            Wh = (mTest.Watts[index]).MeasurementRound(DecimalPlaces);
            VAh = (mTest.Va[index]).MeasurementRound(DecimalPlaces);
            VarH = (mTest.Var[index]).MeasurementRound(DecimalPlaces);
            I2h = ((mTest.Current[index].Magnitude * mTest.Current[index].Magnitude)).MeasurementRound(DecimalPlaces);
            V2h = ((mTest.Voltage[index].Magnitude * mTest.Voltage[index].Magnitude)).MeasurementRound(DecimalPlaces);
        }
    }

    /// <summary>
    /// Uses system-wide totals, so PowerPair is never assigned and stays null.
    /// </summary>
    public PowerDataRow(CustomerDemandIntervalTest mTest) {
        LoadPowerPairs(mTest.MasterTestRecord.SiteVersion.ServiceDescription);
        var duration = mTest.TestTime.TotalHours;

        Wh = (mTest.WattSys * duration).MeasurementRound(DecimalPlaces);
        VAh = (mTest.VaSys * duration).MeasurementRound(DecimalPlaces);
        VarH = (mTest.VarSys * duration).MeasurementRound(DecimalPlaces);
        I2h = ((mTest.ISys * mTest.ISys) * duration).MeasurementRound(DecimalPlaces);
        V2h = ((mTest.VSys * mTest.VSys) * duration).MeasurementRound(DecimalPlaces);
    }

    public PowerDataRow(PrmMeterComponentTest mTest, PrmComponentMasterTestRecord mtr, PhaseIndex index) {
        // Without a meter component the labels stay None and PowerPair is built from those.
        // Otherwise the first service type and its first ANSI description are used, and First
        // throws if either sequence is empty.
        if (mtr.MeterComponent != null)
            LoadPowerPairs(mtr.MeterComponent.LatestVersion.MeterForm.ServiceTypes.First().AnsiServiceDescriptions.First());
        PowerPair = MeterVoltageLabels[index] + MeterCurrentLabels[index].ToString();

        var duration = mTest.TestTime.TotalHours;

        Wh = (mTest.Watts[index] * duration).MeasurementRound(DecimalPlaces);
        VAh = (mTest.Va[index] * duration).MeasurementRound(DecimalPlaces);
        VarH = (mTest.Var[index] * duration).MeasurementRound(DecimalPlaces);
        I2h = ((mTest.Current[index].Magnitude * mTest.Current[index].Magnitude) * duration).MeasurementRound(DecimalPlaces);
        V2h = ((mTest.Voltage[index].Magnitude * mTest.Voltage[index].Magnitude) * duration).MeasurementRound(DecimalPlaces);
    }

    /// <summary>
    /// Copies the service's labels into the two sets, mapping each through GetSecondaryVoltage or
    /// GetSecondaryCurrent.
    /// </summary>
    protected virtual void LoadPowerPairs(ServiceDescription svc) {
        IPhaseValueSetUtils.Copy(MeterVoltageLabels, svc.MeterVoltageLabels, PhaseDesignator.GetSecondaryVoltage);
        IPhaseValueSetUtils.Copy(MeterCurrentLabels, svc.MeterCurrentLabels, PhaseDesignator.GetSecondaryCurrent);
    }
}
