/*
 * Builds the data behind a meter test report screen: per-phase voltage, current, angle, power
 * factor and distortion rows, energy per voltage-current pair, pulse-based energy figures, and
 * harmonic and waveform graphs read from the test's attached files. Subclasses call
 * LoadMasterTestRecord first. It loads the meter details and, through the virtual LoadPowerPairs,
 * the voltage and current labels. LoadBasicTestData and LoadPowerData then read those labels to
 * title rows and to decide which phase rows enter the tables. Row objects are created once and
 * refilled on every load, and the bound tables are cleared and rebuilt from them in phase order,
 * with the neutral and system rows last.
 */
using Avalonia.Collections;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.IO;
using System.Linq;
using ObveDex.Data;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.Files;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Model;
using ObveDex.Mvvm.Model;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public abstract class MeterTestReportViewModel : TestReportViewModel
{
    #region properties.........

    /// <summary>
    ///  Details about the physical meter
    /// </summary>
    public MeterDetail MeterDetails { get; } = new();

    /// <summary>
    /// The table containing the basic meter test data
    /// </summary>
    public AvaloniaList<BasicTestRow> BasicTestTable { get; } = [];


    /// <summary>
    /// The View model of the waveforms
    /// </summary>
    public IGraphViewModel? Waveforms
    {
        get => waveforms;
        protected set => SetProperty(ref waveforms, value);
    }
    /// <summary>
    /// Stays null until a test with a waveform file or a waveform import error is loaded; a later
    /// load with neither keeps the earlier graph.
    /// </summary>
    private IGraphViewModel? waveforms;

    /// <summary>
    /// The View model of the harmonics for each phase
    /// </summary>
    public IGraphViewModel? Harmonics
    {
        get => harmonics;
        protected set => SetProperty(ref harmonics, value);
    }
    /// <summary>
    /// Stays null until a test with a harmonic file or a harmonic import error is loaded; a later
    /// load with neither keeps the earlier graph.
    /// </summary>
    private IGraphViewModel? harmonics;

    /// <summary>
    /// Holds the info for the basic test data for one row of Per Phase Result
    /// </summary>
    public IReadOnlyPhaseValueSet<BasicTestRow> ThreePhasesBasicTestRow { get; } = new PhaseValueSet<BasicTestRow>() { Phase1 = new(), Phase2 = new(), Phase3 = new() };

    /// <summary>
    /// Holds the info for the basic test data of the Neutral row on Per Phase Result
    /// </summary>
    public BasicTestRow PhaseNRow { get; } = new();

    /// <summary>
    /// Holds the info for the basic test data of System rows on Per Phase Result
    /// </summary>
    public BasicTestRow PhaseSysRow { get; } = new();

    /// <summary>
    /// Gets the pulses actual.
    /// </summary>
    /// <value>
    /// The pulses actual.
    /// </value>
    public double PulsesActual { get => pulsesActual; set => SetProperty(ref pulsesActual, value); }
    /// <summary>
    /// Set by LoadPowerData from the test, then multiplied by MeterDetails.Kt to give WhMeter.
    /// </summary>
    private double pulsesActual;

    /// <summary>
    /// Gets the pulses expected.
    /// </summary>
    /// <value>
    /// The pulses expected.
    /// </value>
    public double PulsesExpected { get => pulsesExpected; set => SetProperty(ref pulsesExpected, value); }
    /// <summary>
    /// Multiplied by MeterDetails.Kt to give WhActual, e.g. 250 expected pulses with a Kt of 1.2
    /// gives 300.
    /// </summary>
    private double pulsesExpected;

    /// <summary>
    /// Gets the duration of the measurement.
    /// </summary>
    /// <value>
    /// The measurement time.
    /// </value>
    public TimeSpan MeasurementTime { get => measurementTime; set => SetProperty(ref measurementTime, value); }
    private TimeSpan measurementTime;

    /// <summary>
    /// Gets the meter energy mode (normal or reverse)
    /// </summary>
    /// <value>
    /// The mode.
    /// </value>
    public EnergyMode Mode { get => mode; set => SetProperty(ref mode, value); }
    private EnergyMode mode;

    /// <summary>
    /// Gets the Wh read from the meter
    /// </summary>
    /// <value>
    /// The wh meter.
    /// </value>
    public double WhMeter { get => whMeter; set => SetProperty(ref whMeter, value); }
    private double whMeter;

    /// <summary>
    /// Gets the calculated Wh
    /// </summary>
    /// <value>
    /// The wh actual.
    /// </value>
    public double WhActual { get => whActual; set => SetProperty(ref whActual, value); }
    private double whActual;

    /// <summary>
    /// Gets the registration error [%]
    /// </summary>
    /// <value>
    /// The reg percent.
    /// </value>
    public double RegPercent { get => regPercent; set => SetProperty(ref regPercent, value); }
    /// <summary>
    /// Copied from the test's PercentRegistration as stored; it is not recomputed here from WhMeter
    /// and WhActual.
    /// </summary>
    private double regPercent;

    /// <summary>
    /// Gets the Title of the Test that shows on Test Report
    /// </summary>
    /// <value>
    /// The name of the test.
    /// </value>
    public override string TestName => "Meter";

    /// <summary>
    /// The power data table
    /// </summary>
    public AvaloniaList<PowerDataRow> PowerDataTable { get; } = [];

    /// <summary>
    /// Contains the data for each phase 
    /// </summary>
    public ObservablePhaseValueSet<PowerDataRow> ThreePhasesPairs { get; } = new();

    /// <summary>
    /// Contains the data for Sys of power data 
    /// </summary>
    public PowerDataRow PhaseSysPairRow { get; } = new();

    /// <summary>
    /// Gets the labels for the three meter voltages of the meter
    /// </summary>
    /// <value>The meter voltage labels.</value>
    public IPhaseValueSet<PhaseDesignator> MeterVoltageLabels { get; } = new ObservablePhaseValueSet<PhaseDesignator>(PhaseDesignator.None);

    /// <summary>
    /// Gets the labels for the three meter currents of the meter
    /// </summary>
    /// <value>The meter current labels.</value>
    public IPhaseValueSet<PhaseDesignator> MeterCurrentLabels { get; } = new ObservablePhaseValueSet<PhaseDesignator> (PhaseDesignator.None);

    /// <summary>
    /// Gets whether the meter voltage vector should be shown.
    /// </summary>
    public IPhaseValueSet<bool> ShowVoltageVectors { get; } = new ObservablePhaseValueSet<bool>(false);

    /// <summary>
    /// Gets whether the meter current vector should be shown.
    /// </summary>
    public IPhaseValueSet<bool> ShowCurrentVectors { get; } = new ObservablePhaseValueSet<bool>(false);
    #endregion

    /// <summary>
    /// LoadPowerData writes into Phase1 to Phase3 without creating them and adds these same objects
    /// to PowerDataTable, so they are created once here and refilled on every load.
    /// </summary>
    public MeterTestReportViewModel()
    {
        ThreePhasesPairs.Phase1 = new PowerDataRow();
        ThreePhasesPairs.Phase2 = new PowerDataRow();
        ThreePhasesPairs.Phase3 = new PowerDataRow();
    }

    protected override void LoadMasterTestRecord(MasterTestRecord? mtr)
    {
        // With no record, the meter details and labels keep their earlier values, so the
        // constructor labels decide which rows show: the subclass defaults, or None in this base.
        if (mtr is null) return;

        // the Power Pairs can be different depending on the service description
        // there is a virtual LoadPowerPairs that can be overridden
        // so that the NET(*), THREE PHASE3 (*), TWO & half Three Phase(*), etc are correct

        base.LoadMasterTestRecord(mtr);
        MeterDetails.LoadMasterTestRecord(mtr);
        // Runs after the base load; LoadBasicTestData and LoadPowerData read the labels set here,
        // so this method must run before them.
        LoadPowerPairs(mtr.SiteVersion.ServiceDescription);
    }

    protected void LoadBasicTestData(MeterTest test)
    {
        TestDate = test.Created;

        //loading all values for each phase
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            // Every phase row is filled even when its labels are None; the filter further down
            // decides whether the row is shown.
            ThreePhasesBasicTestRow[phase].TestPhaseTitle = MeterVoltageLabels[phase].ToString();
            ThreePhasesBasicTestRow[phase].Voltage = test.Voltage[phase].Magnitude;
            ThreePhasesBasicTestRow[phase].Vphase = test.Voltage[phase].Phase;

            ThreePhasesBasicTestRow[phase].TestPhase2 = MeterCurrentLabels[phase].ToString();
            ThreePhasesBasicTestRow[phase].Current = test.Current[phase].Magnitude;
            ThreePhasesBasicTestRow[phase].Iphase = test.Current[phase].Phase;

            // Angle from voltage to current, taken as current phase minus voltage phase and
            // wrapped by AngleUtils.BoundToPlusMinusHalf in degrees, so two angles on either side
            // of zero, such as 5 and 355, don't give a difference near a full turn.
            ThreePhasesBasicTestRow[phase].VIphase = Zaldefen.Common.Math.AngleUtils.BoundToPlusMinusHalf(Zaldefen.Common.Math.AngleUnit.Degree, test.Current[phase].Phase - test.Voltage[phase].Phase);
            ThreePhasesBasicTestRow[phase].Pf = test.PowerFactor[phase];
            ThreePhasesBasicTestRow[phase].Vthd = test.Vthd[phase];
            ThreePhasesBasicTestRow[phase].Ithd = test.Ithd[phase];
        }

        //loading Row VN
        PhaseNRow.TestPhaseTitle = "Vn";
        // The neutral row sets only voltage and current; its angles, power factor and THD stay
        // null.
        PhaseNRow.Voltage = test.NeutralVoltage;
        PhaseNRow.TestPhase2 = "In";
        PhaseNRow.Current = test.NeutralCurrent;

        //loading Row System
        PhaseSysRow.TestPhaseTitle = "VSys";
        // The system row adds power factor but leaves its angles and THD null.
        PhaseSysRow.Voltage = test.VSys;
        PhaseSysRow.TestPhase2 = "ISys";
        PhaseSysRow.Current = test.ISys;
        PhaseSysRow.Pf = test.PfSys;

        //loading the observable collection in order of phase
        BasicTestTable.Clear();

        // The table is cleared first so a reload doesn't add the same row objects twice. A phase
        // row is listed when either its voltage or its current label is set. The neutral and
        // system rows are always appended after the phases.
        foreach (var phase in Enum.GetValues<PhaseIndex>())
        {
            if (MeterVoltageLabels[phase] != PhaseDesignator.None ||
                MeterCurrentLabels[phase] != PhaseDesignator.None)
            {
                BasicTestTable.Add(ThreePhasesBasicTestRow[phase]);   
            }
        }
        BasicTestTable.Add(PhaseNRow);
        BasicTestTable.Add(PhaseSysRow);

        // Three Phase Harmonics 
        if (test.HarmonicFileImportError)
        {
            // An import error takes precedence over any file and shows the missing-data graph;
            // with neither an error nor a file, Harmonics keeps its current value.
            Harmonics = HarmonicGraphViewModel.GetMissingDataGraph();
        }
        else if (test.HarmonicFile is not null)
        {
            var harmonicDataReader = new HarmonicDataReader();
            var graphViewModel = new MeterTestHarmoincViewModel();
            // The graph is filled before it is assigned, so the property change is raised for a
            // fully loaded graph; disposing the BinaryReader also closes the file stream.
            using (var stream = new BinaryReader(test.HarmonicFile.OpenRead()))
            {
                var harmonicsData = harmonicDataReader.ReadHarmonicData(stream);
                graphViewModel.LoadData(harmonicsData);
                Harmonics = graphViewModel;
            }
        }

        // Three Phase Waveform 
        if (test.WaveformFileImportError)
        {
            // Same precedence as for harmonics: an import error comes first, then the file, and
            // otherwise the graph is unchanged.
            Waveforms = WaveformGraphViewModel.GetMissingDataGraph();
        }
        else if (test.WaveformFile is not null)
        {
            var waveformDataReader = new WaveformDataReader();
            var graphViewModel = new MeterTestWaveformViewModel();
            using (var stream = new BinaryReader(test.WaveformFile.OpenRead()))
            {
                var waveformData = waveformDataReader.ReadWaveformData(stream);
                graphViewModel.LoadData(waveformData);
                Waveforms = graphViewModel;
            }
        }

    }

    /// <summary>
    /// Updates the <see cref="MeterVoltageLabels"/> and <see cref="MeterCurrentLabels"/> based on the ServiceVersion of the test
    /// </summary>
    /// <param name="svc">The ServiceVersion of the test.</param>
    protected virtual void LoadPowerPairs(ServiceDescription svc)
    {
        // Labels come from the service description, each mapped through
        // PhaseDesignator.GetSecondaryVoltage or GetSecondaryCurrent. The vector visibility flags
        // are then derived from the updated labels, so they must be set after the copies.
        MeterVoltageLabels.Copy(svc.MeterVoltageLabels, PhaseDesignator.GetSecondaryVoltage);
        MeterCurrentLabels.Copy(svc.MeterCurrentLabels, PhaseDesignator.GetSecondaryCurrent);
        PowerPhaseUtilities.SetVectorVisibility(MeterVoltageLabels, ShowVoltageVectors);
        PowerPhaseUtilities.SetVectorVisibility(MeterCurrentLabels, ShowCurrentVectors);
    }

    protected void LoadPowerData(MeterTest test)
    {
        // The duration in hours turns every average into an energy: 1200 W over 30 minutes gives h
        // = 0.5 and Wh = 600. A zero duration makes every energy value zero.
        var h = test.Duration.TotalHours;


        // set title, Wh of each phase in PhasePairRow
        PhaseDesignator mPhaseC = MeterCurrentLabels.Phase1;
        PhaseDesignator mPhaseV = MeterVoltageLabels.Phase1;
        PhaseDesignator phase1V = mPhaseV;
        // Row titles join the text of the voltage label and the current label.
        ThreePhasesPairs.Phase1.RowTitle = $"{mPhaseV}{mPhaseC}";
        ThreePhasesPairs.Phase1.Wh = (double)test.Watts.Phase1 * h;
        ThreePhasesPairs.Phase1.VAh = (double)test.Va.Phase1 * h;
        ThreePhasesPairs.Phase1.VARh = (double)test.Var.Phase1 * h;
        // I2h and V2h are the squared magnitude times the hours, e.g. 5 A for 0.5 h gives 12.5.
        ThreePhasesPairs.Phase1.I2h = (double)test.Current.Phase1.Magnitude * (double)test.Current.Phase1.Magnitude * h;
        ThreePhasesPairs.Phase1.V2h = (double)test.Voltage.Phase1.Magnitude * (double)test.Voltage.Phase1.Magnitude * h;

        mPhaseC = MeterCurrentLabels.Phase2;
        mPhaseV = MeterVoltageLabels.Phase2;
        // A phase with a current label but no voltage label borrows phase 1's voltage label for
        // its title; this changes only the title, not which rows are shown.
        if (mPhaseV == PhaseDesignator.None && mPhaseC != PhaseDesignator.None)
            mPhaseV = phase1V;
        PhaseDesignator phase2V = mPhaseV;
        ThreePhasesPairs.Phase2.RowTitle = $"{mPhaseV}{mPhaseC}";
        ThreePhasesPairs.Phase2.Wh = (double)test.Watts.Phase2 * h;
        ThreePhasesPairs.Phase2.VAh = (double)test.Va.Phase2 * h;
        ThreePhasesPairs.Phase2.VARh = (double)test.Var.Phase2 * h;
        ThreePhasesPairs.Phase2.I2h = (double)test.Current.Phase2.Magnitude * (double)test.Current.Phase2.Magnitude * h;
        ThreePhasesPairs.Phase2.V2h = (double)test.Voltage.Phase2.Magnitude * (double)test.Voltage.Phase2.Magnitude * h;

        mPhaseC = MeterCurrentLabels.Phase3;
        mPhaseV = MeterVoltageLabels.Phase3;
        if (mPhaseV == PhaseDesignator.None && mPhaseC != PhaseDesignator.None)
            mPhaseV = phase2V == PhaseDesignator.None ? phase1V : phase2V;
        ThreePhasesPairs.Phase3.RowTitle = $"{mPhaseV}{mPhaseC}";
        ThreePhasesPairs.Phase3.Wh = (double)test.Watts.Phase3 * h;
        ThreePhasesPairs.Phase3.VAh = (double)test.Va.Phase3 * h;
        ThreePhasesPairs.Phase3.VARh = (double)test.Var.Phase3 * h;
        ThreePhasesPairs.Phase3.I2h = (double)test.Current.Phase3.Magnitude * (double)test.Current.Phase3.Magnitude * h;
        ThreePhasesPairs.Phase3.V2h = (double)test.Voltage.Phase3.Magnitude * (double)test.Voltage.Phase3.Magnitude * h;

        // set PhaseSysPairRow
        PhaseSysPairRow.RowTitle = "Sys";
        // The Sys row uses the test's system totals with the same hours factor.
        PhaseSysPairRow.Wh = (double)test.WattSys * h;
        PhaseSysPairRow.VAh = (double)test.VaSys * h;
        PhaseSysPairRow.VARh = (double)test.VarSys * h;
        PhaseSysPairRow.I2h = (double)test.ISys * (double)test.ISys * h;
        PhaseSysPairRow.V2h = (double)test.VSys * (double)test.VSys * h;

        // clear the table
        PowerDataTable.Clear();

        //add row in order
        if (MeterCurrentLabels.Phase1 != PhaseDesignator.None || MeterVoltageLabels.Phase1 != PhaseDesignator.None)
        {
            // Same filter as the basic table: a pair is listed when either of its own labels is
            // set, so a borrowed voltage label never adds a row. Sys is always last.
            PowerDataTable.Add(ThreePhasesPairs.Phase1);
        }
        if (MeterCurrentLabels.Phase2 != PhaseDesignator.None || MeterVoltageLabels.Phase2 != PhaseDesignator.None)
        {
            PowerDataTable.Add(ThreePhasesPairs.Phase2);
        }
        if (MeterCurrentLabels.Phase3 != PhaseDesignator.None || MeterVoltageLabels.Phase3 != PhaseDesignator.None)
        {
            PowerDataTable.Add(ThreePhasesPairs.Phase3);
        }
        PowerDataTable.Add(PhaseSysPairRow);

        // Pulse counts, duration, mode and registration are taken straight from the test.
        PulsesActual = (double)test.PulsesActual;
        PulsesExpected = (double)test.PulsesExpected;
        MeasurementTime = test.Duration;
        Mode = test.EnergyMode;
        RegPercent = (double)test.PercentRegistration;

        // Both energies use MeterDetails.Kt, so MeterDetails must already be loaded from the
        // master test record; e.g. 500 pulses with a Kt of 0.6 gives 300 Wh.
        WhActual = (double)(PulsesExpected * MeterDetails.Kt);
        WhMeter = (double)(PulsesActual * MeterDetails.Kt);
    }


    #region Nested Classes

    /// <summary>
    /// One bindable row of the basic table. Angle, power factor and THD are nullable so the neutral
    /// and system rows can leave them empty.
    /// </summary>
    public class BasicTestRow : ObservableObject  //used for each row in basic test table
    {
        string? testPhaseTitle;
        double? vPhase;
        double voltage;

        string? testPhaseTitle2;
        double current;
        double? iPhase;

        double? vIphase;

        double? pF;
        double? vThd;
        double? iThd;

        public string? TestPhaseTitle { get => testPhaseTitle; set => SetProperty(ref testPhaseTitle, value); }
        public double Voltage { get => voltage; set => SetProperty(ref voltage, value); }
        public double? Vphase { get => vPhase; set => SetProperty(ref vPhase, value); }
        public string? TestPhase2 { get => testPhaseTitle2; set => SetProperty(ref testPhaseTitle2, value); }
        public double? Iphase { get => iPhase; set => SetProperty(ref iPhase, value); }
        public double? VIphase { get => vIphase; set => SetProperty(ref vIphase, value); }
        public double Current { get => current; set => SetProperty(ref current, value); }
        public double? Pf { get => pF; set => SetProperty(ref pF, value); }
        public double? Vthd { get => vThd; set => SetProperty(ref vThd, value); }
        public double? Ithd { get => iThd; set => SetProperty(ref iThd, value); }
    }
    /// <summary>
    /// One bindable energy row; the three phase rows and the Sys row are single instances refilled
    /// by LoadPowerData.
    /// </summary>
    public class PowerDataRow : ObservableObject  //used for each row in Power Data Table
    {
        string? rowTitle;

        double wH;
        double vAh;
        double vARh;
        double i2h;
        double v2h;

        public string? RowTitle { get => rowTitle; set => SetProperty(ref rowTitle, value); }
        public double Wh { get => wH; set => SetProperty(ref wH, value); }
        public double VAh { get => vAh; set => SetProperty(ref vAh, value); }
        public double VARh { get => vARh; set => SetProperty(ref vARh, value); }
        public double I2h { get => i2h; set => SetProperty(ref i2h, value); }
        public double V2h { get => v2h; set => SetProperty(ref v2h, value); }
    }

    #endregion
}
