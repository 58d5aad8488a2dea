using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using ObveDex.Data.EfCore.Import;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Services;
using ObveDex.Model;
using Tordenia.Data.Sqlite;

namespace Tests.Data;

/// <summary>A new SQLite database file made through the program's provider, contexts as ResourceLocator makes them.</summary>
public sealed class NewDatabase : IDisposable
{
    public readonly string Dir = Directory.CreateTempSubdirectory("h4data").FullName;
    public readonly SqliteDbProviderFactory Factory;
    public readonly IDbProivderFactory.DbConnectionStatus Status;

    public NewDatabase()
    {
        Factory = new SqliteDbProviderFactory(Path.Combine(Dir, "JalviriaDatabase.db"));
        Status = Factory.TestConnection();
    }

    public TordeniaDbContext Context()
    {
        var opts = new DbContextOptionsBuilder<TordeniaDbContext>();
        opts.UseLazyLoadingProxies();
        return Factory.GetConnection(opts.Options);
    }

    public string Csv(string name, params string[] lines)
    {
        var file = Path.Combine(Dir, name);
        File.WriteAllLines(file, lines);
        return file;
    }

    public void Dispose()
    {
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(Dir, true);
    }
}

public class DataTests : IClassFixture<NewDatabase>
{
    private readonly NewDatabase db;

    public DataTests(NewDatabase db) => this.db = db;

    [Fact]
    public void NewDatabaseIsMigratedAndSeeded()
    {
        Assert.Equal(IDbProivderFactory.DbConnectionStatus.Success, db.Status);
        using var ctx = db.Context();
        Assert.Empty(ctx.Database.GetPendingMigrations());
        Assert.False(ctx.Database.HasPendingModelChanges());

        var form9 = ctx.MeterForms.Single(f => f.Id == 9);
        Assert.True(form9.SupportsAnsi && form9.SupportsIec);
        Assert.Contains(form9.ServiceTypes, t => t.AnsiName == "4W-WYE" && t.AnsiServiceDescriptions.Any(d => d.LegacyId == "S000F09"));
        // an MTA15Z service read from its .SRV file, linked to the MTA15Z type of its form
        var mta = ctx.ServiceDescriptions.Single(d => d.LegacyId == "Z028F09");
        Assert.Equal("Form 9S 4W-WYE (MTA15Z)", mta.Name);
        Assert.Equal(MeteredPhase.BN, mta.MeterVoltageLabels.Phase2);
        Assert.Equal(2.5, mta.DriveCurrent.Phase3.Magnitude);
        Assert.Contains(mta.AnsiServiceTypes, t => t.Id == 3009 && t.AnsiName == "MTA15Z");
        Assert.Equal(0.002, ctx.MeterAccuracyClasses.Find("0.2")!.Variance);
        Assert.Equal(CtAccuracyClass.LowCurrent.FivePercent, ctx.CurrentTransformerAccuracyClasses.Find("0.3S")!.LowCurrentRange);
        Assert.Equal(4, ctx.PhantomLoadSetups.Count());
        Assert.Equal(10000L, ctx.Meters.Find(10000L)!.LatestVersion.Id);
    }

    [Fact]
    public void UnreachableDatabaseFileIsReportedAsFailure()
    {
        var factory = new SqliteDbProviderFactory(Path.Combine(db.Dir, "missing", "dir", "x.db"));
        Assert.Equal(IDbProivderFactory.DbConnectionStatus.Failure, factory.TestConnection());
    }

    [Fact]
    public void SiteWithMeterAndTestRecordIsSavedAndReadBack()
    {
        long siteId;
        using (var ctx = db.Context())
        {
            // as the program does (importers, editors): a component or site is saved before its
            // first version, which points back at it
            var meter = new Meter.Builder { Manufacturer = ctx.ComponentManufacturers.Single(m => m.Name == "Itron") }.Build();
            var site = new Site.Builder { Name = "Substation 7", Setup = ctx.TestSetups.First() }.Build();
            ctx.Meters.Add(meter);
            ctx.Sites.Add(site);
            ctx.SaveChanges();

            var mvb = meter.NewVersion();
            mvb.Model = "M1"; mvb.CatalogNumber = "CAT-9S"; mvb.MeterForm = ctx.MeterForms.Find(9L); mvb.Kt = 1.8;
            mvb.AccuracyClass = ctx.MeterAccuracyClasses.Find("0.2"); mvb.Class = 20; mvb.Voltage = 120;
            var version = mvb.Build();
            var svb = site.GetNewVersion();
            svb.MeterForm = mvb.MeterForm;
            svb.ServiceType = ctx.Set<ObveDex.Data.Entities.Sites.Services.ServiceType>().Find(1009L);
            svb.ServiceDescription = ctx.ServiceDescriptions.Single(d => d.LegacyId == "S000F09");
            svb.Meter.Asset = version; svb.Meter.Serial = "SN-1";
            var desc = svb.Build();
            ctx.SaveChanges();

            var rec = desc.CreateNewTestRecord();
            rec.Technician1 = "Tech";
            rec.CustomerLoadTests.Add(new CustomerLoadTest.Builder { PercentRegistration = 99.8, Passed = true, Kt = 1.8 });
            ctx.MasterTestRecords.Add(rec.Build());
            ctx.SaveChanges();
            siteId = site.Id;
        }
        using (var ctx = db.Context())
        {
            var site = ctx.Sites.Single(s => s.Id == siteId);
            Assert.Equal("SN-1", site.LatestVersion.Meter.Serial);
            Assert.Equal("CAT-9S", site.LatestVersion.Meter.Asset.CatalogNumber);
            Assert.Same(site.LatestVersion.Meter.Asset, site.LatestVersion.Meter.Asset.Component.LatestVersion);
            var test = Assert.IsType<CustomerLoadTest>(Assert.Single(site.MasterTestRecords.Single().MeterTests), false);
            Assert.Equal("Tech", test.MasterTestRecord.Technician1);
            Assert.Equal(99.8, test.PercentRegistration);
        }
    }

