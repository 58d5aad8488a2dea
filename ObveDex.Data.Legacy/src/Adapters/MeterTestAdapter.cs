/*
 * Turns rows from a legacy typed data set of meter test records into model phantom-load tests and
 * test groups. Each interval detail row is mapped field by field onto a PhantomLoadTest.Builder.
 * AdaptBldr returns that builder unbuilt, while Adapt builds it at once, and the list methods
 * repeat this over detail rows, or over master rows through each master's detail rows.
 * AdaptTestGroups first makes one group builder per distinct group key, with its setup looked up
 * in the EF Core context. A second pass adds every master's test builders to their group before
 * each group is built.
 */
using ObveDex.Model;
using ObveDex.Data.Entities;
using ObveDex.Data.Entities.Tests.MeterTests;

namespace ObveDex.Data.Legacy.Adapters;

public static class MeterTestAdapter
{


    /// <summary>
    /// Builds one finished test from a detail row; its initializer is identical to the one in
    /// AdaptBldr, so any mapping change has to be made in both.
    /// </summary>
    public static MeterTest Adapt( PmLegacyDataSet.MeterTestIntervalDetailRow detail)
    {
        // All three pulse counts come from MeasuredPulses, and DrivePowerFactor and PfSys both
        // come from PF. UseInternalPulser, the lead, rotation and deliver settings are constants,
        // not row values. TimeSeconds becomes a TimeSpan, and Enum.Parse<PhaseRotation>("ABC")
        // throws ArgumentException if the enum has no member named ABC.
        PhantomLoadTest.Builder meterTestBldr = new() {
            Id              = detail.MeterTestMaster_Key,
            Created         = detail.DateTime,
            DriveCurrent    = detail.Current,
            TestIndex       = detail.Index, 
            TestTime        = TimeSpan.FromSeconds( detail.TimeSeconds),
            UseInternalPulser = true,
            Va              = 
            {
                Phase1      = detail.VA_A, 
                Phase2      = detail.VA_B, 
                Phase3      = detail.VA_C, 
            },
            Watts           =
            {
                Phase1      = detail.Watts_A, 
                Phase2      = detail.Watts_B, 
                Phase3      = detail.Watts_C, 
            },
            Var           =
            {
                Phase1      = detail.VAR_A, 
                Phase2      = detail.VAR_B, 
                Phase3      = detail.VAR_C, 
            },
            PowerFactor           =
            {
                Phase1      = detail.PF_A, 
                Phase2      = detail.PF_B, 
                Phase3      = detail.PF_C, 
            },
            PulsesActual = detail.MeasuredPulses,
            ExternalPulseCount = detail.MeasuredPulses,
            PulsesExpected = detail.MeasuredPulses,

            PfSys = detail.PF, 
            VSys = detail.VA, 
            WattSys = detail.W,

            Current =
            {
                Phase1 =
                {
                    Phase = detail.IPhase_A,
                    Magnitude = detail.IRMS_A,
                },
                Phase2 =
                {
                    Phase = detail.IPhase_B,
                    Magnitude = detail.IRMS_B,
                },
                Phase3 =
                {
                    Phase = detail.IPhase_C,
                    Magnitude = detail.IRMS_C,
                },
            },
            Voltage =
            {
                Phase1 =
                {
                    Phase = detail.VPhase_A,
                    Magnitude = detail.VRMS_A,
                },
                Phase2 =
                {
                    Phase = detail.VPhase_B,
                    Magnitude = detail.VRMS_B,
                },
                Phase3 =
                {
                    Phase = detail.VPhase_C,
                    Magnitude = detail.VRMS_C,
                },
            },
            PercentRegistration = detail.PercentRegistration,
            
            DriveVoltage        = detail.Voltage,
            DrivePowerFactor    = detail.PF,
            DrivePfLead         = true,
            DriveRotation       = Enum.Parse<PhaseRotation>("ABC"),
            DriveDeliver        = true,
        };


        return meterTestBldr.Build();
    }
    /// <summary>
    /// Returns the builder unbuilt so that AdaptTestGroups can attach it to a group builder's Tests
    /// before anything is built.
    /// </summary>
    public static PhantomLoadTest.Builder     AdaptBldr( PmLegacyDataSet.MeterTestIntervalDetailRow detail)
    {
        PhantomLoadTest.Builder meterTestBldr = new() {
            Id              = detail.MeterTestMaster_Key,
            Created         = detail.DateTime,
            DriveCurrent    = detail.Current,
            TestIndex       = detail.Index, 
            TestTime        = TimeSpan.FromSeconds( detail.TimeSeconds),
            UseInternalPulser = true,
            Va              = 
            {
                Phase1      = detail.VA_A, 
                Phase2      = detail.VA_B, 
                Phase3      = detail.VA_C, 
            },
            Watts           =
            {
                Phase1      = detail.Watts_A, 
                Phase2      = detail.Watts_B, 
                Phase3      = detail.Watts_C, 
            },
            Var           =
            {
                Phase1      = detail.VAR_A, 
                Phase2      = detail.VAR_B, 
                Phase3      = detail.VAR_C, 
            },
            PowerFactor           =
            {
                Phase1      = detail.PF_A, 
                Phase2      = detail.PF_B, 
                Phase3      = detail.PF_C, 
            },
            PulsesActual = detail.MeasuredPulses,
            ExternalPulseCount = detail.MeasuredPulses,
            PulsesExpected = detail.MeasuredPulses,

            PfSys = detail.PF, 
            VSys = detail.VA, 
            WattSys = detail.W,

            Current =
            {
                Phase1 =
                {
                    Phase = detail.IPhase_A,
                    Magnitude = detail.IRMS_A,
                },
                Phase2 =
                {
                    Phase = detail.IPhase_B,
                    Magnitude = detail.IRMS_B,
                },
                Phase3 =
                {
                    Phase = detail.IPhase_C,
                    Magnitude = detail.IRMS_C,
                },
            },
            Voltage =
            {
                Phase1 =
                {
                    Phase = detail.VPhase_A,
                    Magnitude = detail.VRMS_A,
                },
                Phase2 =
                {
                    Phase = detail.VPhase_B,
                    Magnitude = detail.VRMS_B,
                },
                Phase3 =
                {
                    Phase = detail.VPhase_C,
                    Magnitude = detail.VRMS_C,
                },
            },
            PercentRegistration = detail.PercentRegistration,
            
            DriveVoltage        = detail.Voltage,
            DrivePowerFactor    = detail.PF,
            DrivePfLead         = true,
            DriveRotation       = Enum.Parse<PhaseRotation>("ABC"),
            DriveDeliver        = true,
        };


        return meterTestBldr;
    }


