/*
 * The table and row copies PmLegacyDataSet.Partial.cs calls: CopyFrom fills the legacy tables from
 * the EF model (sites, components and their manufacturers, setups) for an .sdf export;
 * CopyBaseDataTo/CopyVersionDataTo/CopyTo/Import add the legacy rows to the EF model (components
 * and their versions, setups, site versions, test details, waveform and harmonic files). Keys are
 * carried over as they are; a component version is matched on its Created time = the row's
 * LastModified.
 */
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using ObveDex.Data.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests.Files;
using ObveDex.Data.Entities.Tests.MeterTests;
using ObveDex.Data.Entities.Tests.Setups;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Model;
using MeasurementMode = ObveDex.Math.MeasurementMode;

namespace ObveDex.Data.Legacy;

public partial class PmLegacyDataSet
{
    private const string LOAD_CUSTOMER = "CL";
    private const string LOAD_PHANTOM = "PL";
    private const string LOAD_DEMAND = "DI";

    /// <summary>Finds the row with this key or makes one, fills it and adds it if it is new.</summary>
    private static void Put(DataTable table, object key, Action<DataRow> fill)
    {
        var row = table.Rows.Find(key) ?? table.NewRow();
        fill(row);
        if (row.RowState == DataRowState.Detached)
            table.Rows.Add(row);
    }

    private static object Db(object value) => value ?? DBNull.Value;

