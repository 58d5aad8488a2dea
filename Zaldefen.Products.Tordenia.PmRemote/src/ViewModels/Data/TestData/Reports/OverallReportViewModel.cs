/*
 * Report for an overall meter test. It loads the master record, the basic rows and the power data
 * through the base class, in the order they depend on, and keeps the test.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using ObveDex.Data;
using ObveDex.Data.Model;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;

public class OverallReportViewModel : MeterTestReportViewModel
{
    #region Fields............

    protected OverallTest? overallTest;

    #endregion

    public OverallReportViewModel()
    {
        // These three-phase labels stay until LoadPowerPairs replaces them, and they remain if the
        // test has no master test record.
        MeterVoltageLabels.Phase1 = PhaseDesignator.SVa;
        MeterVoltageLabels.Phase2 = PhaseDesignator.SVb;
        MeterVoltageLabels.Phase3 = PhaseDesignator.SVc;
        MeterCurrentLabels.Phase1 = PhaseDesignator.SIa;
        MeterCurrentLabels.Phase2 = PhaseDesignator.SIb;
        MeterCurrentLabels.Phase3 = PhaseDesignator.SIc;
    }

    public void LoadTestData(OverallTest test)
    {
        //load power data
        LoadMasterTestRecord(test.MasterTestRecord);
        // LoadMasterTestRecord runs first so the labels and meter details are set before the rows
        // and the Kt-based energies are built.
        LoadBasicTestData(test);
        LoadPowerData(test);

        overallTest = test;
        PulsesActual = (double)test.PulsesActual;
        PulsesExpected = (double)test.PulsesExpected;
        MeasurementTime = test.Duration;
        Mode = test.EnergyMode;
        RegPercent = (double)test.PercentRegistration;

        WhActual = (double)(PulsesExpected * MeterDetails.Kt);
        WhMeter = (double)(PulsesActual * MeterDetails.Kt);

    }
}