    /// <summary>
    /// Maps eagerly into a list, so details is enumerated once, here, in its own order; an empty
    /// sequence gives an empty list.
    /// </summary>
    public static IEnumerable<PhantomLoadTest.Builder>  AdaptBlders( IEnumerable<PmLegacyDataSet.MeterTestIntervalDetailRow> details)
    {
        List<PhantomLoadTest.Builder> bldrs = new();

        foreach (var row in details)
        {
            bldrs.Add( AdaptBldr(row));
        }

        return bldrs;
    }
    
    /// <summary>
    /// Builds one test per detail row, keeping input order; an empty input gives an empty result.
    /// </summary>
    public static IEnumerable<MeterTest> AdaptMeterTests( IEnumerable<PmLegacyDataSet.MeterTestIntervalDetailRow> data)
    {

        List<MeterTest> tests = new();
        foreach (var x in data)
        {
            var test = Adapt( x);
            tests.Add( test);
        }

        return tests;



    }
 
    /// <summary>
    /// Flattens the tests of every master row into one list, master by master, each master's tests
    /// in the order its detail rows are returned.
    /// </summary>
    public static IEnumerable<MeterTest> AdaptMeterTests( IEnumerable<PmLegacyDataSet.MeterTestMasterRow> data)
    {

        List<MeterTest> tests = new();
        foreach (var x in data)
        {
            
            // The argument is a collection of detail rows, so this calls the detail-row overload
            // rather than recursing into this one.
            tests.AddRange( AdaptMeterTests( x.GetMeterTestIntervalDetailRows()));
        }

        return tests;



    }
    /// <summary>
    /// Result holds one group per distinct MeterTestGroup_Key in data, and each group gets the
    /// tests of every master row that carries that key.
    /// </summary>
    public static IEnumerable<PhantomLoadTestGroup> AdaptTestGroups(IEnumerable<PmLegacyDataSet.MeterTestMasterRow> data, ObveDex.Data.EfCore.TordeniaDbContext dbCtx)
    {

        List<PhantomLoadTestGroup>  testGroups = new();

        MeterTestMasterGroupKeyComparer     gkComparer  = new();

        // Distinct keeps the first row seen for each group key, so only that row's
        // PhantomLoadSetup_Key picks the group's setup; differing setup keys on later rows of the
        // same group are ignored.
        var uniqueGroups = data.Distinct( gkComparer);

        // Group builders keyed by group key, so the second pass can find the builder for any row.
        Dictionary<long, PhantomLoadTestGroup.Builder>          source = new();

        
        // create groups and put them on the map
        foreach (var row in uniqueGroups)
        {
            // DbSet.Find returns null when no setup has this key, and the group is then built with
            // a null Setup.
            var setup = dbCtx.PhantomLoadSetups.Find( row.PhantomLoadSetup_Key);

            PhantomLoadTestGroup.Builder        groupBldr = new() {
                Id          = row.MeterTestGroup_Key,
                Setup       = setup,
            };



            // Add throws on a duplicate key; Distinct gives each key once because the builder's Id
            // is the row's group key.
            source.Add( groupBldr.Id, groupBldr);
        }

        // now go back and pass through the data and put it
        // in the groups we've already created
        foreach (var row in data)
        {
            


            // Every row in data also passed through the first loop, so this lookup finds a
            // builder. data is enumerated twice, by Distinct and by this loop, so it must give the
            // same rows both times.
            var groupBldr = source[ row.MeterTestGroup_Key ];

            var builders = AdaptBlders( row.GetMeterTestIntervalDetailRows() );

            foreach (var testBldr in builders)
            {
                // Masters sharing a group key add to the same Tests list, in the order their rows
                // come in data.
                groupBldr.Tests.Add( testBldr);
            }


        }


        // Groups are built only after the second pass, once every test builder has been attached.
        foreach (var bldr in source.Values)
        {
            
            testGroups.Add( bldr.Build());
        }






        

        return testGroups;
    }

}



