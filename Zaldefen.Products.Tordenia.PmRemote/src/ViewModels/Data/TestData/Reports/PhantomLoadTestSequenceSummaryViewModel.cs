/*
 * Turns one phantom-load test group into three parallel report tables: one row of energy, pulse,
 * timing and registration results per test, one row of the three voltage phasors per test, and one
 * row of the three current phasors per test. LoadTestData first keeps the group and loads its
 * master test record through the base class. It then walks the group's tests in their stored order
 * and appends one row to each of the three collections, so row i of every table comes from the
 * same test. The collections are only ever appended to, so loading a second group into the same
 * instance adds rows after the earlier ones instead of replacing them.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public class PhantomLoadTestSequenceSummaryViewModel : MeterTestReportViewModel
{
    PhantomLoadTestGroup? phantomLoadTestGroup;

    public ObservableCollection<MeterTestRow> MeterTestTable { get; } = new ObservableCollection<MeterTestRow>();

    public ObservableCollection<VoltageMeterTestRow> VoltageTestTable { get; } = new ObservableCollection<VoltageMeterTestRow>();

    public ObservableCollection<CurrentMeterTestRow> CurrentTestTable { get; } = new ObservableCollection<CurrentMeterTestRow>();

    public PhantomLoadTestSequenceSummaryViewModel()
    {
    }

    /// <summary>
    /// The group must not be null. Its Tests sequence is enumerated once, and each element yields
    /// exactly one row in each of the three tables.
    /// </summary>
    protected void LoadTestData(PhantomLoadTestGroup testGroup)
    {
        phantomLoadTestGroup = testGroup;
        LoadMasterTestRecord(testGroup.MasterTestRecord);

        foreach (PhantomLoadTest meterTest in testGroup.Tests)
        {
            // TestIndex is zero-based, so index 0 shows as test 1. Time is converted from
            // milliseconds to seconds and stored as text: a TestTime of 1500 ms becomes "1.5",
            // formatted with the current culture. Phases and Mode hold the enum member names.
            MeterTestTable.Add(new MeterTestRow
            {
                TestNumber = meterTest.TestIndex + 1,
                Phases = meterTest.Phases.ToString(),
                Mode = meterTest.EnergyMode.ToString(),
                Name = meterTest.Label,
                Wh = meterTest.WattSys,
                VAh = meterTest.VaSys,
                VARh = meterTest.VarSys,
                Pf = meterTest.PfSys,
                Pulses = meterTest.PulsesActual,
                Time = (meterTest.TestTime.TotalMilliseconds / 1000).ToString(),
                RegPercent = meterTest.PercentRegistration,
            });

            // Voltage magnitudes go into the inherited Phase1 to Phase3 slots, and the angles go
            // into the separate VPhaseNPhi properties. Phases is not set on these rows.
            VoltageTestTable.Add(new VoltageMeterTestRow
            {
                TestNumber = meterTest.TestIndex + 1,
                Phase1 = meterTest.Voltage.Phase1.Magnitude,
                Phase2 = meterTest.Voltage.Phase2.Magnitude,
                Phase3 = meterTest.Voltage.Phase3.Magnitude,
                VPhase1Phi = meterTest.Voltage.Phase1.Phase,
                VPhase2Phi = meterTest.Voltage.Phase2.Phase,
                VPhase3Phi = meterTest.Voltage.Phase3.Phase,
            });

            // Current rows use the same layout: magnitudes in the inherited phase slots and angles
            // in IPhaseNPhi.
            CurrentTestTable.Add(new CurrentMeterTestRow
            {
                TestNumber = meterTest.TestIndex + 1,
                Phase1 = meterTest.Current.Phase1.Magnitude,
                Phase2 = meterTest.Current.Phase2.Magnitude,
                Phase3 = meterTest.Current.Phase3.Magnitude,
                IPhase1Phi = meterTest.Current.Phase1.Phase,
                IPhase2Phi = meterTest.Current.Phase2.Phase,
                IPhase3Phi = meterTest.Current.Phase3.Phase,
            });
        }
    }

    /// <summary>
    /// Bindable row for the main results table. Every setter goes through SetProperty, which stores
    /// the value and raises a change notification only when the value differs.
    /// </summary>
    public class MeterTestRow : ObservableObject
    {
        string? name;
        string? phases;
        double vAh;
        double wh;
        double vARh;
        double regPercent;
        string? time;
        double pulses;
        double pF;
        string? mode;
        int testNumber;

        public int TestNumber
        {
            get => testNumber;
            set => SetProperty(ref testNumber, value);
        }

        public string? Phases
        {
            get => phases;
            set => SetProperty(ref phases, value);
        }

        public string? Name
        {
            get => name;
            set => SetProperty(ref name, value);
        }

        public string? Mode
        {
            get => mode;
            set => SetProperty(ref mode, value);
        }

        public double Wh
        {
            get => wh;
            set => SetProperty(ref wh, value);
        }

        public double VAh
        {
            get => vAh;
            set => SetProperty(ref vAh, value);
        }

        public double VARh
        {
            get => vARh;
            set => SetProperty(ref vARh, value);
        }

        public double Pf
        {
            get => pF;
            set => SetProperty(ref pF, value);
        }

        public double Pulses
        {
            get => pulses;
            set => SetProperty(ref pulses, value);
        }

        public string? Time
        {
            get => time;
            set => SetProperty(ref time, value);
        }

        public double RegPercent
        {
            get => regPercent;
            set => SetProperty(ref regPercent, value);
        }
    }

    /// <summary>
    /// Extends the three-phase value set so that Phase1 to Phase3 carry voltage magnitudes, while
    /// the added properties carry the matching angles and the test number.
    /// </summary>
    public class VoltageMeterTestRow : ObservablePhaseValueSet<double>
    {
        int testNumber;
        string? phases;
        double vPhase1Phi;
        double vPhase2Phi;
        double vPhase3Phi;

        public int TestNumber
        {
            get => testNumber;
            set => SetProperty(ref testNumber, value);
        }

        public string? Phases
        {
            get => phases;
            set => SetProperty(ref phases, value);
        }

        public double VPhase1Phi
        {
            get => vPhase1Phi;
            set => SetProperty(ref vPhase1Phi, value);
        }

        public double VPhase2Phi
        {
            get => vPhase2Phi;
            set => SetProperty(ref vPhase2Phi, value);
        }

        public double VPhase3Phi
        {
            get => vPhase3Phi;
            set => SetProperty(ref vPhase3Phi, value);
        }
    }

    /// <summary>
    /// Current counterpart of the voltage row: inherited phase slots hold current magnitudes, and
    /// the added properties hold the angles.
    /// </summary>
    public class CurrentMeterTestRow : ObservablePhaseValueSet<double>
    {
        int testNumber;
        string? phases;
        double iPhase1Phi;
        double iPhase2Phi;
        double iPhase3Phi;

        public int TestNumber
        {
            get => testNumber;
            set => SetProperty(ref testNumber, value);
        }
        public string? Phases
        {
            get => phases;
            set => SetProperty(ref phases, value);
        }

        public double IPhase1Phi
        {
            get => iPhase1Phi;
            set => SetProperty(ref iPhase1Phi, value);
        }

        public double IPhase2Phi
        {
            get => iPhase2Phi;
            set => SetProperty(ref iPhase2Phi, value);
        }

        public double IPhase3Phi
        {
            get => iPhase3Phi;
            set => SetProperty(ref iPhase3Phi, value);
        }
    }
}
