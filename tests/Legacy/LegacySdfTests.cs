using ObveDex.Data.Legacy;

namespace Tests.Legacy;

public class LegacySdfTests
{
    /// <summary>The blank analyzer database PmRemote copies out, in a temp file.</summary>
    internal static string BlankSdf()
    {
        var file = Path.Combine(Path.GetTempPath(), $"legacy-{Guid.NewGuid():N}.sdf");
        using var resource = typeof(PmLegacyDataSet).Assembly.GetManifestResourceStream("ObveDex.Data.Legacy.BlankPowerMasterDatabase.sdf")!;
        using var output = File.Create(file);
        resource.CopyTo(output);
        return file;
    }

    // The legacy data set is loaded from an .sdf and its changes written back (OLE DB path on the SQL CE stand-in).
    [Fact]
    public void Data_set_saved_to_sdf_loads_back()
    {
        var file = BlankSdf();
        try
        {
            using (var manager = new PmLegacyDataSetManager(file))
            {
                var ds = new PmLegacyDataSet();
                manager.Load(ds);
                ds.AcceptChanges();
                var meter = ds.Meter.NewTypedRow();
                meter["Meter_Key"] = 11L;
                meter.LastModified = new DateTime(2024, 5, 6, 7, 8, 9);
                ds.Meter.AddRow(meter);
                var site = ds.SiteDescription.NewSiteDescriptionRow();
                site.SiteDescription_Key = 42;
                site.SiteID = "O'Neil substation";
                site.Telephone = "555-0100";
                site.Meter_Key = 11;
                site.Kt = 1.8;
                site.LastModified = new DateTime(2024, 5, 6, 7, 8, 9);
                ds.SiteDescription.AddSiteDescriptionRow(site);
                manager.Update(ds);

                site.Customer = "ACME";
                manager.Update(ds);
            }

            using (var manager = new PmLegacyDataSetManager(new FileInfo(file)))
            {
                var ds = new PmLegacyDataSet();
                manager.Load(ds);
                Assert.Equal(PmLegacyDataSetManager.CurrentVersion, new Version((int)ds.DatabaseVersion.Rows[0][0], (int)ds.DatabaseVersion.Rows[0][1]));
                var site = ds.SiteDescription.FindBySiteDescription_Key(42);
                Assert.Equal("O'Neil substation", site.SiteID);
                Assert.Equal("ACME", site.Customer);
                Assert.Equal(1.8, System.Math.Round(site.Kt, 5));
                Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), site.MeterRow.LastModified);
                Assert.Equal(5, ds.ComponentTypeCodes.Count);
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    // On a machine whose culture writes a decimal comma, the written literals keep decimal points.
    [Fact]
    public void Data_set_saved_on_a_decimal_comma_machine_loads_back()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
        try { Data_set_saved_to_sdf_loads_back(); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
    }

    // An older file is brought up to the current version, one step at a time, before it is loaded.
    [Fact]
    public void Older_sdf_is_upgraded_to_current_version()
    {
        var file = BlankSdf();
        try
        {
            using (var manager = new PmLegacyDataSetManager(file))
            {
                using (var cmd = manager.Connection.CreateCommand())
                {
                    cmd.CommandText = "ALTER TABLE SiteDescription DROP COLUMN OverallKt";
                    cmd.ExecuteNonQuery();
                }
                PmLegacyDataSetManager.SetDatabaseVersion(manager.Connection, PmLegacyDataSetManager.Version2_6);
                Assert.Equal(PmLegacyDataSetManager.Version2_6, manager.GetDatabaseVersion());

                manager.UpgradeDatabase();

                Assert.Equal(PmLegacyDataSetManager.CurrentVersion, manager.GetDatabaseVersion());
                var ds = new PmLegacyDataSet();
                manager.Load(ds);
                var site = ds.SiteDescription.NewSiteDescriptionRow();
                site.SiteDescription_Key = 1;
                site.SiteID = "S1";
                site.Telephone = "";
                site.OverallKt = 2.5;
                ds.SiteDescription.AddSiteDescriptionRow(site);
                manager.Update(ds);
            }
            using (var manager = new PmLegacyDataSetManager(file))
            {
                var ds = new PmLegacyDataSet();
                manager.Load(ds);
                Assert.Equal(2.5, ds.SiteDescription.FindBySiteDescription_Key(1).OverallKt);
            }
        }
        finally
        {
            File.Delete(file);
        }
    }
}