    [Fact]
    public void CsvImportersAddSitesAndMeters()
    {
        using var ctx = db.Context();
        var meters = new TordeniaMeterEntityImporter(ctx, new TordeniaCsvFileImporter<MeterImportData>());
        var imported = meters.Import(db.Csv("meters.csv",
            "Manufacturer_Name,CatalogNumber,MeterForm,Kt,IsTransformerRated,Voltage,Class,DemandPeriod,Model,Standard,Frequency,AccuracyClassLabel",
            "NewMaker,C-16S,16,1.0,false,240,200,15,M16,0,60,0.5",
            "Itron,C-9S,9,1.8,true,120,20,15,M9,0,60,9.9",
            "NewMaker,C-16S,16,1.0,false,240,200,15,M16,0,60,0.5")); // a repeated row adds no second meter
        Assert.Equal(2, imported.Count);
        meters.ConfirmImport();

        var sites = new TordeniaSiteEntityImporter(ctx, new TordeniaCsvFileImporter<SiteImportData>());
        var header = "Site_Name,RouteID,Address_Line1,Address_Line2,Address_City,Address_State,Address_Zip,Address_Country,NextTestDate,Created,Customer,Telephone,AccountNumber,BillingMultiplier,MeterForm,ServiceType,Meter_Serial,ManualKt,ManualOverallKt";
        Assert.Single(sites.Import(db.Csv("sites.csv", header, "Plant A,R1,1 Main St,,Town,ST,12345,US,,,ACME,555,AC-1,,9,4W-WYE,MS-9,1.8,")));
        sites.ConfirmImport();
        Assert.Throws<Exception>(() => sites.Import(db.Csv("bad.csv", header, ",R1,,,,,,,,,,,,,9,4W-WYE,,1.8,")));

        using var check = db.Context();
        var m16 = check.Meters.Single(m => m.LatestVersion.CatalogNumber == "C-16S");
        Assert.Equal("NewMaker", m16.Manufacturer.Name);
        Assert.Equal(16, m16.LatestVersion.MeterForm.Id);
        Assert.Equal(1.8, check.Meters.Single(m => m.LatestVersion.CatalogNumber == "C-9S").LatestVersion.Kt);
        var plant = check.Sites.Single(s => s.Name == "Plant A");
        Assert.Equal("Town", plant.Address.City);
        Assert.Equal(1.8, plant.LatestVersion.ManualKt);
        Assert.Equal(1009, plant.LatestVersion.ServiceType.Id);
        Assert.Equal("S000F09", plant.LatestVersion.ServiceDescription.LegacyId);
    }

    [Fact]
    public void MeterTestCopyKeepsItsTypeAndEnergyTotals()
    {
        var copy = Assert.IsType<OverallTest>(new OverallTest.Builder { WattHours = 12.5, Kt = 1.8 }.Build().CreateCopy());
        Assert.Equal(12.5, copy.WattHours);
        Assert.Equal(1.8, copy.Kt);
        Assert.IsType<BasicMeterTest>(new BasicMeterTest.Builder().Build().CreateCopy());
    }

    [Fact]
    public void TransformerCopyKeepsItsEnabledFlag()
    {
        var ct = new CurrentTransformer.Builder { IsEnabled = false }.Build();
        ct.NewVersion().Build();
        Assert.False(ct.CreateCopy().IsEnabled);
        var pt = new PotentialTransformer.Builder { IsEnabled = false }.Build();
        pt.NewVersion().Build();
        Assert.False(pt.CreateCopy().IsEnabled);
    }
}
