/*
 * Converts legacy component test rows into the app's Prm test records, currently filling in tests
 * only for meters and CTs. AdaptComponentTestRecord selects the test rows that belong to one
 * master record from the table matching its component type. It passes them to
 * AdaptComponenetTests, which sends each row through AdaptComponentTest to the meter or CT
 * handler. One list of test groups is created for each AdaptComponenetTests call and shared by all
 * the tests of that record, so meter tests with the same group key end up in one group. The
 * context is used only to look up the tested component by key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Zaldefen.Common;
using ObveDex.Data.Common;
using ObveDex.Data.EfCore;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Componants;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.Legacy;
using ObveDex.Model;

namespace ObveDex.Data.Legacy.Adapters;

/// <summary>
/// Static methods designed to help adapt entities to their Component test
/// counterparts (meters, CTs, PTs, etc.).
/// </summary>
public static class ComponentEntityAdapter
{
    /// <summary>
    /// Adapts a row from the legacy database into a more modern (and slightly
    /// more robust and clean) format.
    /// </summary>
    /// <param name="toAdapt">Row from the legacy database.</param>
    /// <param name="dbSet">Dataset that this row was created by.</param>
    /// <param name="dbCtx"><see cref="TordeniaDbContext"/> that will be used to lookup and pull info.</param>
    /// <returns>A <see cref="PrmComponentMasterTestRecord"/> that will be used to unify test results and have them accessbile to the rest of the app.</returns>
    public static PrmComponentMasterTestRecord AdaptComponentTestRecord(PmLegacyDataSet.ComponentTestRecordRow toAdapt, PmLegacyDataSet dbSet, TordeniaDbContext dbCtx)
    {
        // The integer column is cast straight to the enum without any range check, so an unknown
        // value simply matches no case below.
        var compType = (ComponentTypes)toAdapt.ComponentType;
        // Stays empty for any other component type, so no tests are adapted below.
        IEnumerable<DataRow> tests = Enumerable.Empty<DataRow>();
        // Only Meter and CT have test tables here. For PT or any other type, tests stays empty, so
        // AdaptComponenetTests receives no rows and never reaches the throwing default in
        // AdaptComponentTest.
        switch (compType)
        {
            case ComponentTypes.Meter:
                // This Where is deferred. The typed table is scanned when AdaptComponenetTests
                // enumerates the rows, keeping those whose MasterTestRecord_Key equals this
                // record's key.
                tests = dbSet.MeterTestMaster.Where(c => (c.MasterTestRecord_Key == toAdapt.ComponentTestRecord_Key));
                break;
            case ComponentTypes.CT:
                tests = dbSet.CTTestMaster.Where(c => (c.MasterTestRecord_Key == toAdapt.ComponentTestRecord_Key));
                break;
        }

        // compType already holds this same cast, so both name the same type.
        var details = AdaptComponenetTests(tests, dbSet, dbCtx, (ComponentTypes)toAdapt.ComponentType);

        // The same ComponentKey is looked up in all three component tables. EF Core's Find returns
        // null when a table has no entity with that key, so only matching tables fill their
        // property.
        return new PrmComponentMasterTestRecord.Builder()
        {
            ComponentTests = details,
            AnalyzerSN = toAdapt.AnalyzerSN,
            CalibrationDate = toAdapt.CalibrationDate,
            TestDate = toAdapt.TestDate,
            OverallKt = (double)toAdapt.Kt,
            ComponentSN = toAdapt.CompSN,
            MeterComponent = dbCtx.Meters.Find(toAdapt.ComponentKey),
            CTComponenet = dbCtx.CurrentTransformers.Find(toAdapt.ComponentKey),
            PTComponent = dbCtx.PotentialTransformers.Find(toAdapt.ComponentKey),
            ComponentType = (ComponentTypes)toAdapt.ComponentType,
            Id = toAdapt.ComponentTestRecord_Key,
            Comment = toAdapt.Comment,
        }.Build();
    }

    /// <inheritdoc cref="AdaptComponentTestRecord(PmLegacyDataSet.ComponentTestRecordRow, PmLegacyDataSet, TordeniaDbContext)"/>
    public static IEnumerable<PrmComponentMasterTestRecord> AdaptComponentTestRecords(IEnumerable<PmLegacyDataSet.ComponentTestRecordRow> toAdapt, PmLegacyDataSet dbSet, TordeniaDbContext dbCtx)
    {
        // Results are built eagerly and in input order. If any row throws, the whole call fails
        // and no partial list is returned.
        var res = new List<PrmComponentMasterTestRecord>();
        foreach (var r in toAdapt)
        {
            res.Add(AdaptComponentTestRecord(r, dbSet, dbCtx));
        }

        return res;
    }

    /// <summary>
    /// Adapt the given <see cref="DataRow"/> into a <see cref="PrmComponentTest"/>.
    /// </summary>
    /// <param name="toAdapt">Test to adapt.</param>
    /// <param name="dbSet">DataSet that this row was created by.</param>
    /// <param name="dbCtx">Context that will be used to lookup/assoc info to the test.</param>
    /// <param name="groups">List of <see cref="PrmComponentTestGroup"/>s to use. Those that are used for the adapted test are auto-added.</param>
    public static PrmComponentTest AdaptComponentTest(DataRow toAdapt, PmLegacyDataSet dbSet, TordeniaDbContext dbCtx, List<PrmComponentTestGroup> groups, ComponentTypes compType)
    {
        // Dispatches on the caller-supplied type rather than the row's runtime type, so the row
        // must really be of the table that matches compType.
        switch (compType)
        {
            case ComponentTypes.Meter:
                return HandleMeterCompTestCreation(toAdapt, dbSet, dbCtx, groups);
            case ComponentTypes.CT:
                return HandleCTCompTestCreation(toAdapt, dbSet, dbCtx, groups);
            default:
                // PT and every other type end here. A direct caller passing such a type gets a
                // plain Exception.
                throw new Exception ("Error: " + compType.ToString () + " is currently not supported.");
        }
    }

    /// <inheritdoc cref="AdaptComponentTest(DataRow, PmLegacyDataSet, EfCore.TordeniaDbContext, List{PrmComponentTestGroup}, ComponentTypes)"/>
    public static IEnumerable<PrmComponentTest> AdaptComponenetTests(IEnumerable<DataRow> toAdapt, PmLegacyDataSet dbSet, TordeniaDbContext dbCtx, ComponentTypes compType)
    {
        var res = new List<PrmComponentTest>();
        // The group list is new on every call, so groups are shared only among the rows passed
        // together, not across master records.
        var tstGrps = new List<PrmComponentTestGroup>();
        foreach (var r in toAdapt)
        {
            res.Add(AdaptComponentTest(r, dbSet, dbCtx, tstGrps, compType));
        }

        return res;
    }

    /// <summary>
    /// Creates a <see cref="PrmComponentTestGroup"/> based off of the given <paramref name="testGroupID"/>.
    /// </summary>
    /// <param name="testGroupID">The ID asscoated with the legacy version of a <see cref="PrmComponentTestGroup"/></param>
    /// <returns>A new <see cref="PrmComponentTestGroup.Builder"/> that was created based off the given <paramref name="testGroupID"/>.</returns>
    public static PrmComponentTestGroup.Builder AdaptComponentTestGroupBuilder(long testGroupID)
    {
        // Starts the group with an empty Tests list, so the meter handler can append tests to it
        // after Build.
        var tstGrpAdpt = new PrmComponentTestGroup.Builder()
        {
            Id = testGroupID,
            Tests = new List<PrmComponentTest>(),
        };

        return tstGrpAdpt;
    }

    private static PrmComponentTest HandleMeterCompTestCreation(DataRow toAdapt, PmLegacyDataSet dbSet, TordeniaDbContext dbCtx, List<PrmComponentTestGroup> groups)
    {
        // Precondition: the row must be a MeterTestMasterRow. Any other row makes the as-cast
        // yield null, and the next line then fails with a NullReferenceException.
        var typedToAdapt = toAdapt as PmLegacyDataSet.MeterTestMasterRow;
        // First throws InvalidOperationException when no interval detail row has this test's key.
        // If several match, only the first is used.
        var actDet = dbSet.MeterTestIntervalDetail.Where(c => c.MeterTestMaster_Key == typedToAdapt.MeterTestMaster_Key).First();
        // Frequency and THD come from the first basic data row only. The index throws if the test
        // has no such rows.
        var first = typedToAdapt.GetBasicTestDataRows()[0];

        // Scales the Watts, VA and VAR readings by 3600 divided by the test seconds. For example,
        // 60 seconds gives a factor of 60, so a Watts_A of 0.5 becomes 30. Zero seconds is swapped
        // for 0.00001 to avoid dividing by zero, which gives a factor of 360,000,000.
        var wattConv = 3600d / ((typedToAdapt.TestSeconds == 0) ? .00001d : typedToAdapt.TestSeconds);

        // DrivePfLead, DriveDeliver and Phases are fixed values, not read from the row. Null
        // per-phase columns become 0, but the system totals W, VA and VAR are read without any
        // null check.
        var defTest = new PrmMeterComponentTest.Builder()
        {
            Id = typedToAdapt.MeterTestMaster_Key,
            TestIndex = (int)typedToAdapt.TestIndex,
            Label = actDet.Label,
            DriveVoltage = (double)actDet.Voltage,
            DriveCurrent = (double)actDet.Current,
            DrivePowerFactor = (double)actDet.PF,
            DrivePfLead = true,
            DriveDeliver = true,
            Phases = PhaseSet.All,
            PercentRegistration = (double)actDet.PercentRegistration,
            Created = typedToAdapt.TimeTestBegan,
            Passed = actDet.Passed == 1,
            Finished = typedToAdapt.TimeTestSaved,
            Duration = TimeSpan.FromSeconds((double)typedToAdapt.TestSeconds),
            TestTime = TimeSpan.FromSeconds((double)typedToAdapt.TestSeconds),
            EnergyMode = (EnergyMode)(typedToAdapt.EnergyTestMode),
            PulsesActual = typedToAdapt.PulseCount,
            PulsesExpected = typedToAdapt.ExternalPulseCount,

            Kt = (double)typedToAdapt.Kt,
            ExternalPulseCount = typedToAdapt.ExternalPulseCount,
            UseInternalPulser = typedToAdapt.UseInternalPulser == 1,

            Voltage = new PhaseValueMapping<DbMagPhase>(
                    new MutableDbMagPhase()
                    {
                        Magnitude = (actDet.IsVRMS_ANull()) ? 0d : actDet.VRMS_A,
                        Phase = (actDet.IsVPhase_ANull()) ? 0d : actDet.VPhase_A,
                    },
                    new MutableDbMagPhase()
                    {
                        Magnitude = (actDet.IsVRMS_BNull()) ? 0d : actDet.VRMS_B,
                        Phase = (actDet.IsVPhase_BNull()) ? 0d : actDet.VPhase_B,
                    },
                    new MutableDbMagPhase()
                    {
                        Magnitude = (actDet.IsVRMS_CNull()) ? 0d : actDet.VRMS_C,
                        Phase = (actDet.IsVPhase_CNull()) ? 0d : actDet.VPhase_C,
                    }),

            Current = new PhaseValueMapping<DbMagPhase>(
                    new MutableDbMagPhase()
                    {
                        Magnitude = (actDet.IsIRMS_ANull()) ? 0d : actDet.IRMS_A,
                        Phase = (actDet.IsIPhase_ANull()) ? 0d : actDet.IPhase_A,
                    },
                    new MutableDbMagPhase()
                    {
                        Magnitude = (actDet.IsIRMS_BNull()) ? 0d : actDet.IRMS_B,
                        Phase = (actDet.IsIPhase_BNull()) ? 0d : actDet.IPhase_B,
                    },
                    new MutableDbMagPhase()
                    {
                        Magnitude = (actDet.IsIRMS_CNull()) ? 0d : actDet.IRMS_C,
                        Phase = (actDet.IsIPhase_CNull()) ? 0d : actDet.IPhase_C,
                    }),

            VSys = (double)actDet.Voltage,
            ISys = (double)actDet.Current,
            PowerFactor = new PhaseValueMapping<double>(((actDet.IsPF_ANull()) ? 0d : actDet.PF_A), ((actDet.IsPF_BNull()) ? 0d : actDet.PF_B), ((actDet.IsPF_CNull()) ? 0d : actDet.PF_C)),
            PfSys = (double)actDet.PF,

            Watts = new PhaseValueMapping<double>(((actDet.IsWatts_ANull()) ? 0d : (actDet.Watts_A * wattConv)), ((actDet.IsWatts_BNull()) ? 0d : (actDet.Watts_B * wattConv)), ((actDet.IsWatts_CNull()) ? 0d : (actDet.Watts_C * wattConv))),
            WattSys = (actDet.W) * wattConv,

            Va = new PhaseValueMapping<double>(((actDet.IsVA_ANull()) ? 0d : (actDet.VA_A * wattConv)), ((actDet.IsVA_BNull()) ? 0d : (actDet.VA_B * wattConv)), ((actDet.IsVA_CNull()) ? 0d : (actDet.VA_C * wattConv))),
            VaSys = (actDet.VA) * wattConv,

            Var = new PhaseValueMapping<double>(((actDet.IsVAR_ANull()) ? 0d : (actDet.VAR_A * wattConv)), ((actDet.IsVAR_BNull()) ? 0d : (actDet.VAR_B * wattConv)), ((actDet.IsVAR_CNull()) ? 0d : (actDet.VAR_C * wattConv))),
            VarSys = (actDet.VAR) * wattConv,

            Frequency = new PhaseValueMapping<double>((double)first.Frequency, (double)first.Frequency, (double)first.Frequency),
            Vthd = new PhaseValueMapping<double>((first.IsVTHD_ANull()) ? 0 : first.VTHD_A, (first.IsVTHD_BNull()) ? 0 : first.VTHD_B, (first.IsVTHD_CNull()) ? 0 : first.VTHD_C),
            Ithd = new PhaseValueMapping<double>((first.IsITHD_ANull()) ? 0 : first.ITHD_A, (first.IsITHD_BNull()) ? 0 : first.ITHD_B, (first.IsITHD_CNull()) ? 0 : first.ITHD_C),
        };
        // Reuses a group already built for an earlier row in this call when its Id equals this
        // row's group key.
        if (groups.Any(c => c.Id == typedToAdapt.MeterTestGroup_Key))
        {
            var tstGrp = groups.Where(c => c.Id == typedToAdapt.MeterTestGroup_Key).First();
            // TestGroup must be set before Build so the built test refers to the group. Only then
            // is the finished test appended to the group's list.
            defTest.TestGroup = tstGrp;
            var ret = defTest.Build();
            tstGrp.Tests.Add(ret);
            return ret;
        }
        else
        {
            // Builds a group for a key not seen yet and adds it to the shared list, so later rows
            // join it. For example, group keys 5, 5 and 7 produce two groups, and the group with
            // key 5 holds two tests.
            var tstGrpAdpt = AdaptComponentTestGroupBuilder(typedToAdapt.MeterTestGroup_Key);
            var tstGrp = tstGrpAdpt.Build();
            defTest.TestGroup = tstGrp;
            var ret = defTest.Build();
            tstGrp.Tests.Add(ret);
            groups.Add(tstGrp);
            return ret;
        }
    }

    /// <summary>
    /// Builds a CT test from its ratio detail rows. Unlike the meter handler, this one does not use
    /// the groups list or the context.
    /// </summary>
    private static PrmComponentTest HandleCTCompTestCreation(DataRow toAdapt, PmLegacyDataSet dbSet, TordeniaDbContext dbCtx, List<PrmComponentTestGroup> groups)
    {
        // Precondition: the row must be a CTTestMasterRow, or the as-cast yields null and
        // GetCTTestDetailRows throws.
        var typedToAdapt = toAdapt as PmLegacyDataSet.CTTestMasterRow;
        var ratDet = new List<PrmCtComponentTestDetail>();
        // Creates one detail for each child detail row of this test, in the order the rows are
        // returned.
        foreach (var row in typedToAdapt.GetCTTestDetailRows())
        {
            // Each detail's Id comes from IDGeneratorService rather than a legacy key. A null Ohms
            // becomes 0, while the other columns are cast without null checks.
            ratDet.Add(new PrmCtComponentTestDetail()
            {
                Burden = (double)row.Burden,
                Id = IDGeneratorService.GenerateID(),
                Ohms = (row.IsOhmsNull()) ? 0d : row.Ohms,
                PhaseShift = (double)row.PhaseShift,
                Primary = (double)row.PrimaryAmps,
                Secondary = (double)row.SecondaryAmps,
            });
        }

        // The CT test carries only its details and the master key as Id. No test group is
        // attached, unlike meter tests.
        var test = new PrmCTComponetTest.Builder()
        {
            Details = ratDet,
            Id = typedToAdapt.CTTestMaster_Key,
        };

        return test.Build();
    }
}
