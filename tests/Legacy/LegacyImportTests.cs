using Microsoft.EntityFrameworkCore;
using ObveDex.Data.Legacy;
using Tordenia.Data.Sqlite;

namespace Tests.Legacy;

public class LegacyImportTests
{
    private static readonly DateTime T0 = new(2023, 3, 4, 5, 6, 7);

    /// <summary>A legacy data set with one site, its meter and CT, its setups and one test record.</summary>
    internal static PmLegacyDataSet LegacySite()
    {
        var ds = new PmLegacyDataSet();
        ds.MeterManufacturer.Rows.Add(500L, "Legacy Meters", true, T0);
        var meter = ds.Meter.NewTypedRow();
        meter["Meter_Key"] = 501L; meter["MeterManufacturer_Key"] = 500L; meter["Model"] = "M1"; meter["Form"] = "9S";
        meter["AccuracyClass"] = 0.2f; meter["Kt"] = 1.8; meter["CurrentClass"] = 20; meter.LastModified = T0;
        ds.Meter.AddRow(meter);
        ds.CTManufacturer.Rows.Add(600L, "Legacy CTs", true, T0);
        var ct = ds.CT.NewTypedRow();
        ct["CT_Key"] = 601L; ct["CTManufacturer_Key"] = 600L; ct["AccuracyClass"] = 0.3f; ct["BurdenClass"] = "0.1"; ct["Ratio"] = 200.0; ct.LastModified = T0;
        ds.CT.AddRow(ct);
        ds.PhantomLoadSetup.Rows.Add(700L, "Legacy phantom", false, true, T0);
        var plt = ds.PhantomLoadTest.NewTypedRow();
        plt["PhantomLoadTest_Key"] = 701L; plt["PhantomLoadSetup_Key"] = 700L; plt.TestIndex = 1; plt.Label = "FL"; plt.Voltage = "120"; plt.Current = 2.5; plt.Time = 30; plt["Pulses"] = 10;
        ds.PhantomLoadTest.AddRow(plt);
        var setup = ds.TestSetup.NewTypedRow();
        setup["TestSetup_Key"] = 800L; setup["Name"] = "Legacy setup"; setup["PhantomLoadSetup_Key"] = 700L; setup["HasCustomerLoadTest"] = true; setup["LastModified"] = T0;
        ds.TestSetup.AddRow(setup);

        var site = ds.SiteDescription.NewSiteDescriptionRow();
        site.SiteDescription_Key = 900; site.SiteID = "Legacy Site"; site.Telephone = "555-0100"; site.Meter_Key = 501; site.MeterSN = "MSN1";
        site.CT_A_Key = 601; site.CT_A_SN = "CSN1"; site.TestSetup_Key = 800; site.ServiceTypeFileName = "S000F09.SRV"; site.MeterForm = "9S";
        site.Kt = 1.8; site.LastModified = T0; site.Address1 = "1 Main St"; site.City = "Springfield";
        ds.SiteDescription.AddSiteDescriptionRow(site);

        var mtr = ds.MasterTestRecord.NewMasterTestRecordRow();
        mtr.MasterTestRecord_Key = 1000; mtr.SiteID = "Legacy Site"; mtr.SiteDescription_Key = 900; mtr.TechName1 = "Ann"; mtr.TechName2 = "Bob";
        mtr.AnalyzerSN = "PM-1"; mtr.CalibrationDate = T0; mtr.Created = T0; mtr.LastModified = T0; mtr["TimeZoneBiasMinutes"] = 0;
        foreach (System.Data.DataColumn c in ds.MasterTestRecord.Columns)
            if (c.ColumnName.StartsWith("UTS")) mtr[c] = "";
        ds.MasterTestRecord.AddMasterTestRecordRow(mtr);

        var mtm = ds.MeterTestMaster.NewTypedRow();
        mtm.MeterTestMaster_Key = 1100; mtm.MasterTestRecord_Key = 1000; mtm.LoadType = "CL"; mtm.TimeTestBegan = T0; mtm.TimeTestSaved = T0.AddSeconds(30);
        mtm.TestSeconds = 30; mtm.EnergyTestMode = 2; mtm.PulseCount = 10; mtm.Kt = 1.8;
        ds.MeterTestMaster.AddRow(mtm);
        var detail = ds.MeterTestIntervalDetail.NewTypedRow();
        detail["MeterTestIntervalDetail_Key"] = 1101L; detail.MeterTestMaster_Key = 1100; detail.Index = 0; detail.DateTime = T0; detail.TimeSeconds = 30;
        detail.Voltage = 120; detail.Current = 2.5f; detail.PF = 1; detail.W = 2.5f; detail.VA = 2.5f; detail.VAR = 0; detail.MeasuredPulses = 10;
        detail.ExpectedPulses = 10; detail.PercentRegistration = 99.9f; detail.Passed = 1;
        ds.MeterTestIntervalDetail.AddRow(detail);
        var basic = ds.BasicTestData.NewBasicTestDataRow();
        foreach (System.Data.DataColumn c in ds.BasicTestData.Columns)
            basic[c] = c.DataType == typeof(float) ? 1f : c.DataType == typeof(double) ? 1.0 : c.DataType == typeof(int) ? 0 : c.DataType == typeof(bool) ? false : DBNull.Value;
        basic["BasicTestData_Key"] = 1102L; basic["MasterTestRecord_Key"] = 1000L; basic["MeterTestMaster_Key"] = 1100L; basic["RecordDateTime"] = T0;
        basic["VRMS_A"] = 120f;
        foreach (var (col, mode) in new[] { ("VMode", "TDrms"), ("IMode", "TDrms"), ("WMode", "Pa"), ("VAMode", "Sa"), ("VARMode", "Qa"), ("VARSysMode", "Qa"), ("PFMode", "PFa"), ("DataMode", "RMS") })
            basic[col] = mode;
        ds.BasicTestData.AddBasicTestDataRow(basic);

        var ctm = ds.CTTestMaster.NewTypedRow();
        ctm.CTTestMaster_Key = 1200; ctm.MasterTestRecord_Key = 1000; ctm.DateTime = T0; ctm.Phase = "A";
        ds.CTTestMaster.AddRow(ctm);
        var ctd = ds.CTTestDetail.NewTypedRow();
        ctd["CTTestDetail_Key"] = 1201L; ctd["CTTestMaster_Key"] = 1200L; ctd.Burden = 0.1f; ctd.PrimaryAmps = 200; ctd.SecondaryAmps = 1; ctd.PhaseShift = 0;
        ds.CTTestDetail.AddRow(ctd);
        ds.AcceptChanges();
        return ds;
    }