/// <summary>
/// Treats master rows as equal when they share MeterTestGroup_Key; AdaptTestGroups uses it to pick
/// one row per group.
/// </summary>
public class MeterTestMasterGroupKeyComparer : IEqualityComparer<PmLegacyDataSet.MeterTestMasterRow>
{
    public bool Equals( PmLegacyDataSet.MeterTestMasterRow x, PmLegacyDataSet.MeterTestMasterRow y)
    {
        return x.MeterTestGroup_Key == y.MeterTestGroup_Key;
    }
    public int GetHashCode(
        [System.Diagnostics.CodeAnalysis.DisallowNull]PmLegacyDataSet.MeterTestMasterRow obj)
    {
        // The cast keeps only the low 32 bits of larger keys. Equal keys still hash alike, and
        // Equals decides between colliding ones.
        return (int)obj.MeterTestGroup_Key;
    }

}


/// <summary>
/// Treats master rows as equal when they share MasterTestRecord_Key, that is, the same master
/// record rather than the same group.
/// </summary>
public class MeterTestMasterKeyComparer : IEqualityComparer<PmLegacyDataSet.MeterTestMasterRow>
{
    public bool Equals( PmLegacyDataSet.MeterTestMasterRow x, PmLegacyDataSet.MeterTestMasterRow y)
    {
        return x.MasterTestRecord_Key == y.MasterTestRecord_Key;
    }
    public int GetHashCode(
        [System.Diagnostics.CodeAnalysis.DisallowNull]PmLegacyDataSet.MeterTestMasterRow obj)
    {
        // Hashes the key with its own GetHashCode, so rows that Equals calls equal always hash
        // alike.
        return obj.MasterTestRecord_Key.GetHashCode();
    }




}
