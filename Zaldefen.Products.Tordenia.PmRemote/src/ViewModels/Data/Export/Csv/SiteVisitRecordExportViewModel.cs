/*
 * Builds one flat SiteVisitRecord export row from a MasterTestRecord. CopyToExportModel is the
 * entry point. It lets the base class fill the row, runs a loader for each non-empty test
 * collection, and then copies the site and visit details, or returns null when every collection is
 * empty. Each collection loader narrows its collection to the newest entry, or for ratio tests to
 * the newest entry per phase A, B and C. It then hands that entry to a loader that writes a fixed
 * group of suffixed columns. All loaders share one row passed by ref, and each writes only its own
 * columns, so their order does not change the result.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Export.Csv;

using Models.Utils.Csv.Export.TestData;

using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.TransformerTests;

/// <summary>
/// An export configuration with MasterTestRecord as the source and SiteVisitRecord as the row type;
/// its only override is CopyToExportModel.
/// </summary>
public class SiteVisitRecordExportViewModel : CsvExportConfigurationViewModel<MasterTestRecord, SiteVisitRecord>
{
    public SiteVisitRecordExportViewModel() : base() {}

    /// <summary>
    /// Returns the filled row, or null when the record has no customer-load, phantom-load, CT or PT
    /// ratio, or CT or PT burden tests. Example: a record holding only two PT burden measures runs
    /// just LoadPtBurdenValues and LoadBasicValues. Every other column keeps whatever value it had
    /// after the base call.
    /// </summary>
    protected override SiteVisitRecord CopyToExportModel(MasterTestRecord from, SiteVisitRecord to)
    {
        // Stays true until any collection is found non-empty; at the end it decides between
        // returning the filled row and returning null.
        bool LoadRemaining = true;
        // The base copy runs first, so the loaders below write over whatever it put into the row.
        // The null-forgiving operator asserts that the base returns a row here.
        to = base.CopyToExportModel(from, to)!;

        // The Count checks guard the loaders, which read the first element before looping and
        // would throw on an empty collection. The branches are independent, so a record with
        // several kinds of test fills all of their column groups in one row.
        if (from.CustomerLoadTests.Count != 0)
        {
            LoadCustomerLoadValues(from.CustomerLoadTests, ref to);
            LoadRemaining = false;
        }

        if (from.PhantomLoadTests.Count != 0)
        {
            LoadPhantomLoadValues(from.PhantomLoadTests, ref to);
            LoadRemaining = false;
        }

        if (from.CtRatioTests.Count != 0)
        {
            LoadCtRatioValues(from.CtRatioTests, ref to);
             LoadRemaining = false;
        }

        if (from.PtRatioTests.Count != 0)
        {
            LoadPtRatioValues(from.PtRatioTests, ref to);
            LoadRemaining = false;
        }

        if (from.PtBurdenMeasures.Count != 0)
        {
            LoadPtBurdenValues(from.PtBurdenMeasures, ref to);
            LoadRemaining = false;
        }

        // Here the flag is cleared before the call rather than after it. The flag is only read
        // once every branch has run, so this order makes no difference.
        if (from.CtBurdenMeasures.Count != 0)
        {
            LoadRemaining = false;
            LoadCtBurdenValues(from.CtBurdenMeasures, ref to);
        }



        // Site and visit details are copied only after at least one test loader has run, so a row
        // never holds these details without any test data.
        if (!LoadRemaining)
        {
            LoadBasicValues(from, ref to);
        }
        else
        {
            // Null stands for "no row". The null-forgiving operator only silences the nullable
            // warning, so anything consuming this override's result must handle null even though
            // the return type is non-nullable.
            return null!;
        }

        return to;
    }

    #region Loaders

    /// <summary>
    /// Copies the identity, analyzer, customer, address, technician and service-label columns
    /// straight from the record and its site version. Site is dereferenced with the null-forgiving
    /// operator, and Address and the MeterForm, ServiceType and ServiceDescription labels are read
    /// without null checks. The record must therefore arrive with all of them populated.
    /// </summary>
    protected void LoadBasicValues(MasterTestRecord mtr, ref SiteVisitRecord rec)
    {
        // Test info
        rec.TestId = mtr.Id;
        // The record's creation time is exported as the test date.
        rec.TestDate = mtr.Created;
        // Site info
        rec.SiteId = mtr.Site!.Name;

        rec.AnalyzerSerial = mtr.AnalyzerSerial;
        rec.AnalyzerCalibrationDate = mtr.CalibrationDate;
        rec.AccountNumber = mtr.SiteVersion.AccountNumber;
        rec.Customer = mtr.SiteVersion.Customer;
        rec.AddressLine1 = mtr.Site.Address.Line1;
        rec.AddressLine2 = mtr.Site.Address.Line2;
        rec.City = mtr.Site.Address.City;
        rec.State = mtr.Site.Address.State;
        rec.Zip = mtr.Site.Address.Zip;
        rec.Country = mtr.Site.Address.Country;
        rec.Technician1 = mtr.Technician1;
        rec.Technician2 = mtr.Technician2;
        rec.Comment = mtr.Comment;
        rec.MeterForm = mtr.SiteVersion.MeterForm.LabelName;
        rec.ServiceType = mtr.SiteVersion.ServiceType.LabelName;
        rec.Service = mtr.SiteVersion.ServiceDescription.LabelName;
    }


    /// <summary>
    /// Picks the customer-load test with the latest Created time and writes its meter details and
    /// measurements into the unsuffixed columns.
    /// </summary>
    protected void LoadCustomerLoadValues(IReadOnlyCollection<CustomerLoadTest> tests, ref SiteVisitRecord rec)
    {
        // Seeding with the first test means the selection always has a value, even if no Created
        // time beats MinValue. The caller guarantees the collection is not empty; otherwise First
        // would throw.
        ObveDex.Data.Entities.Tests.MeterTests.CustomerLoadTest test = tests.First();
        DateTimeOffset lastDateTime = DateTimeOffset.MinValue;
        foreach (ObveDex.Data.Entities.Tests.MeterTests.CustomerLoadTest item in tests)
        {
            // The strict comparison keeps the earliest-seen test when times are equal. Example:
            // tests created at 10:00, 12:00 and 11:00 give 10:00, then 12:00, and 11:00 does not
            // beat 12:00, so the 12:00 test is exported.
            if (item.Created > lastDateTime)
            {
                test = item;
                lastDateTime = item.Created;
            }
        }

        // Meter identity comes from the chosen test's own MasterTestRecord and its SiteVersion,
        // not from the record passed to CopyToExportModel.
        MasterTestRecord mtr = test.MasterTestRecord;
        rec.MeterManufacturer = mtr.SiteVersion.Meter.Asset?.Component.Manufacturer.Name;
        rec.MeterModel = mtr.SiteVersion.Meter.Asset?.Model;
        // Kt precedence is a manual Kt on the site version first, then the meter asset's Kt, then
        // the fixed value 1.8 when the asset is missing or has no Kt. Example: ManualKt null and
        // asset Kt 7.2 gives 7.2; no asset at all gives 1.8.
        rec.MeterKt = mtr.SiteVersion.ManualKt is not null ? mtr.SiteVersion.ManualKt.Value : mtr.SiteVersion.Meter.Asset?.Kt is not null ? mtr.SiteVersion.Meter.Asset?.Kt : 1.8;
        rec.MeterSerial = mtr.SiteVersion.Meter.Serial;

        // These are the chosen test's result fields. The test's own Kt goes to TestKt, separately
        // from the meter Kt above.
        rec.PercentRegistration = test.PercentRegistration;
        rec.Passed = test.Passed;
        rec.Finished = test.Finished;

        rec.Duration = test.Duration;
        rec.TestTime = test.TestTime;
        rec.TestTime = test.TestTime;
        // Enum values are exported by name via ToString.
        rec.EnergyMode = test.EnergyMode.ToString();
        rec.PulsesActual = test.PulsesActual;
        rec.PulsesExpected = test.PulsesExpected;
        rec.TestKt = test.Kt;

        // Phase1, Phase2 and Phase3 map to the a, b and c columns throughout. Voltage and current
        // each carry a Magnitude and a Phase value, while the power, distortion and frequency
        // groups below hold one number per phase.
        rec.VaRms = test.Voltage.Phase1.Magnitude;
        rec.VbRms = test.Voltage.Phase2.Magnitude;
        rec.VcRms = test.Voltage.Phase3.Magnitude;
        rec.VaPhase = test.Voltage.Phase1.Phase;
        rec.VbPhase = test.Voltage.Phase2.Phase;
        rec.VcPhase = test.Voltage.Phase3.Phase;
        rec.Vn = test.NeutralVoltage;

        rec.VSys = test.VSys;

        rec.IaRms = test.Current.Phase1.Magnitude;
        rec.IbRms = test.Current.Phase2.Magnitude;
        rec.IcRms = test.Current.Phase3.Magnitude;
        rec.IaPhase = test.Current.Phase1.Phase;
        rec.IbPhase = test.Current.Phase2.Phase;
        rec.IcPhase = test.Current.Phase3.Phase;
        rec.In = test.NeutralCurrent;

        rec.ISys = test.ISys;

        rec.PFa = test.PowerFactor.Phase1;
        rec.PFb = test.PowerFactor.Phase2;
        rec.PFc = test.PowerFactor.Phase3;

        rec.PFSys = test.PfSys;

        rec.Wa = test.Watts.Phase1;
        rec.Wb = test.Watts.Phase2;
        rec.Wc = test.Watts.Phase3;

        rec.WSys = test.WattSys;

        rec.VAa = test.Va.Phase1;
        rec.VAb = test.Va.Phase2;
        rec.VAc = test.Va.Phase3;

        rec.VASys = test.VaSys;


        rec.VARa = test.Var.Phase1;
        rec.VARb = test.Var.Phase2;
        rec.VARc = test.Var.Phase3;

        rec.VARSys = test.VarSys;

        rec.VThda = test.Vthd.Phase1;
        rec.VThdb = test.Vthd.Phase2;
        rec.VThdc = test.Vthd.Phase3;

        rec.IThda = test.Ithd.Phase1;
        rec.IThdb = test.Ithd.Phase2;
        rec.IThdc = test.Ithd.Phase3;

        rec.FrequencyA = test.Frequency.Phase1;
        rec.FrequencyB = test.Frequency.Phase2;
        rec.FrequencyC = test.Frequency.Phase3;
    }

    /// <summary>
    /// Takes the phantom-load test group with the latest Created time and routes each test inside
    /// it to one of three column sets by its label. Tests in older groups are not exported.
    /// </summary>
    protected void LoadPhantomLoadValues(IReadOnlyCollection<PhantomLoadTestGroup> tests, ref SiteVisitRecord rec)
    {
        DateTimeOffset lastDateTime = DateTimeOffset.MinValue;
        // The first group is the seed, and the same strict newest-wins rule applies as for
        // customer-load tests, so ties keep the earlier group.
        PhantomLoadTestGroup lastTest = tests.First();
        foreach (PhantomLoadTestGroup item in tests)
        {
            if (item.Created > lastDateTime)
            {
                lastDateTime = item.Created;
                lastTest = item;
            }
        }

        // Tests in the group are visited in collection order. If two share a label, the later
        // one's values overwrite the earlier one's columns.
        foreach (PhantomLoadTest item in lastTest.Tests)
        {
            // string.Equals is an ordinal, case-sensitive match, so only exactly "LL" and "FL" are
            // recognised.
            if (item.Label.Equals("LL"))
            {
                LoadLLValues(item, ref rec);
            }
            else if (item.Label.Equals("FL"))
            {
                LoadFLValues(item, ref rec);
            }
            else
            {
                // Any label other than "LL" or "FL" lands in the _Phantom_PF columns.
                LoadPFValues(item, ref rec);
            }
        }
    }

    /// <summary>
    /// Exports the newest CT ratio test for each of phases A, B and C into the PhaseA_CT, PhaseB_CT
    /// and PhaseC_CT column groups.
    /// </summary>
    protected void LoadCtRatioValues(IReadOnlyCollection<CtRatioTestMaster> tests, ref SiteVisitRecord rec)
    {
        List<CtRatioTestMaster> newestTests = FindNewestTestsCt(tests);
        // FindNewestTestsCt always returns exactly three entries ordered A, B, C, so ElementAt(1)
        // and ElementAt(2) are always in range; a phase without a test is null and its columns
        // are left empty.
        if (newestTests.First() != null) LoadCtPhase1Values(newestTests.First(), ref rec);
        if (newestTests.ElementAt(1) != null) LoadCtPhase2Values(newestTests.ElementAt(1), ref rec);
        if (newestTests.ElementAt(2) != null) LoadCtPhase3Values(newestTests.ElementAt(2), ref rec);
    }

    /// <summary>
    /// Uses the same per-phase selection and three-slot layout as the CT ratio path, written to the
    /// _PT column groups.
    /// </summary>
    protected void LoadPtRatioValues(IReadOnlyCollection<PtRatioTestMaster> tests, ref SiteVisitRecord rec)
    {
        List<PtRatioTestMaster> newestTests = FindNewestTestsPt(tests);
        if (newestTests.First() != null) LoadPtPhase1Values(newestTests.First(), ref rec);
        if (newestTests.ElementAt(1) != null) LoadPtPhase2Values(newestTests.ElementAt(1), ref rec);
        if (newestTests.ElementAt(2) != null) LoadPtPhase3Values(newestTests.ElementAt(2), ref rec);
    }

    /// <summary>
    /// Exports only the PT burden measure with the latest Created time, then delegates to the
    /// single-measure overload.
    /// </summary>
    protected void LoadPtBurdenValues(IReadOnlyCollection<PtBurdenMeasure> tests, ref SiteVisitRecord rec)
    {
        DateTimeOffset lastDateTime = DateTimeOffset.MinValue;
        // Seeded with the first measure; ties keep the earlier one, and an empty collection would
        // throw here.
        PtBurdenMeasure test = tests.First();
        foreach (PtBurdenMeasure item in tests)
        {
            if (item.Created > lastDateTime)
            {
                lastDateTime = item.Created;
                test = item;
            }
        }

        // Overload resolution picks the PtBurdenMeasure overload because the argument is a single
        // measure, not the collection.
        LoadPtBurdenValues(test, ref rec);

    }

    /// <summary>
    /// Uses the same newest-by-Created selection as the PT burden path, feeding the single
    /// CtBurdenMeasure overload.
    /// </summary>
    protected void LoadCtBurdenValues(IReadOnlyCollection<CtBurdenMeasure> tests, ref SiteVisitRecord rec)
    {
        DateTimeOffset lastDateTime = DateTimeOffset.MinValue;
        CtBurdenMeasure test = tests.First();
        foreach (CtBurdenMeasure item in tests)
        {
            if (item.Created > lastDateTime)
            {
                lastDateTime = item.Created;
                test = item;
            }
        }

        LoadCtBurdenValues(test, ref rec);

    }

    /// <summary>
    /// Writes the phantom-load test labelled LL into the _Phantom_LL columns. The layout mirrors
    /// the customer-load loader, plus the group, index, label and drive settings of the phantom
    /// test.
    /// </summary>
    protected void LoadLLValues(PhantomLoadTest test, ref SiteVisitRecord rec)
    {
        MasterTestRecord mtr = test.MasterTestRecord;
        rec.MeterManufacturer_Phantom_LL = mtr.SiteVersion.Meter.Asset?.Component.Manufacturer.Name;
        rec.MeterModel_Phantom_LL = mtr.SiteVersion.Meter.Asset?.Model;
        // Same Kt precedence as the customer-load loader: manual Kt, then asset Kt, then 1.8.
        rec.MeterKt_Phantom_LL = mtr.SiteVersion.ManualKt is not null ? mtr.SiteVersion.ManualKt.Value : mtr.SiteVersion.Meter.Asset?.Kt is not null ? mtr.SiteVersion.Meter.Asset?.Kt : 1.8;
        rec.MeterSerial_Phantom_LL = mtr.SiteVersion.Meter.Serial;
        rec.PercentRegistration_Phantom_LL = test.PercentRegistration;
        rec.Passed_Phantom_LL = test.Passed;
        rec.Finished_Phantom_LL = test.Finished;
        rec.Duration_Phantom_LL = test.Duration;
        rec.TestTime_Phantom_LL = test.TestTime;
        rec.TestTime_Phantom_LL = test.TestTime;
        rec.EnergyMode_Phantom_LL = test.EnergyMode.ToString();
        rec.PulsesActual_Phantom_LL = test.PulsesActual;
        rec.PulsesExpected_Phantom_LL = test.PulsesExpected;
        rec.TestKt_Phantom_LL = test.Kt;
        rec.VaRms_Phantom_LL = test.Voltage.Phase1.Magnitude;
        rec.VbRms_Phantom_LL = test.Voltage.Phase2.Magnitude;
        rec.VcRms_Phantom_LL = test.Voltage.Phase3.Magnitude;
        rec.VaPhase_Phantom_LL = test.Voltage.Phase1.Phase;
        rec.VbPhase_Phantom_LL = test.Voltage.Phase2.Phase;
        rec.VcPhase_Phantom_LL = test.Voltage.Phase3.Phase;
        rec.Vn_Phantom_LL = test.NeutralVoltage;
        rec.VSys_Phantom_LL = test.VSys;
        rec.IaRms_Phantom_LL = test.Current.Phase1.Magnitude;
        rec.IbRms_Phantom_LL = test.Current.Phase2.Magnitude;
        rec.IcRms_Phantom_LL = test.Current.Phase3.Magnitude;
        rec.IaPhase_Phantom_LL = test.Current.Phase1.Phase;
        rec.IbPhase_Phantom_LL = test.Current.Phase2.Phase;
        rec.IcPhase_Phantom_LL = test.Current.Phase3.Phase;
        rec.In_Phantom_LL = test.NeutralCurrent;
        rec.ISys_Phantom_LL = test.ISys;
        rec.PFa_Phantom_LL = test.PowerFactor.Phase1;
        rec.PFb_Phantom_LL = test.PowerFactor.Phase2;
        rec.PFc_Phantom_LL = test.PowerFactor.Phase3;
        rec.PFSys_Phantom_LL = test.PfSys;
        rec.Wa_Phantom_LL = test.Watts.Phase1;
        rec.Wb_Phantom_LL = test.Watts.Phase2;
        rec.Wc_Phantom_LL = test.Watts.Phase3;
        rec.WSys_Phantom_LL = test.WattSys;
        rec.VAa_Phantom_LL = test.Va.Phase1;
        rec.VAb_Phantom_LL = test.Va.Phase2;
        rec.VAc_Phantom_LL = test.Va.Phase3;
        rec.VASys_Phantom_LL = test.VaSys;
        rec.VARa_Phantom_LL = test.Var.Phase1;
        rec.VARb_Phantom_LL = test.Var.Phase2;
        rec.VARc_Phantom_LL = test.Var.Phase3;
        rec.VARSys_Phantom_LL = test.VarSys;
        rec.VThda_Phantom_LL = test.Vthd.Phase1;
        rec.VThdb_Phantom_LL = test.Vthd.Phase2;
        rec.VThdc_Phantom_LL = test.Vthd.Phase3;
        rec.IThda_Phantom_LL = test.Ithd.Phase1;
        rec.IThdb_Phantom_LL = test.Ithd.Phase2;
        rec.IThdc_Phantom_LL = test.Ithd.Phase3;
        rec.FrequencyA_Phantom_LL = test.Frequency.Phase1;
        rec.FrequencyB_Phantom_LL = test.Frequency.Phase2;
        rec.FrequencyC_Phantom_LL = test.Frequency.Phase3;

        // Group id, test index and label let an exported row be traced back to the exact test
        // inside its group.
        rec.TestGroupId_Phantom_LL = test.TestGroup.Id;
        rec.TestIndex_Phantom_LL = test.TestIndex;
        rec.Label_Phantom_LL = test.Label;
        rec.Phases_Phantom_LL = test.Phases.ToString();
        // A missing drive voltage or drive current is written as -1 rather than left empty.
        rec.DriveVoltage_Phantom_LL = test.DriveVoltage ?? -1d;
        rec.DriveCurrent_Phantom_LL = test.DriveCurrent ?? -1d;
        rec.DrivePowerFactor_Phantom_LL = test.DrivePowerFactor;
        // Booleans become text: DrivePfLead true gives "Lead" and false gives "Lag"; DriveDeliver
        // below gives "DLV" or "RCV".
        rec.PfLeadLag_Phantom_LL = test.DrivePfLead ? "Lead" : "Lag";
        rec.DriveRotation_Phantom_LL = test.DriveRotation.ToString();
        rec.DriveDeliverOrRecieve_Phantom_LL = test.DriveDeliver ? "DLV" : "RCV";
    }

    /// <summary>
    /// Same mapping as LoadLLValues, written to the _Phantom_FL columns for the test labelled FL.
    /// </summary>
    protected void LoadFLValues(PhantomLoadTest test, ref SiteVisitRecord rec)
    {
        MasterTestRecord mtr = test.MasterTestRecord;
        rec.MeterManufacturer_Phantom_FL = mtr.SiteVersion.Meter.Asset?.Component.Manufacturer.Name;
        rec.MeterModel_Phantom_FL = mtr.SiteVersion.Meter.Asset?.Model;
        // Same three-step Kt fallback as the LL and customer-load columns.
        rec.MeterKt_Phantom_FL = mtr.SiteVersion.ManualKt is not null ? mtr.SiteVersion.ManualKt.Value : mtr.SiteVersion.Meter.Asset?.Kt is not null ? mtr.SiteVersion.Meter.Asset?.Kt : 1.8;
        rec.MeterSerial_Phantom_FL = mtr.SiteVersion.Meter.Serial;
        rec.PercentRegistration_Phantom_FL = test.PercentRegistration;
        rec.Passed_Phantom_FL = test.Passed;
        rec.Finished_Phantom_FL = test.Finished;
        rec.Duration_Phantom_FL = test.Duration;
        rec.TestTime_Phantom_FL = test.TestTime;
        rec.TestTime_Phantom_FL = test.TestTime;
        rec.EnergyMode_Phantom_FL = test.EnergyMode.ToString();
        rec.PulsesActual_Phantom_FL = test.PulsesActual;
        rec.PulsesExpected_Phantom_FL = test.PulsesExpected;
        rec.TestKt_Phantom_FL = test.Kt;
        rec.VaRms_Phantom_FL = test.Voltage.Phase1.Magnitude;
        rec.VbRms_Phantom_FL = test.Voltage.Phase2.Magnitude;
        rec.VcRms_Phantom_FL = test.Voltage.Phase3.Magnitude;
        rec.VaPhase_Phantom_FL = test.Voltage.Phase1.Phase;
        rec.VbPhase_Phantom_FL = test.Voltage.Phase2.Phase;
        rec.VcPhase_Phantom_FL = test.Voltage.Phase3.Phase;
        rec.Vn_Phantom_FL = test.NeutralVoltage;
        rec.VSys_Phantom_FL = test.VSys;
        rec.IaRms_Phantom_FL = test.Current.Phase1.Magnitude;
        rec.IbRms_Phantom_FL = test.Current.Phase2.Magnitude;
        rec.IcRms_Phantom_FL = test.Current.Phase3.Magnitude;
        rec.IaPhase_Phantom_FL = test.Current.Phase1.Phase;
        rec.IbPhase_Phantom_FL = test.Current.Phase2.Phase;
        rec.IcPhase_Phantom_FL = test.Current.Phase3.Phase;
        rec.In_Phantom_FL = test.NeutralCurrent;
        rec.ISys_Phantom_FL = test.ISys;
        rec.PFa_Phantom_FL = test.PowerFactor.Phase1;
        rec.PFb_Phantom_FL = test.PowerFactor.Phase2;
        rec.PFc_Phantom_FL = test.PowerFactor.Phase3;
        rec.PFSys_Phantom_FL = test.PfSys;
        rec.Wa_Phantom_FL = test.Watts.Phase1;
        rec.Wb_Phantom_FL = test.Watts.Phase2;
        rec.Wc_Phantom_FL = test.Watts.Phase3;
        rec.WSys_Phantom_FL = test.WattSys;
        rec.VAa_Phantom_FL = test.Va.Phase1;
        rec.VAb_Phantom_FL = test.Va.Phase2;
        rec.VAc_Phantom_FL = test.Va.Phase3;
        rec.VASys_Phantom_FL = test.VaSys;
        rec.VARa_Phantom_FL = test.Var.Phase1;
        rec.VARb_Phantom_FL = test.Var.Phase2;
        rec.VARc_Phantom_FL = test.Var.Phase3;
        rec.VARSys_Phantom_FL = test.VarSys;
        rec.VThda_Phantom_FL = test.Vthd.Phase1;
        rec.VThdb_Phantom_FL = test.Vthd.Phase2;
        rec.VThdc_Phantom_FL = test.Vthd.Phase3;
        rec.IThda_Phantom_FL = test.Ithd.Phase1;
        rec.IThdb_Phantom_FL = test.Ithd.Phase2;
        rec.IThdc_Phantom_FL = test.Ithd.Phase3;
        rec.FrequencyA_Phantom_FL = test.Frequency.Phase1;
        rec.FrequencyB_Phantom_FL = test.Frequency.Phase2;
        rec.FrequencyC_Phantom_FL = test.Frequency.Phase3;


        rec.TestGroupId_Phantom_FL = test.TestGroup.Id;
        rec.TestIndex_Phantom_FL = test.TestIndex;
        rec.Label_Phantom_FL = test.Label;
        rec.Phases_Phantom_FL = test.Phases.ToString();
        // Null drive values become -1 here as well, matching the LL and PF columns.
        rec.DriveVoltage_Phantom_FL = test.DriveVoltage ?? -1d;
        rec.DriveCurrent_Phantom_FL = test.DriveCurrent ?? -1d;
        rec.DrivePowerFactor_Phantom_FL = test.DrivePowerFactor;
        rec.PfLeadLag_Phantom_FL = test.DrivePfLead ? "Lead" : "Lag";
        rec.DriveRotation_Phantom_FL = test.DriveRotation.ToString();
        rec.DriveDeliverOrRecieve_Phantom_FL = test.DriveDeliver ? "DLV" : "RCV";
    }

    /// <summary>
    /// Same mapping as LoadLLValues, written to the _Phantom_PF columns; it receives every test
    /// whose label is neither LL nor FL.
    /// </summary>
    protected void LoadPFValues(PhantomLoadTest test, ref SiteVisitRecord rec)
    {
        MasterTestRecord mtr = test.MasterTestRecord;
        rec.MeterManufacturer_Phantom_PF = mtr.SiteVersion.Meter.Asset?.Component.Manufacturer.Name;
        rec.MeterModel_Phantom_PF = mtr.SiteVersion.Meter.Asset?.Model;
        // Kt again falls back from manual Kt, to asset Kt, to 1.8.
        rec.MeterKt_Phantom_PF = mtr.SiteVersion.ManualKt is not null ? mtr.SiteVersion.ManualKt.Value : mtr.SiteVersion.Meter.Asset?.Kt is not null ? mtr.SiteVersion.Meter.Asset?.Kt : 1.8;
        rec.MeterSerial_Phantom_PF = mtr.SiteVersion.Meter.Serial;
        rec.PercentRegistration_Phantom_PF = test.PercentRegistration;
        rec.Passed_Phantom_PF = test.Passed;
        rec.Finished_Phantom_PF = test.Finished;
        rec.Duration_Phantom_PF = test.Duration;
        rec.TestTime_Phantom_PF = test.TestTime;
        rec.TestTime_Phantom_PF = test.TestTime;
        rec.EnergyMode_Phantom_PF = test.EnergyMode.ToString();
        rec.PulsesActual_Phantom_PF = test.PulsesActual;
        rec.PulsesExpected_Phantom_PF = test.PulsesExpected;
        rec.TestKt_Phantom_PF = test.Kt;
        rec.VaRms_Phantom_PF = test.Voltage.Phase1.Magnitude;
        rec.VbRms_Phantom_PF = test.Voltage.Phase2.Magnitude;
        rec.VcRms_Phantom_PF = test.Voltage.Phase3.Magnitude;
        rec.VaPhase_Phantom_PF = test.Voltage.Phase1.Phase;
        rec.VbPhase_Phantom_PF = test.Voltage.Phase2.Phase;
        rec.VcPhase_Phantom_PF = test.Voltage.Phase3.Phase;
        rec.Vn_Phantom_PF = test.NeutralVoltage;
        rec.VSys_Phantom_PF = test.VSys;
        rec.IaRms_Phantom_PF = test.Current.Phase1.Magnitude;
        rec.IbRms_Phantom_PF = test.Current.Phase2.Magnitude;
        rec.IcRms_Phantom_PF = test.Current.Phase3.Magnitude;
        rec.IaPhase_Phantom_PF = test.Current.Phase1.Phase;
        rec.IbPhase_Phantom_PF = test.Current.Phase2.Phase;
        rec.IcPhase_Phantom_PF = test.Current.Phase3.Phase;
        rec.In_Phantom_PF = test.NeutralCurrent;
        rec.ISys_Phantom_PF = test.ISys;
        rec.PFa_Phantom_PF = test.PowerFactor.Phase1;
        rec.PFb_Phantom_PF = test.PowerFactor.Phase2;
        rec.PFc_Phantom_PF = test.PowerFactor.Phase3;
        rec.PFSys_Phantom_PF = test.PfSys;
        rec.Wa_Phantom_PF = test.Watts.Phase1;
        rec.Wb_Phantom_PF = test.Watts.Phase2;
        rec.Wc_Phantom_PF = test.Watts.Phase3;
        rec.WSys_Phantom_PF = test.WattSys;
        rec.VAa_Phantom_PF = test.Va.Phase1;
        rec.VAb_Phantom_PF = test.Va.Phase2;
        rec.VAc_Phantom_PF = test.Va.Phase3;
        rec.VASys_Phantom_PF = test.VaSys;
        rec.VARa_Phantom_PF = test.Var.Phase1;
        rec.VARb_Phantom_PF = test.Var.Phase2;
        rec.VARc_Phantom_PF = test.Var.Phase3;
        rec.VARSys_Phantom_PF = test.VarSys;
        rec.VThda_Phantom_PF = test.Vthd.Phase1;
        rec.VThdb_Phantom_PF = test.Vthd.Phase2;
        rec.VThdc_Phantom_PF = test.Vthd.Phase3;
        rec.IThda_Phantom_PF = test.Ithd.Phase1;
        rec.IThdb_Phantom_PF = test.Ithd.Phase2;
        rec.IThdc_Phantom_PF = test.Ithd.Phase3;
        rec.FrequencyA_Phantom_PF = test.Frequency.Phase1;
        rec.FrequencyB_Phantom_PF = test.Frequency.Phase2;
        rec.FrequencyC_Phantom_PF = test.Frequency.Phase3;

        rec.TestGroupId_Phantom_PF = test.TestGroup.Id;
        rec.TestIndex_Phantom_PF = test.TestIndex;
        rec.Label_Phantom_PF = test.Label;
        rec.Phases_Phantom_PF = test.Phases.ToString();
        // Null drive voltage and current become -1, as in the other phantom column sets.
        rec.DriveVoltage_Phantom_PF = test.DriveVoltage ?? -1d;
        rec.DriveCurrent_Phantom_PF = test.DriveCurrent ?? -1d;
        rec.DrivePowerFactor_Phantom_PF = test.DrivePowerFactor;
        rec.PfLeadLag_Phantom_PF = test.DrivePfLead ? "Lead" : "Lag";
        rec.DriveRotation_Phantom_PF = test.DriveRotation.ToString();
        rec.DriveDeliverOrRecieve_Phantom_PF = test.DriveDeliver ? "DLV" : "RCV";
    }


    /// <summary>
    /// Returns a three-element list holding the newest CT ratio test for phase A, B and C, in that
    /// order, or null for a phase with no test. Each test's age is the Created time of its MasterTestRecord, not any time stored on
    /// the test itself.
    /// </summary>
    public List<CtRatioTestMaster> FindNewestTestsCt(IReadOnlyCollection<CtRatioTestMaster> tests)
    {
        List<CtRatioTestMaster> MostRecentTests = new List<CtRatioTestMaster>();
        DateTimeOffset datePhase0 = DateTimeOffset.MinValue;
        DateTimeOffset datePhase1 = DateTimeOffset.MinValue;
        DateTimeOffset datePhase2 = DateTimeOffset.MinValue;

        // All three slots start empty, so a phase with no matching test stays null.
        CtRatioTestMaster testPhase0 = null;
        CtRatioTestMaster testPhase1 = null;
        CtRatioTestMaster testPhase2 = null;

        // Each test is checked against phases A, B and C in turn, and the else-if chain stops at
        // the first branch whose phase and date both match.
        foreach (CtRatioTestMaster test in tests)
        {
            // A test replaces the current pick only for its own phase, and only when its record is
            // strictly newer. Example: B at 9:00, A at 10:00, A at 8:00, C at 11:00 gives A at
            // 10:00, B at 9:00 and C at 11:00. The A at 8:00 fails the A check and matches neither
            // B nor C.
            if ((test.MasterTestRecord.Created.CompareTo(datePhase0) > 0) && (test.Phase == ObveDex.Model.PhaseIndex.A))
            {
                datePhase0 = test.MasterTestRecord.Created;
                testPhase0 = test;
            }
            else if ((test.MasterTestRecord.Created.CompareTo(datePhase1) > 0) && (test.Phase == ObveDex.Model.PhaseIndex.B))
            {
                datePhase1 = test.MasterTestRecord.Created;
                testPhase1 = test;
            }
            else if ((test.MasterTestRecord.Created.CompareTo(datePhase2) > 0) && (test.Phase == ObveDex.Model.PhaseIndex.C))
            {
                datePhase2 = test.MasterTestRecord.Created;
                testPhase2 = test;
            }
        }

        // LoadCtRatioValues relies on this fixed A, B, C order when it reads positions 0, 1 and 2.
        MostRecentTests.Add(testPhase0);
        MostRecentTests.Add(testPhase1);
        MostRecentTests.Add(testPhase2);

        return MostRecentTests;
    }

    /// <summary>
    /// The PT counterpart of FindNewestTestsCt, with the same selection rules and the same A, B, C
    /// slot order. A change to one selection rule has to be repeated in the other, or CT and PT
    /// columns will be picked differently.
    /// </summary>
    public List<PtRatioTestMaster> FindNewestTestsPt(IReadOnlyCollection<PtRatioTestMaster> tests)
    {
        List<PtRatioTestMaster> MostRecentTests = new List<PtRatioTestMaster>();
        DateTimeOffset datePhase0 = DateTimeOffset.MinValue;
        DateTimeOffset datePhase1 = DateTimeOffset.MinValue;
        DateTimeOffset datePhase2 = DateTimeOffset.MinValue;

        // Slots start empty, as in the CT version; a phase with no test stays null.
        PtRatioTestMaster testPhase0 = null;
        PtRatioTestMaster testPhase1 = null;
        PtRatioTestMaster testPhase2 = null;

        foreach (PtRatioTestMaster test in tests)
        {
            // Strict newer-than check per phase, as in the CT version, so ties keep the earlier
            // test.
            if ((test.MasterTestRecord.Created.CompareTo(datePhase0) > 0) && (test.Phase == ObveDex.Model.PhaseIndex.A))
            {
                datePhase0 = test.MasterTestRecord.Created;
                testPhase0 = test;
            }
            else if ((test.MasterTestRecord.Created.CompareTo(datePhase1) > 0) && (test.Phase == ObveDex.Model.PhaseIndex.B))
            {
                datePhase1 = test.MasterTestRecord.Created;
                testPhase1 = test;
            }
            else if ((test.MasterTestRecord.Created.CompareTo(datePhase2) > 0) && (test.Phase == ObveDex.Model.PhaseIndex.C))
            {
                datePhase2 = test.MasterTestRecord.Created;
                testPhase2 = test;
            }
        }

        MostRecentTests.Add(testPhase0);
        MostRecentTests.Add(testPhase1);
        MostRecentTests.Add(testPhase2);

        return MostRecentTests;
    }

    /// <summary>
    /// Fills the PhaseA_CT group: the phase name, the phase-1 current transformer's asset details,
    /// both probes and the detail measured at zero added burden.
    /// </summary>
    protected void LoadCtPhase1Values(CtRatioTestMaster test, ref SiteVisitRecord rec)
    {
        // The phase name comes from the selected test, so it shows which phase that test actually
        // recorded.
        rec.PhaseA_CT = test.Phase.ToString();
        // The null-conditional leaves the asset columns null when the transformer has no asset.
        // Serial is read from the transformer entry itself, not from its asset.
        rec.PhaseA_Manufacturer_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.Component.Manufacturer.Name;
        rec.PhaseA_Model_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.Model;
        rec.PhaseA_Serial_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Serial;
        rec.PhaseA_NameplateRatio_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.NameplateRatio;
        rec.PhaseA_AccuracyClass_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.AccuracyClass.Label;
        rec.PhaseA_BurdenClass_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.BurdenClass.Label;
        // Primary probe asset and serial fall back to an empty string; the secondary probe values
        // further down are copied without that fallback.
        rec.PhaseA_PrimaryProbe_CT = test.PrimaryProbe.Asset ?? string.Empty;
        rec.PhaseA_PrimaryProbeSerial_CT = test.PrimaryProbe.Serial ?? string.Empty;
        // Only details with Burden exactly 0 are exported. If several match, the last one in
        // Details wins; if none match, the five measurement columns keep their earlier values.
        foreach (CtRatioTestDetail? item in test.Details)
        {
            if (item.Burden == 0d)
            {
                rec.PhaseA_Ohms_CT = item?.Ohms;
                rec.PhaseA_AddedBurden_CT = item?.Burden;
                rec.PhaseA_PrimaryCurrent_CT = item?.Primary;
                rec.PhaseA_SecondaryCurrent_CT = item?.Secondary;
                rec.PhaseA_PhaseShift_CT = item?.PhaseShift;
            }
        }

        // The secondary probe columns are set after the detail loop and do not depend on it.
        rec.PhaseA_SecondaryProbe_CT = test.SecondaryProbe.Asset;
        rec.PhaseA_SecondaryProbeSerial_CT = test.SecondaryProbe.Serial;
    }

    /// <summary>
    /// Same mapping as LoadCtPhase1Values, using the phase-2 transformer and the PhaseB_CT columns.
    /// </summary>
    protected void LoadCtPhase2Values(CtRatioTestMaster test, ref SiteVisitRecord rec)
    {
        rec.PhaseB_CT = test.Phase.ToString();
        rec.PhaseB_Manufacturer_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.Component.Manufacturer.Name;
        rec.PhaseB_Model_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.Model;
        rec.PhaseB_Serial_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Serial;
        rec.PhaseB_NameplateRatio_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.NameplateRatio;
        rec.PhaseB_AccuracyClass_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.AccuracyClass.Label;
        rec.PhaseB_BurdenClass_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.BurdenClass.Label;
        rec.PhaseB_PrimaryProbe_CT = test.PrimaryProbe.Asset ?? string.Empty;
        rec.PhaseB_PrimaryProbeSerial_CT = test.PrimaryProbe.Serial ?? string.Empty;
        // Same zero-burden rule as phase A: the last matching detail wins, and with none the
        // columns are left unchanged.
        foreach (CtRatioTestDetail? item in test.Details)
        {
            if (item.Burden == 0d)
            {
                rec.PhaseB_Ohms_CT = item?.Ohms;
                rec.PhaseB_AddedBurden_CT = item?.Burden;
                rec.PhaseB_PrimaryCurrent_CT = item?.Primary;
                rec.PhaseB_SecondaryCurrent_CT = item?.Secondary;
                rec.PhaseB_PhaseShift_CT = item?.PhaseShift;
            }
        }
        rec.PhaseB_SecondaryProbe_CT = test.SecondaryProbe.Asset;
        rec.PhaseB_SecondaryProbeSerial_CT = test.SecondaryProbe.Serial;
    }

    /// <summary>
    /// Same mapping as LoadCtPhase1Values, using the phase-3 transformer and the PhaseC_CT columns.
    /// </summary>
    protected void LoadCtPhase3Values(CtRatioTestMaster test, ref SiteVisitRecord rec)
    {
        rec.PhaseC_CT = test.Phase.ToString();
        rec.PhaseC_Manufacturer_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.Component.Manufacturer.Name;
        rec.PhaseC_Model_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.Model;
        rec.PhaseC_Serial_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Serial;
        rec.PhaseC_NameplateRatio_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.NameplateRatio;
        rec.PhaseC_AccuracyClass_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.AccuracyClass.Label;
        rec.PhaseC_BurdenClass_CT = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.BurdenClass.Label;
        rec.PhaseC_PrimaryProbe_CT = test.PrimaryProbe.Asset ?? string.Empty;
        rec.PhaseC_PrimaryProbeSerial_CT = test.PrimaryProbe.Serial ?? string.Empty;
        // Same zero-burden filter as the other phases.
        foreach (CtRatioTestDetail? item in test.Details)
        {
            if (item.Burden == 0d)
            {
                rec.PhaseC_Ohms_CT = item?.Ohms;
                rec.PhaseC_AddedBurden_CT = item?.Burden;
                rec.PhaseC_PrimaryCurrent_CT = item?.Primary;
                rec.PhaseC_SecondaryCurrent_CT = item?.Secondary;
                rec.PhaseC_PhaseShift_CT = item?.PhaseShift;
            }
        }
        rec.PhaseC_SecondaryProbe_CT = test.SecondaryProbe.Asset;
        rec.PhaseC_SecondaryProbeSerial_CT = test.SecondaryProbe.Serial;
    }

    /// <summary>
    /// Fills the PhaseA_PT group: phase name, transformer asset details, primary probe and the
    /// zero-burden detail. Unlike the CT loaders, this group has no Ohms column and no secondary
    /// probe columns.
    /// </summary>
    protected void LoadPtPhase1Values(PtRatioTestMaster test, ref SiteVisitRecord rec)
    {
        rec.PhaseA_PT = test.Phase.ToString();
        rec.PhaseA_Manufacturer_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.Component.Manufacturer.Name;
        rec.PhaseA_Model_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.Model;
        rec.PhaseA_Serial_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Serial;
        rec.PhaseA_NameplateRatio_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.NameplateRatio;
        rec.PhaseA_AccuracyClass_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.AccuracyClass.Label;
        rec.PhaseA_BurdenClass_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.BurdenClass.Label;
        rec.PhaseA_PrimaryProbe_PT = test.PrimaryProbe.Asset ?? string.Empty;
        rec.PhaseA_PrimaryProbeSerial_PT = test.PrimaryProbe.Serial ?? string.Empty;
        // Same zero-burden filter as the CT loaders: the last detail with Burden 0 wins, and with
        // none the four columns stay unchanged.
        foreach (PtRatioTestDetail item in test.Details)
        {
            if (item.Burden == 0d)
            {
                rec.PhaseA_AddedBurden_PT = item?.Burden;
                rec.PhaseA_PrimaryCurrent_PT = item?.Primary;
                rec.PhaseA_SecondaryCurrent_PT = item?.Secondary;
                rec.PhaseA_PhaseShift_PT = item?.PhaseShift;
            }
        }

    }

    /// <summary>
    /// Phase-2 version of LoadPtPhase1Values, writing the PhaseB_PT columns with the same
    /// zero-burden rule.
    /// </summary>
    protected void LoadPtPhase2Values(PtRatioTestMaster test, ref SiteVisitRecord rec)
    {
        rec.PhaseB_PT = test.Phase.ToString();
        rec.PhaseB_Manufacturer_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.Component.Manufacturer.Name;
        rec.PhaseB_Model_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.Model;
        rec.PhaseB_Serial_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Serial;
        rec.PhaseB_NameplateRatio_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.NameplateRatio;
        rec.PhaseB_AccuracyClass_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.AccuracyClass.Label;
        rec.PhaseB_BurdenClass_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.BurdenClass.Label;
        rec.PhaseB_PrimaryProbe_PT = test.PrimaryProbe.Asset ?? string.Empty;
        rec.PhaseB_PrimaryProbeSerial_PT = test.PrimaryProbe.Serial ?? string.Empty;
        foreach (PtRatioTestDetail item in test.Details)
        {
            if (item.Burden == 0d)
            {
                rec.PhaseB_AddedBurden_PT = item?.Burden;
                rec.PhaseB_PrimaryCurrent_PT = item?.Primary;
                rec.PhaseB_SecondaryCurrent_PT = item?.Secondary;
                rec.PhaseB_PhaseShift_PT = item?.PhaseShift;
            }
        }
    }

    /// <summary>
    /// Phase-3 version of LoadPtPhase1Values, writing the PhaseC_PT columns with the same
    /// zero-burden rule.
    /// </summary>
    protected void LoadPtPhase3Values(PtRatioTestMaster test, ref SiteVisitRecord rec)
    {
        rec.PhaseC_PT = test.Phase.ToString();
        rec.PhaseC_Manufacturer_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.Component.Manufacturer.Name;
        rec.PhaseC_Model_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.Model;
        rec.PhaseC_Serial_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Serial;
        rec.PhaseC_NameplateRatio_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.NameplateRatio;
        rec.PhaseC_AccuracyClass_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.AccuracyClass.Label;
        rec.PhaseC_BurdenClass_PT = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.BurdenClass.Label;
        rec.PhaseC_PrimaryProbe_PT = test.PrimaryProbe.Asset ?? string.Empty;
        rec.PhaseC_PrimaryProbeSerial_PT = test.PrimaryProbe.Serial ?? string.Empty;
        foreach (PtRatioTestDetail item in test.Details)
        {
            if (item.Burden == 0d)
            {
                rec.PhaseC_AddedBurden_PT = item?.Burden;
                rec.PhaseC_PrimaryCurrent_PT = item?.Primary;
                rec.PhaseC_SecondaryCurrent_PT = item?.Secondary;
                rec.PhaseC_PhaseShift_PT = item?.PhaseShift;
            }
        }
    }

    /// <summary>
    /// Writes one PT burden measure: asset details for all three phases, then per-phase voltage,
    /// current, burden and wire data from that single measure.
    /// </summary>
    protected void LoadPtBurdenValues(PtBurdenMeasure test, ref SiteVisitRecord rec)
    {
        // Transformer details are read from SiteVersion.PotentialTransformers on the measure's own
        // master record.
        rec.PhaseA_Manufacturer_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.Component.Manufacturer.Name;
        rec.PhaseA_Model_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.Model;
        rec.PhaseA_Serial_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Serial;
        rec.PhaseA_NameplateRatio_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.NameplateRatio;
        rec.PhaseA_AccuracyClass_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.AccuracyClass.Label;
        rec.PhaseA_BurdenClass_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase1.Asset?.BurdenClass.ToString();
        rec.PhaseB_Manufacturer_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.Component.Manufacturer.Name;
        rec.PhaseB_Model_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.Model;
        rec.PhaseB_Serial_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Serial;
        rec.PhaseB_NameplateRatio_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.NameplateRatio;
        rec.PhaseB_AccuracyClass_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.AccuracyClass.Label;
        rec.PhaseB_BurdenClass_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase2.Asset?.BurdenClass.ToString();
        rec.PhaseC_Manufacturer_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.Component.Manufacturer.Name;
        rec.PhaseC_Model_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.Model;
        rec.PhaseC_Serial_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Serial;
        rec.PhaseC_NameplateRatio_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.NameplateRatio;
        rec.PhaseC_AccuracyClass_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.AccuracyClass.Label;
        rec.PhaseC_BurdenClass_PT_Burden = test.MasterTestRecord.SiteVersion.PotentialTransformers.Phase3.Asset?.BurdenClass.ToString();


        // Voltage, current, burden and wire-diameter groups are read with null-conditionals, so a
        // missing group leaves its three columns null.
        rec.VRMS_A_PT_Burden = test.Voltage?.Phase1;
        rec.VRMS_B_PT_Burden = test.Voltage?.Phase2;
        rec.VRMS_C_PT_Burden = test.Voltage?.Phase3;

        rec.IRMS_A_PT_Burden = test.Current?.Phase1;
        rec.IRMS_B_PT_Burden = test.Current?.Phase2;
        rec.IRMS_C_PT_Burden = test.Current?.Phase3;

        rec.Burden_A_PT_Burden = test.Burden?.Phase1;
        rec.Burden_B_PT_Burden = test.Burden?.Phase2;
        rec.Burden_C_PT_Burden = test.Burden?.Phase3;

        // A null wire resistance or length for a phase becomes -1. The WireResistance and
        // WireLength groups are dereferenced directly, so they must be present.
        rec.WireResistance_A_PT_Burden = test.WireResistance.Phase1 ?? -1d;
        rec.WireResistance_B_PT_Burden = test.WireResistance.Phase2 ?? -1d;
        rec.WireResistance_C_PT_Burden = test.WireResistance.Phase3 ?? -1d;

        rec.WireLength_A_PT_Burden = test.WireLength.Phase1 ?? -1d ;
        rec.WireLength_B_PT_Burden = test.WireLength.Phase2 ?? -1d;
        rec.WireLength_C_PT_Burden = test.WireLength.Phase3 ?? -1d;

        rec.WireDiameter_A_PT_Burden = test.WireDiameter?.Phase1;
        rec.WireDiameter_B_PT_Burden = test.WireDiameter?.Phase2;
        rec.WireDiameter_C_PT_Burden = test.WireDiameter?.Phase3;

        // Unit enums are exported by name.
        rec.WireLengthUnits_PT_Burden = test.WireLengthUnits.ToString();
        rec.WireDiameterUnits_PT_Burden = test.WireDiameterUnits.ToString();
    }

    /// <summary>
    /// CT counterpart of the PT burden writer, taking all three current transformers' asset details
    /// from the measure's own master record.
    /// </summary>
    protected void LoadCtBurdenValues(CtBurdenMeasure test, ref SiteVisitRecord rec)
    {
        rec.PhaseA_Manufacturer_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.Component.Manufacturer.Name;
        rec.PhaseA_Model_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.Model;
        rec.PhaseA_Serial_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Serial;
        rec.PhaseA_NameplateRatio_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.NameplateRatio;
        rec.PhaseA_AccuracyClass_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.AccuracyClass.Label;
        rec.PhaseA_BurdenClass_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase1.Asset?.BurdenClass.ToString();
        rec.PhaseB_Manufacturer_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.Component.Manufacturer.Name;
        rec.PhaseB_Model_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.Model;
        rec.PhaseB_Serial_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Serial;
        rec.PhaseB_NameplateRatio_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.NameplateRatio;
        rec.PhaseB_AccuracyClass_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.AccuracyClass.Label;
        rec.PhaseB_BurdenClass_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase2.Asset?.BurdenClass.ToString();
        rec.PhaseC_Manufacturer_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.Component.Manufacturer.Name;
        rec.PhaseC_Model_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.Model;
        rec.PhaseC_Serial_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Serial;
        rec.PhaseC_NameplateRatio_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.NameplateRatio;
        rec.PhaseC_AccuracyClass_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.AccuracyClass.Label;
        rec.PhaseC_BurdenClass_CT_Burden = test.MasterTestRecord.SiteVersion.CurrentTransformers.Phase3.Asset?.BurdenClass.ToString();


        // Unlike the PT burden writer, these groups are read without null-conditionals, so
        // Voltage, Current, Burden and WireDiameter must be present on the measure.
        rec.VRMS_A_CT_Burden = test.Voltage.Phase1;
        rec.VRMS_B_CT_Burden = test.Voltage.Phase2;
        rec.VRMS_C_CT_Burden = test.Voltage.Phase3;

        rec.IRMS_A_CT_Burden = test.Current.Phase1;
        rec.IRMS_B_CT_Burden = test.Current.Phase2;
        rec.IRMS_C_CT_Burden = test.Current.Phase3;

        rec.Burden_A_CT_Burden = test.Burden.Phase1;
        rec.Burden_B_CT_Burden = test.Burden.Phase2;
        rec.Burden_C_CT_Burden = test.Burden.Phase3;

        // A null per-phase wire resistance or length becomes -1, matching the PT burden columns.
        rec.WireResistance_A_CT_Burden = test.WireResistance.Phase1 ?? -1d;
        rec.WireResistance_B_CT_Burden = test.WireResistance.Phase2 ?? -1d;
        rec.WireResistance_C_CT_Burden = test.WireResistance.Phase3 ?? -1d;

        rec.WireLength_A_CT_Burden = test.WireLength.Phase1 ?? -1d;
        rec.WireLength_B_CT_Burden = test.WireLength.Phase2 ?? -1d;
        rec.WireLength_C_CT_Burden = test.WireLength.Phase3 ?? -1d;

        rec.WireDiameter_A_CT_Burden = test.WireDiameter.Phase1;
        rec.WireDiameter_B_CT_Burden = test.WireDiameter.Phase2;
        rec.WireDiameter_C_CT_Burden = test.WireDiameter.Phase3;

        rec.WireLengthUnits_CT_Burden = test.WireLengthUnits.ToString();
        rec.WireDiameterUnits_CT_Burden = test.WireDiameterUnits.ToString();

    }
    #endregion
}