    // A legacy site, its components, setups and test record are copied into the application database.
    [Fact]
    public void Legacy_site_and_its_tests_are_copied_to_the_database()
    {
        var file = Path.Combine(Path.GetTempPath(), $"legacy-ef-{Guid.NewGuid():N}.db");
        try
        {
            using (var db = new SqliteDbContext($"Data Source={file};Pooling=False"))
            {
                db.Database.Migrate();
                LegacySite().CopyTo(db);
            }
            using (var db = new SqliteDbContext($"Data Source={file};Pooling=False"))
            {
                var site = db.Sites.Include(x => x.Setup).Include(x => x.LatestVersion).ThenInclude(x => x.Meter.Asset).ThenInclude(x => x.Component).Include(x => x.LatestVersion.MeterForm).Single(x => x.Name == "Legacy Site");
                Assert.Equal(800, site.Setup.Id);
                Assert.Equal("1 Main St", site.Address.Line1);
                var version = site.LatestVersion;
                Assert.Equal(900, version.Id);
                Assert.Equal(501, version.Meter.Asset.Component.Id);
                Assert.Equal("MSN1", version.Meter.Serial);
                Assert.Equal(9, version.MeterForm.Id);
                Assert.Equal(1.8, version.ManualKt);
                Assert.Equal(601, db.SiteDescriptions.Include(x => x.CurrentTransformers.Phase1.Asset).ThenInclude(x => x.Component).Single(x => x.Id == 900).CurrentTransformers.Phase1.Asset.Component.Id);

                var record = db.MasterTestRecords.Include(x => x.MeterTests).Include(x => x.CtRatioTests).ThenInclude(x => x.Details).Single(x => x.Id == 1000);
                Assert.True(record.IsLegacy);
                Assert.Equal("Ann", record.Technician1);
                var load = Assert.Single(record.MeterTests);
                Assert.Equal(1100, load.Id);
                Assert.Equal(99.9, load.PercentRegistration, 3);
                Assert.Equal(120, load.Voltage.Phase1.Magnitude);
                var ratio = Assert.Single(record.CtRatioTests);
                Assert.Equal(200, Assert.Single(ratio.Details).Primary);
                Assert.Single(db.PhantomLoadSetups.Include(x => x.Tests).Single(x => x.Id == 700).Tests, t => t.TestIndex == 0 && t.Voltage == 120);
            }
        }
        finally
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(file);
        }
    }
}