    private static object AccuracyClass(ComponentAccuracyClass accuracy)
        => float.TryParse(accuracy?.Label, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : DBNull.Value;

    private static string AccuracyLabel(object value) => value is float f ? f.ToString(CultureInfo.InvariantCulture) : null;

    /// <summary>"9S" is meter form 9.</summary>
    private static long? FormId(object form) => form is string s && Regex.Match(s, @"^\s*(\d+)") is { Success: true } m ? long.Parse(m.Groups[1].Value) : null;

    private static void CopyManufacturers(DataTable table, IEnumerable<ComponentManufacturer> mfgs)
    {
        foreach (var m in mfgs.DistinctBy(x => x.Id))
            Put(table, m.Id, r =>
            {
                r[table.TableName + "_Key"] = m.Id;
                r["Name"] = m.Name;
                r["Enabled"] = m.IsEnabled;
            });
    }

    /// <summary>The manufacturer of a legacy component: the EF one with its key or name, else a new one.</summary>
    private static ComponentManufacturer Manufacturer(TordeniaDbContext dbCtx, DataTable manufacturers, long key)
    {
        var found = dbCtx.ComponentManufacturers.Find(key);
        if (found is not null || manufacturers.Rows.Find(key) is not DataRow row)
            return found;
        var name = (string)row["Name"];
        found = dbCtx.ComponentManufacturers.Local.FirstOrDefault(x => x.Name == name) ?? dbCtx.ComponentManufacturers.FirstOrDefault(x => x.Name == name);
        if (found is null)
        {
            found = new ComponentManufacturer { Id = key, Name = name, IsEnabled = (bool)row["Enabled"] };
            dbCtx.ComponentManufacturers.Add(found);
        }
        return found;
    }

    #region Components

    public partial class MeterDataTable
    {
        internal void CopyFrom(IEnumerable<MeterVersion> meters)
        {
            foreach (var v in meters.DistinctBy(x => x.Component.Id))
                Put(this, v.Component.Id, r =>
                {
                    r["Meter_Key"] = v.Component.Id;
                    r["MeterManufacturer_Key"] = v.Component.Manufacturer?.Id ?? 0;
                    r["Model"] = Db(v.Model);
                    r["CatalogNumber"] = v.CatalogNumber ?? "";
                    r["Form"] = v.MeterForm is null ? DBNull.Value : $"{v.MeterForm.Id}{v.Base}";
                    r["Base"] = Db(v.Base);
                    r["AccuracyClass"] = AccuracyClass(v.AccuracyClass);
                    r["Kt"] = v.Kt;
                    r["TransformerRated"] = v.IsTransformerRated;
                    r["Voltage"] = v.Voltage;
                    r["CurrentClass"] = v.Class;
                    r["DemandPeriod"] = (int)v.DemandPeriod.TotalMinutes;
                    r["Frequency"] = v.Frequency;
                    r["Standard"] = (int)v.Standard;
                    r["Enabled"] = v.Component.IsEnabled;
                    r["LastModified"] = v.Created.LocalDateTime;
                });
        }

        internal void CopyBaseDataTo(TordeniaDbContext dbCtx)
        {
            var ds = (PmLegacyDataSet)DataSet;
            foreach (var row in this.Where(r => dbCtx.Meters.Find((long)r["Meter_Key"]) is null))
                dbCtx.Meters.Add(new Meter.Builder
                {
                    Id = (long)row["Meter_Key"],
                    IsEnabled = (bool)row["Enabled"],
                    Manufacturer = Manufacturer(dbCtx, ds.MeterManufacturer, (long)row["MeterManufacturer_Key"])
                }.Build());
        }

        internal void CopyVersionDataTo(TordeniaDbContext dbCtx, IProgress<double> progress)
        {
            var done = 0;
            foreach (var row in this)
            {
                progress?.Report((double)done++ / Count);
                var meter = dbCtx.Meters.Find((long)row["Meter_Key"]);
                DateTimeOffset created = row.LastModified;
                if (meter is null || dbCtx.MeterVersions.Any(x => x.Component.Id == meter.Id && x.Created == created))
                    continue;
                var b = meter.NewVersion();
                b.Created = created;
                b.Model = row["Model"] as string ?? "";
                b.CatalogNumber = (string)row["CatalogNumber"];
                b.Standard = row["Standard"] is int std ? (StandardsBody)std : default;
                b.Frequency = row["Frequency"] as double? ?? 60;
                b.AccuracyClass = dbCtx.MeterAccuracyClasses.Find(AccuracyLabel(row["AccuracyClass"]));
                b.MeterForm = FormId(row["Form"]) is long form ? dbCtx.MeterForms.Find(form) : null;
                b.Base = row["Base"] as string ?? "S";
                b.Kt = row["Kt"] as double? ?? 1;
                b.IsTransformerRated = (bool)row["TransformerRated"];
                b.Voltage = row["Voltage"] as double? ?? 0;
                b.Class = row["CurrentClass"] as int? ?? 0;
                b.DemandPeriod = TimeSpan.FromMinutes(row["DemandPeriod"] as int? ?? 15);
                b.Build();
            }
        }
    }

    public partial class CTDataTable
    {
        internal void CopyFrom(IEnumerable<CurrentTransformerVersion> cts)
        {
            foreach (var v in cts.DistinctBy(x => x.Component.Id))
                Put(this, v.Component.Id, r =>
                {
                    r["CT_Key"] = v.Component.Id;
                    r["CTManufacturer_Key"] = v.Component.Manufacturer?.Id ?? 0;
                    r["Model"] = Db(v.Model);
                    r["CatalogNumber"] = v.CatalogNumber ?? "";
                    r["AccuracyClass"] = AccuracyClass(v.AccuracyClass);
                    r["BurdenClass"] = Db(v.BurdenClass?.Label);
                    r["Ratio"] = v.NameplateRatio;
                    r["RatingFactor"] = v.RatingFactor;
                    r["Frequency"] = v.Frequency;
                    r["Standard"] = (int)v.Standard;
                    r["Enabled"] = v.Component.IsEnabled;
                    r["LastModified"] = v.Created.LocalDateTime;
                });
        }

        internal void CopyBaseDataTo(TordeniaDbContext dbCtx)
        {
            var ds = (PmLegacyDataSet)DataSet;
            foreach (var row in this.Where(r => dbCtx.CurrentTransformers.Find((long)r["CT_Key"]) is null))
                dbCtx.CurrentTransformers.Add(new CurrentTransformer.Builder
                {
                    Id = (long)row["CT_Key"],
                    IsEnabled = (bool)row["Enabled"],
                    Manufacturer = Manufacturer(dbCtx, ds.CTManufacturer, (long)row["CTManufacturer_Key"])
                }.Build());
        }

        internal void CopyVersionDataTo(TordeniaDbContext dbCtx, IProgress<double> progress)
        {
            var done = 0;
            foreach (var row in this)
            {
                progress?.Report((double)done++ / Count);
                var ct = dbCtx.CurrentTransformers.Find((long)row["CT_Key"]);
                DateTimeOffset created = row.LastModified;
                if (ct is null || dbCtx.CurrentTransformerVersions.Any(x => x.Component.Id == ct.Id && x.Created == created))
                    continue;
                var b = ct.NewVersion();
                b.Created = created;
                b.Model = row["Model"] as string ?? "";
                b.CatalogNumber = (string)row["CatalogNumber"];
                b.Standard = row["Standard"] is int std ? (StandardsBody)std : default;
                b.Frequency = row["Frequency"] as double? ?? 60;
                b.AccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.Find(AccuracyLabel(row["AccuracyClass"]));
                b.BurdenClass = row["BurdenClass"] is string burden ? dbCtx.CurrentTransformerBurdenClasses.Find(burden) : null;
                b.NameplateRatio = row["Ratio"] as double? ?? 0;
                b.RatingFactor = row["RatingFactor"] as double? ?? 1;
                b.Build();
            }
        }
    }

    public partial class PTDataTable
    {
        internal void CopyFrom(IEnumerable<PotentialTransformerVersion> pts)
        {
            foreach (var v in pts.DistinctBy(x => x.Component.Id))
                Put(this, v.Component.Id, r =>
                {
                    r["PT_Key"] = v.Component.Id;
                    r["PTManufacturer_Key"] = v.Component.Manufacturer?.Id ?? 0;
                    r["Model"] = Db(v.Model);
                    r["CatalogNumber"] = v.CatalogNumber ?? "";
                    r["AccuracyClass"] = AccuracyClass(v.AccuracyClass);
                    r["BurdenClass"] = Db(v.BurdenClass?.Label);
                    r["Ratio"] = v.NameplateRatio;
                    r["RatedVoltage"] = v.RatedVoltage;
                    r["Frequency"] = v.Frequency;
                    r["Standard"] = (int)v.Standard;
                    r["Enabled"] = v.Component.IsEnabled;
                    r["LastModified"] = v.Created.LocalDateTime;
                });
        }

        internal void CopyBaseDataTo(TordeniaDbContext dbCtx)
        {
            var ds = (PmLegacyDataSet)DataSet;
            foreach (var row in this.Where(r => dbCtx.PotentialTransformers.Find((long)r["PT_Key"]) is null))
                dbCtx.PotentialTransformers.Add(new PotentialTransformer.Builder
                {
                    Id = (long)row["PT_Key"],
                    IsEnabled = (bool)row["Enabled"],
                    Manufacturer = Manufacturer(dbCtx, ds.PTManufacturer, (long)row["PTManufacturer_Key"])
                }.Build());
        }

        internal void CopyVersionDataTo(TordeniaDbContext dbCtx, IProgress<double> progress)
        {
            var done = 0;
            foreach (var row in this)
            {
                progress?.Report((double)done++ / Count);
                var pt = dbCtx.PotentialTransformers.Find((long)row["PT_Key"]);
                DateTimeOffset created = row.LastModified;
                if (pt is null || dbCtx.PotentialTransformerVersions.Any(x => x.Component.Id == pt.Id && x.Created == created))
                    continue;
                var b = pt.NewVersion();
                b.Created = created;
                b.Model = row["Model"] as string ?? "";
                b.CatalogNumber = (string)row["CatalogNumber"];
                b.Standard = row["Standard"] is int std ? (StandardsBody)std : default;
                b.Frequency = row["Frequency"] as double? ?? 60;
                b.AccuracyClass = dbCtx.PotentialTransformerAccuracyClasses.Find(AccuracyLabel(row["AccuracyClass"]));
                b.BurdenClass = row["BurdenClass"] is string burden ? dbCtx.PotentialTransformerBurdenClasses.Find(burden) : null;
                b.NameplateRatio = row["Ratio"] as double? ?? 0;
                b.RatedVoltage = row["RatedVoltage"] as double? ?? 0;
                b.Build();
            }
        }
    }

    public partial class MeterManufacturerDataTable
    {
        internal void CopyFrom(IEnumerable<ComponentManufacturer> mfgs) => CopyManufacturers(this, mfgs);
    }

    public partial class CTManufacturerDataTable
    {
        internal void CopyFrom(IEnumerable<ComponentManufacturer> mfgs) => CopyManufacturers(this, mfgs);
    }

    public partial class PTManufacturerDataTable
    {
        internal void CopyFrom(IEnumerable<ComponentManufacturer> mfgs) => CopyManufacturers(this, mfgs);
    }

    #endregion

    #region Setups

    public partial class TestSetupDataTable
    {
        internal void CopyFrom(IEnumerable<IntegratedSiteTestSetup> setups)
        {
            foreach (var s in setups.DistinctBy(x => x.Id))
                Put(this, s.Id, r =>
                {
                    r["TestSetup_Key"] = s.Id;
                    r["Name"] = s.Name;
                    r["PhantomLoadSetup_Key"] = s.PhantomLoadSetup?.Id ?? 0;
                    r["Factory"] = s.IsFactory;
                    r["HasCustomerLoadTest"] = s.DoCustomerLoadTest;
                    r["TestSeconds"] = (int)s.TestTime.TotalSeconds;
                    r["TestRevs"] = s.TestRevs;
                    r["EnergyTestMode"] = (short)s.EnergyTestMode;
                    r["HasDemandTest"] = s.DoDemandTest;
                    r["DemandIntervalMinutes"] = (int)s.DemandInterval.TotalMinutes;
                    r["SyncToTimeClock"] = s.SyncToTimeClock;
                    r["HasCTRatioTest"] = s.DoCtRatioTest;
                    r["CTMaxBurden"] = s.CtMaxBurden;
                    r["CTTestMode"] = (int)s.CtTestMode;
                    r["HasPTRatioTest"] = s.DoPtRatioTest;
                    r["PTMaxBurden"] = s.PtMaxBurden;
                    r["PTTestMode"] = (int)s.PtTestMode;
                    r["HasPhantomLoadTest"] = s.DoPhantomLoadTest;
                    r["HasCTBurdenMeasure"] = s.DoCtBurdenMeasure;
                    r["HasPTBurdenMeasure"] = s.DoPtBurdenMeasure;
                    r["HasOverallTest"] = s.DoOverallTest;
                    r["Enabled"] = s.IsEnabled;
                    r["LastModified"] = s.Created.LocalDateTime;
                });
        }

        internal void CopyTo(TordeniaDbContext dbCtx)
        {
            foreach (DataRow row in Rows)
            {
                var key = (long)row["TestSetup_Key"];
                if (dbCtx.TestSetups.Find(key) is not null)
                    continue;
                dbCtx.TestSetups.Add(new IntegratedSiteTestSetup(key, (DateTime)row["LastModified"])
                {
                    Name = (string)row["Name"],
                    PhantomLoadSetup = dbCtx.PhantomLoadSetups.Find((long)row["PhantomLoadSetup_Key"]),
                    DoCustomerLoadTest = (bool)row["HasCustomerLoadTest"],
                    TestTime = TimeSpan.FromSeconds((int)row["TestSeconds"]),
                    TestRevs = (int)row["TestRevs"],
                    EnergyTestMode = (EnergyMode)(short)row["EnergyTestMode"],
                    DoDemandTest = (bool)row["HasDemandTest"],
                    DemandInterval = TimeSpan.FromMinutes((int)row["DemandIntervalMinutes"]),
                    SyncToTimeClock = (bool)row["SyncToTimeClock"],
                    DoCtRatioTest = (bool)row["HasCTRatioTest"],
                    CtMaxBurden = (double)row["CTMaxBurden"],
                    CtTestMode = (TransformerTestMode)(int)row["CTTestMode"],
                    DoPtRatioTest = (bool)row["HasPTRatioTest"],
                    PtMaxBurden = (double)row["PTMaxBurden"],
                    PtTestMode = (TransformerTestMode)(int)row["PTTestMode"],
                    DoPhantomLoadTest = (bool)row["HasPhantomLoadTest"],
                    DoCtBurdenMeasure = row["HasCTBurdenMeasure"] is true,
                    DoPtBurdenMeasure = row["HasPTBurdenMeasure"] is true,
                    DoOverallTest = row["HasOverallTest"] is true,
                    IsEnabled = (bool)row["Enabled"]
                });
            }
        }
    }

    public partial class PhantomLoadSetupDataTable
    {
        internal void CopyFrom(IEnumerable<PhantomLoadSetup> setups)
        {
            foreach (var s in setups.DistinctBy(x => x.Id))
                Put(this, s.Id, r =>
                {
                    r["PhantomLoadSetup_Key"] = s.Id;
                    r["Name"] = s.Name;
                    r["Factory"] = s.IsFactory;
                    r["Enabled"] = s.IsEnabled;
                    r["LastModified"] = s.Created.LocalDateTime;
                });
        }

        internal void CopyTo(TordeniaDbContext dbCtx)
        {
            foreach (var row in this)
            {
                var key = (long)row["PhantomLoadSetup_Key"];
                if (dbCtx.PhantomLoadSetups.Find(key) is not null)
                    continue;
                var setup = new PhantomLoadSetup(key, (DateTime)row["LastModified"]) { Name = (string)row["Name"], IsEnabled = (bool)row["Enabled"] };
                foreach (var t in row.GetPhantomLoadTestRows())
                    setup.Tests.Add(new PhantomLoadTestSettings
                    {
                        Id = (long)t["PhantomLoadTest_Key"],
                        TestIndex = t.TestIndex - 1,
                        Label = t.Label,
                        Voltage = double.TryParse(t["Voltage"] as string, NumberStyles.Float, CultureInfo.InvariantCulture, out var volts) ? volts : null,
                        Current = t.Current,
                        PowerFactor = t.CurrentPF,
                        PfLead = t.LeadLag == PF_LEAD,
                        Rotation = Enum.Parse<PhaseRotation>(t.Rotation),
                        Phases = Enum.Parse<PhaseSet>(t.Phase),
                        Deliver = t.EnergyDeliveredOrReceived == DIRECTION_DELIVER,
                        Time = TimeSpan.FromSeconds(t.Time),
                        EnergyMode = (EnergyMode)t.EnergyTestMode,
                        Pulses = (int)t["Pulses"],
                        WeightValue = t["WeightValue"] as double? ?? 1,
                        MeterTestErrorLimits = t["MeterTestErrorLimits"] as double? ?? 0
                    });
                dbCtx.PhantomLoadSetups.Add(setup);
            }
        }
    }

    public partial class PhantomLoadTestDataTable
    {
        /// <summary>The tests of each setup; legacy test indexes count from 1.</summary>
        internal void CopyFrom(IEnumerable<PhantomLoadSetup> setups)
        {
            foreach (var s in setups.DistinctBy(x => x.Id))
                foreach (var t in s.Tests)
                    Put(this, t.Id, r =>
                    {
                        r["PhantomLoadTest_Key"] = t.Id;
                        r["PhantomLoadSetup_Key"] = s.Id;
                        r["TestIndex"] = (short)(t.TestIndex + 1);
                        r["Label"] = t.Label ?? "";
                        r["Phase"] = t.Phases.ToString();
                        r["Voltage"] = Db(t.Voltage?.ToString(CultureInfo.InvariantCulture));
                        r["Current"] = t.Current;
                        r["CurrentPF"] = t.PowerFactor;
                        r["LeadLag"] = t.PfLead ? PF_LEAD : PF_LAG;
                        r["Rotation"] = t.Rotation.ToString();
                        r["EnergyDeliveredOrReceived"] = t.Deliver ? DIRECTION_DELIVER : DIRECTION_RECIEVE;
                        r["Time"] = (int)t.Time.TotalSeconds;
                        r["EnergyTestMode"] = (byte)t.EnergyMode;
                        r["Pulses"] = t.Pulses;
                        r["WeightValue"] = t.WeightValue;
                        r["MeterTestErrorLimits"] = t.MeterTestErrorLimits;
                    });
        }
    }

    #endregion

    #region Sites

    public partial class SiteDescriptionRow
    {
        internal void CopyFrom(ObveDex.Data.Entities.Sites.SiteDescription s)
        {
            var site = s.Site;
            SiteDescription_Key = s.Id;
            SiteID = site.Name;
            this["Customer"] = Db(s.Customer);
            this["AccountNumber"] = Db(s.AccountNumber);
            this["Address1"] = Db(site.Address?.Line1);
            this["Address2"] = Db(site.Address?.Line2);
            this["City"] = Db(site.Address?.City);
            this["State"] = Db(site.Address?.State);
            this["Zip"] = Db(site.Address?.Zip);
            this["Country"] = Db(site.Address?.Country);
            this["BillingMultiplier"] = s.BillingMultiplier;
            this["Meter_Key"] = s.Meter.Asset?.Component.Id ?? 0;
            this["MeterSN"] = Db(s.Meter.Serial);
            this["CT_A_Key"] = s.CurrentTransformers.Phase1.Asset?.Component.Id ?? 0;
            this["CT_B_Key"] = s.CurrentTransformers.Phase2.Asset?.Component.Id ?? 0;
            this["CT_C_Key"] = s.CurrentTransformers.Phase3.Asset?.Component.Id ?? 0;
            this["CT_A_SN"] = Db(s.CurrentTransformers.Phase1.Serial);
            this["CT_B_SN"] = Db(s.CurrentTransformers.Phase2.Serial);
            this["CT_C_SN"] = Db(s.CurrentTransformers.Phase3.Serial);
            this["PT_A_Key"] = s.PotentialTransformers.Phase1.Asset?.Component.Id ?? 0;
            this["PT_B_Key"] = s.PotentialTransformers.Phase2.Asset?.Component.Id ?? 0;
            this["PT_C_Key"] = s.PotentialTransformers.Phase3.Asset?.Component.Id ?? 0;
            this["PT_A_SN"] = Db(s.PotentialTransformers.Phase1.Serial);
            this["PT_B_SN"] = Db(s.PotentialTransformers.Phase2.Serial);
            this["PT_C_SN"] = Db(s.PotentialTransformers.Phase3.Serial);
            this["Enabled"] = site.IsEnabled;
            this["LastModified"] = s.Created.LocalDateTime;
            this["MeterNumber"] = Db(s.MeterNumber);
            this["NextTest"] = Db(site.NextTestDate?.LocalDateTime);
            this["TestSetup_Key"] = site.Setup?.Id ?? 0;
            this["ServiceTypeFileName"] = Db(s.ServiceDescription is null ? null : s.ServiceDescription.LegacyId + ".SRV");
            this["Kt"] = Db(s.ManualKt);
            this["OverallKt"] = Db(s.ManualOverallKt);
            this["Telephone"] = s.Telephone ?? "";
            this["Service"] = Db(s.ServiceType?.AnsiName);
            this["MeterForm"] = Db(s.MeterForm is null ? null : $"{s.MeterForm.Id}{s.Meter.Asset?.Base ?? "S"}");
        }
    }

    public partial class SiteDescriptionDataTable
    {
        /// <summary>
        /// Adds each legacy site version (oldest first) to its site as a new version, unless the
        /// version is already there; the site itself comes from CopyBaseDataTo.
        /// </summary>
        internal void CopyVersionDataTo(TordeniaDbContext dbCtx, IProgress<double> progress, Predicate<SiteDescriptionRow> filter)
        {
            var rows = this.Where(x => filter?.Invoke(x) != false).OrderBy(x => x.LastModified).ToList();
            var done = 0;
            foreach (var row in rows)
            {
                progress?.Report((double)done++ / rows.Count);
                if (dbCtx.SiteDescriptions.Find(row.SiteDescription_Key) is not null)
                    continue;
                var site = dbCtx.Sites.Local.FirstOrDefault(x => string.Equals(x.Name, row.SiteID, StringComparison.OrdinalIgnoreCase))
                    ?? dbCtx.Sites.FirstOrDefault(x => x.Name == row.SiteID);
                if (site is null)
                    continue;
                var builder = site.GetNewVersion(site.LatestVersion is null || site.LatestVersion.Created <= row.LastModified);
                builder.Id = row.SiteDescription_Key;
                builder.Created = row.LastModified;
                row.CopyTo(builder, dbCtx);
                dbCtx.SiteDescriptions.Add(builder.Build());
            }
        }
    }

    #endregion

    #region Tests

    public partial class MasterTestRecordDataTable
    {
        private void CopyTo(IEnumerable<PTTestMasterRow> from, ICollection<PtRatioTestMaster.Builder> to)
        {
            foreach (var item in from)
            {
                var master = new PtRatioTestMaster.Builder
                {
                    Id = item.PTTestMaster_Key,
                    Created = item.DateTime,
                    TestGroupId = item.DateTime.ToFileTimeUtc(),
                    Phase = Enum.Parse<PhaseIndex>(item.Phase.Trim())
                };
                master.PrimaryProbe.Serial = item.PrimaryProbeSN;
                master.PrimaryProbe.Asset = item.PrimaryProbe;
                foreach (var d in item.GetPTTestDetailRows())
                    master.Details.Add(new PtRatioTestDetail
                    {
                        Burden = System.Math.Round(d.Burden, 4),
                        Primary = d.PrimaryVolts,
                        Secondary = d.SecondaryVolts,
                        PhaseShift = d.PhaseShift
                    });
                to.Add(master);
            }
        }
    }

    public partial class MeterTestMasterRow
    {
        public bool IsCustomerLoad() => LoadType == LOAD_CUSTOMER;
        public bool IsPhantomLoad() => LoadType == LOAD_PHANTOM;
        public bool IsCustomerDemand() => LoadType == LOAD_DEMAND;
    }

    public partial class MeterTestIntervalDetailRow
    {
        /// <summary>The result of one test interval: registration, pass, length and expected pulses.</summary>
        internal void CopyTo<T>(MeterTest.Builder<T> to) where T : MeterTest
        {
            to.PercentRegistration = PercentRegistration;
            to.Passed = !IsPassedNull() && Passed != 0;
            to.Duration = TimeSpan.FromSeconds(TimeSeconds);
            to.PulsesExpected = ExpectedPulses;
        }
    }

    public partial class BasicTestDataRow
    {
        /// <summary>The measurements taken with a test, as BasicTestDataRecordService reads them.</summary>
        internal void CopyTo(IMutableBasicTestData to, TimeSpan duration, ServiceDescription currentDescription)
        {
            float F(string column) => (float)this[column];
            to.Frequency = new MutablePhaseValueMapping<double> { Phase1 = Frequency, Phase2 = Frequency, Phase3 = Frequency };
            to.Voltage.Phase1.Magnitude = F("VRMS_A");
            to.Voltage.Phase1.Phase = F("VPhase_A");
            to.Voltage.Phase2.Magnitude = F("VRMS_B");
            to.Voltage.Phase2.Phase = F("VPhase_B");
            to.Voltage.Phase3.Magnitude = F("VRMS_C");
            to.Voltage.Phase3.Phase = F("VPhase_C");
            to.NeutralVoltage = F("VRMS_N");
            to.Current.Phase1.Magnitude = F("IRMS_A");
            to.Current.Phase1.Phase = F("IPhase_A");
            to.Current.Phase2.Magnitude = F("IRMS_B");
            to.Current.Phase2.Phase = F("IPhase_B");
            to.Current.Phase3.Magnitude = F("IRMS_C");
            to.Current.Phase3.Phase = F("IPhase_C");
            to.NeutralCurrent = F("IRMS_N");
            to.PowerFactor.Phase1 = F("PF_A");
            to.PowerFactor.Phase2 = F("PF_B");
            to.PowerFactor.Phase3 = F("PF_C");
            to.Watts.Phase1 = F("Watts_A");
            to.Watts.Phase2 = F("Watts_B");
            to.Watts.Phase3 = F("Watts_C");
            to.Va.Phase1 = F("VA_A");
            to.Va.Phase2 = F("VA_B");
            to.Va.Phase3 = F("VA_C");
            to.Var.Phase1 = F("VAR_A");
            to.Var.Phase2 = F("VAR_B");
            to.Var.Phase3 = F("VAR_C");
            to.Vthd.Phase1 = F("VTHD_A");
            to.Vthd.Phase2 = F("VTHD_B");
            to.Vthd.Phase3 = F("VTHD_C");
            to.Ithd.Phase1 = F("ITHD_A");
            to.Ithd.Phase2 = F("ITHD_B");
            to.Ithd.Phase3 = F("ITHD_C");
            to.VSys = F("VSys");
            to.ISys = F("ISys");
            to.WattSys = F("WattsSys");
            to.VaSys = F("VASys");
            to.VarSys = F("VARSys");
            to.VMode = Enum.Parse<MeasurementMode.Domain>((string)this["VMode"]);
            to.IMode = Enum.Parse<MeasurementMode.Domain>((string)this["IMode"]);
            to.WattMode = Enum.Parse<MeasurementMode.Watt>((string)this["WMode"]);
            to.VaMode = Enum.Parse<MeasurementMode.Va>((string)this["VAMode"]);
            to.VarMode = Enum.Parse<MeasurementMode.Var>((string)this["VARMode"]);
            to.VarSysMode = Enum.Parse<MeasurementMode.VarSys>((string)this["VARSysMode"]);
            to.PFMode = Enum.Parse<MeasurementMode.PowerFactor>((string)this["PFMode"]);
        }
    }

    public partial class WaveformDataTable
    {
        /// <summary>Attaches each waveform file found beside the .sdf to its meter test; a missing file is flagged on the test.</summary>
        internal void Import(TordeniaDbContext dbCtx, DirectoryInfo dataStore)
        {
            foreach (var row in this)
            {
                var test = dbCtx.MeterTests.Find(row.MeterTestMaster_Key);
                if (test is null || test.WaveformFile is not null)
                    continue;
                var file = new FileInfo(Path.Combine(dataStore.FullName, row.FileName));
                if (file.Exists)
                    test.WaveformFile = new WaveformFile(row.DateTime, (long)row["Waveform_Key"]) { Data = File.ReadAllBytes(file.FullName) };
                else
                    test.WaveformFileImportError = true;
            }
        }
    }

    public partial class HarmonicDataTable
    {
        /// <summary>Attaches each harmonic file found beside the .sdf to its meter test; a missing file is flagged on the test.</summary>
        internal void Import(TordeniaDbContext dbCtx, DirectoryInfo dataStore)
        {
            foreach (var row in this)
            {
                var test = dbCtx.MeterTests.Find(row.MeterTestMaster_Key);
                if (test is null || test.HarmonicFile is not null)
                    continue;
                var file = new FileInfo(Path.Combine(dataStore.FullName, row.FileName));
                if (file.Exists)
                    test.HarmonicFile = new HarmonicFile(row.DateTime, (long)row["Harmonic_Key"]) { Data = File.ReadAllBytes(file.FullName) };
                else
                    test.HarmonicFileImportError = true;
            }
        }
    }

    #endregion
}
