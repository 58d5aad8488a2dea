/*
 * Turns rows of the legacy typed data set into builders for the newer test entities. Each private
 * CopyTo overload walks a sequence of legacy master rows and appends one builder per row, or per
 * group for phantom load, to a collection the caller supplies. It copies scalar fields directly
 * and hands the detail and basic-test rows to their own CopyTo methods. The customer-load and
 * phantom-load overloads filter the same MeterTestMasterRow source by test kind. Most overloads
 * add a builder to the target before filling it, so an exception partway through leaves a partly
 * filled builder in the collection.
 */
namespace ObveDex.Data.Legacy
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;
    using ObveDex.Data.EfCore;
    using ObveDex.Data.Entities.Sites.Services;
    using ObveDex.Data.Entities.Tests.MeterTests;
    using ObveDex.Data.Entities.Tests.Setups;
    using ObveDex.Data.Entities.Tests.TransformerTests;
    using ObveDex.Data.Legacy.Exceptions;
    using ObveDex.Model;
    using static ObveDex.Model.Units;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class PmLegacyDataSet
    {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MasterTestRecordDataTable
        {
            /// <summary>
            /// Rows is cast to the non-generic ICollection to read how many rows the table holds.
            /// </summary>
            public int Count => ((System.Collections.ICollection)Rows).Count;

            /// <summary>
            /// Only rows for which IsCustomerLoad() is true produce a builder. Nothing here catches
            /// exceptions, so a row without detail or basic-test rows stops the whole copy.
            /// </summary>
            private void CopyTo(
                IEnumerable<MeterTestMasterRow> from,
                ICollection<CustomerLoadTest.Builder> to,
                ServiceDescription currentDescription)
            {
                // The filter is lazy and runs as the loop enumerates.
                from = from.Where(x => x.IsCustomerLoad());
                foreach(var xTestLegacy in from)
                {
                    var xTest = new CustomerLoadTest.Builder();
                    to.Add(xTest);
                    xTest.Id = xTestLegacy.MeterTestMaster_Key;
                    xTest.Created = xTestLegacy.TimeTestBegan;
                    xTest.Finished = xTestLegacy.TimeTestSaved;
                    // TestSeconds is a count of seconds, so 90 becomes a TestTime of 1 minute 30
                    // seconds.
                    xTest.TestTime = TimeSpan.FromSeconds(xTestLegacy.TestSeconds);
                    // A plain cast, so an integer that matches no EnergyMode member still passes
                    // through unchecked.
                    xTest.EnergyMode = (EnergyMode)xTestLegacy.EnergyTestMode;
                    xTest.PulsesActual = xTestLegacy.PulseCount;
                    // Math.Round uses KT_ROUND_ERROR as the number of fractional digits to keep,
                    // and rounds midpoints to even.
                    xTest.Kt = System.Math.Round(xTestLegacy.Kt, KT_ROUND_ERROR);
                    xTest.ExternalPulseCount = xTestLegacy.ExternalPulseCount;
                    // Any nonzero stored value means true.
                    xTest.UseInternalPulser = xTestLegacy.UseInternalPulser != 0;
                    // The test details: interval test / phantom load / polyphase / and customer load
                    var xTestDetailRows = xTestLegacy.GetMeterTestIntervalDetailRows();
                    // First() throws InvalidOperationException when the row has no interval detail
                    // rows. Unlike the phantom-load overload, this is not caught here.
                    var xTestDetail = xTestDetailRows.First();

                    // Copy test results from the legacy data set.
                    xTestDetail.CopyTo(xTest);

                    // Copy the basic test core
                    xTestLegacy.GetBasicTestDataRows().First().CopyTo(xTest, xTest.Duration, currentDescription);
                }
            }

            /// <summary>
            /// Copies every overall-test row with no filtering. The basic-test data is optional
            /// here, unlike in the meter-test overloads.
            /// </summary>
            private void CopyTo(
                IEnumerable<OverallTestMasterRow> from,
                ICollection<OverallTest.Builder> to,
                ServiceDescription? currentDescription = null)
            {
                // Count() enumerates the source once and the foreach enumerates it again, so a
                // lazy source is evaluated twice.
                Trace.WriteLine($"Found {from.Count()} Overall Tests...");
                foreach(var xTestLegacy in from)
                {
                    var xTest = new OverallTest.Builder();
                    to.Add(xTest);

                    xTest.Id = xTestLegacy.OverallTestMaster_Key;
                    xTest.Created = xTestLegacy.DateTime;
                    xTest.TestTime = TimeSpan.FromSeconds(xTestLegacy.TestTime);
                    xTest.Duration = TimeSpan.FromSeconds(xTestLegacy.TimeSeconds);
                    // The finish time is derived from the start time plus the duration. A DateTime
                    // of 10:00:00 with TimeSeconds of 120 gives a Finished time of 10:02:00.
                    xTest.Finished = xTestLegacy.DateTime + xTest.Duration;
                    xTest.EnergyMode = (EnergyMode)xTestLegacy.EnergyTestMode;
                    xTest.PulsesActual = xTestLegacy.PulsesActual;
                    xTest.PulsesExpected = xTestLegacy.PulsesExpected;
                    // Kt is taken from OverallKh as is, without the rounding the meter-test
                    // overloads apply.
                    xTest.Kt = xTestLegacy.OverallKh;
                    xTest.UseInternalPulser = xTestLegacy.UseInternalPulser != 0;

                    // FirstOrDefault and the null-conditional call skip the basic-test copy when
                    // no such row exists. When one exists, it is copied before the per-phase
                    // values below are assigned.
                    var test = xTestLegacy.GetBasicTestDataRows().FirstOrDefault();
                    test?.CopyTo(xTest, xTest.Duration, currentDescription);

                    // Legacy columns A, B and C map to Phase1, Phase2 and Phase3, each with an RMS
                    // magnitude and a phase angle.
                    xTest.Voltage.Phase1.Magnitude = xTestLegacy.VRMS_A;
                    xTest.Voltage.Phase1.Phase = xTestLegacy.VPhase_A;
                    xTest.Voltage.Phase2.Magnitude = xTestLegacy.VRMS_B;
                    xTest.Voltage.Phase2.Phase = xTestLegacy.VPhase_B;
                    xTest.Voltage.Phase3.Magnitude = xTestLegacy.VRMS_C;
                    xTest.Voltage.Phase3.Phase = xTestLegacy.VPhase_C;
                    xTest.VSys = xTestLegacy.V;

                    xTest.Current.Phase1.Magnitude = xTestLegacy.IRMS_A;
                    xTest.Current.Phase1.Phase = xTestLegacy.IPhase_A;
                    xTest.Current.Phase2.Magnitude = xTestLegacy.IRMS_B;
                    xTest.Current.Phase2.Phase = xTestLegacy.IPhase_B;
                    xTest.Current.Phase3.Magnitude = xTestLegacy.IRMS_C;
                    xTest.Current.Phase3.Phase = xTestLegacy.IPhase_C;
                    xTest.ISys = xTestLegacy.I;


                    // Power values are stored per phase as plain numbers, without angles.
                    xTest.Watts.Phase1 = xTestLegacy.Watts_A;
                    xTest.Watts.Phase2 = xTestLegacy.Watts_B;
                    xTest.Watts.Phase3 = xTestLegacy.Watts_C;

                    xTest.Va.Phase1 = xTestLegacy.VA_A;
                    xTest.Va.Phase2 = xTestLegacy.VA_B;
                    xTest.Va.Phase3 = xTestLegacy.VA_C;

                    xTest.Var.Phase1 = xTestLegacy.VAR_A;
                    xTest.Var.Phase2 = xTestLegacy.VAR_B;
                    xTest.Var.Phase3 = xTestLegacy.VAR_C;

                    xTest.WattHours = xTestLegacy.Wh;
                    xTest.VaHours = xTestLegacy.VAh;
                    xTest.VarHours = xTestLegacy.VARh;

                    xTest.PercentRegistration = xTestLegacy.PercentRegistration;
                    // Any nonzero stored value counts as passed.
                    xTest.Passed = xTestLegacy.Passed != 0;
                }
            }

            /// <summary>
            /// Builds one burden-measurement builder per row. Each builder is added to the target
            /// only after all of its fields are set.
            /// </summary>
            private void CopyTo(IEnumerable<PTBurdenMeasureMasterRow> from, ICollection<PtBurdenMeasure.Builder> to)
            {
                Trace.WriteLine($"Found {from.Count()} CT Burden Measurements...");
                foreach(var xTestLegacy in from)
                {
                    // The nested initializers for Voltage, Current and Burden assign into the
                    // objects the builder already holds rather than replacing them.
                    var _ = new PtBurdenMeasure.Builder
                            {
                                Id = xTestLegacy.PTBurdenMeasureMaster_Key,
                                Created = xTestLegacy.DateTime,
                                TestGroupId = xTestLegacy.DateTime.ToFileTimeUtc(),
                                WireLengthUnits = (WireLength)xTestLegacy.WireLengthUnits,
                                WireDiameterUnits = (WireDiameter)xTestLegacy.WireDiameterUnits,
                                Voltage =
                                {
                                    Phase1 = xTestLegacy.VoltageA,
                                    Phase2 = xTestLegacy.VoltageB,
                                    Phase3 = xTestLegacy.VoltageC
                                },
                                Current =
                                {
                                    Phase1 = xTestLegacy.CurrentA,
                                    Phase2 = xTestLegacy.CurrentB,
                                    Phase3 = xTestLegacy.CurrentC
                                },
                                Burden =
                                {
                                    Phase1 = xTestLegacy.BurdenA,
                                    Phase2 = xTestLegacy.BurdenB,
                                    Phase3 = xTestLegacy.BurdenC
                                }
                            }; 
                    // An exception while reading a phase's wire resistance is caught and that
                    // phase is set to null, so one unreadable value does not abort the row. The
                    // wire length and diameter reads below have no such guard.
                    try { _.WireResistance.Phase1 = xTestLegacy.WireResistanceA; }
                    catch { _.WireResistance.Phase1 = null; }
                    try { _.WireResistance.Phase2 = xTestLegacy.WireResistanceB; }
                    catch { _.WireResistance.Phase2 = null; }
                    try { _.WireResistance.Phase3 = xTestLegacy.WireResistanceC; }
                    catch { _.WireResistance.Phase3 = null; }
                    _.WireLength.Phase1 = xTestLegacy.WireLengthA;
                    _.WireLength.Phase2 = xTestLegacy.WireLengthB;
                    _.WireLength.Phase3 = xTestLegacy.WireLengthC;
                    _.WireDiameter.Phase1 = xTestLegacy.WireDiameterA;
                    _.WireDiameter.Phase2 = xTestLegacy.WireDiameterB;
                    _.WireDiameter.Phase3 = xTestLegacy.WireDiameterC;
                    to.Add(_);
                }
            }

            /// <summary>
            /// Groups phantom-load rows by MeterTestGroup_Key and produces one group builder
            /// holding one test builder per row. Setups are looked up through the EF Core context.
            /// </summary>
            private void CopyTo(
                IEnumerable<MeterTestMasterRow> from,
                ICollection<PhantomLoadTestGroup.Builder> to,
                TordeniaDbContext dbCtx,
                ServiceDescription? currentDescription = null)
            {
                // GroupBy keeps groups in the order their keys first appear in the source.
                foreach(var xTestGroups in from.Where(x => x.IsPhantomLoad()).GroupBy(x => x.MeterTestGroup_Key))
                {
                    var _ = new PhantomLoadTestGroup.Builder();
                    _.Id = xTestGroups.Key;
                    try
                    {
                        // The setup key is read from the group's first row only, on the assumption
                        // that every row in the group shares it.
                        var xGroupId = xTestGroups.First().PhantomLoadSetup_Key;
                        // A missing setup is turned into an exception, but the empty catch below
                        // swallows it and any other exception too. The group is then kept with
                        // Setup left unset.
                        _.Setup = dbCtx.PhantomLoadSetups.Find(xGroupId) ??
                            throw new MissingEntityException<PhantomLoadSetup>(xGroupId);
                    }
                    catch(Exception)
                    {
                    } // no setup - allow for a "Nill" setup applied for testing typ 10 (ABC)
                    // The group is added before its tests are filled, so a later throw leaves it
                    // in the target partly built.
                    to.Add(_);
                    foreach(var xTestLegacy in xTestGroups)
                    {
                        var xTest = new PhantomLoadTest.Builder();
                        _.Tests.Add(xTest);
                        // TestIndex is narrowed to int by an explicit cast.
                        xTest.TestIndex = (int)xTestLegacy.TestIndex;
                        xTest.Id = xTestLegacy.MeterTestMaster_Key;
                        xTest.Created = xTestLegacy.TimeTestBegan;
                        xTest.Finished = xTestLegacy.TimeTestSaved;
                        xTest.TestTime = TimeSpan.FromSeconds(xTestLegacy.TestSeconds);
                        xTest.EnergyMode = (EnergyMode)xTestLegacy.EnergyTestMode;
                        xTest.PulsesActual = xTestLegacy.PulseCount;
                        xTest.Kt = System.Math.Round(xTestLegacy.Kt, KT_ROUND_ERROR);
                        xTest.ExternalPulseCount = xTestLegacy.ExternalPulseCount;
                        xTest.UseInternalPulser = xTestLegacy.UseInternalPulser != 0;

                        // The test details: interval test / phantom load / polyphase / and customer load
                        try
                        {
                            // Any failure while reading or copying the interval detail is
                            // swallowed. The test then keeps only the values set from the master
                            // row.
                            var xTestDetailRows = xTestLegacy.GetMeterTestIntervalDetailRows();

                            // Copy test results from the legacy data set
                            xTestDetailRows.First().CopyTo(xTest);
                        }
                        catch
                        {
                        }

                        // Copy the basic test core
                        xTestLegacy.GetBasicTestDataRows().First().CopyTo(xTest, xTest.Duration, currentDescription);

                        // copy setup data if possible
                        try
                        {
                            // Setup rows are numbered one higher than master rows, so a master
                            // TestIndex of 0 matches the setup test whose TestIndex is 1. First()
                            // throws InvalidOperationException when no setup row matches.
                            var xTestSetup =
                                xTestLegacy.PhantomLoadSetupRow.GetPhantomLoadTestRows()
                                           .First(x => x.TestIndex == (xTestLegacy.TestIndex + 1) /* converting */);
                            xTest.Label = xTestSetup.Label;
                            xTest.Phases = Enum.Parse<PhaseSet>(xTestSetup.Phase);
                            // Voltage is stored as text and parsed with the invariant culture.
                            // Text that does not parse leaves DriveVoltage unchanged instead of
                            // failing.
                            if(double.TryParse(xTestSetup.Voltage, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var xVolts)) xTest.DriveVoltage = xVolts;
                            xTest.DriveCurrent = xTestSetup.Current;
                            xTest.DrivePowerFactor = xTestSetup.CurrentPF;
                            // The lead flag is true only when LeadLag equals PF_LEAD. Any other
                            // value is treated as lag.
                            xTest.DrivePfLead = xTestSetup.LeadLag == PF_LEAD;
                            xTest.DriveRotation = Enum.Parse<PhaseRotation>(xTestSetup.Rotation);
                            xTest.DriveDeliver = xTestSetup.EnergyDeliveredOrReceived == DIRECTION_DELIVER;

                            // TestTime and EnergyMode from the setup replace the values copied
                            // from the master row above.
                            xTest.TestTime = TimeSpan.FromSeconds(xTestSetup.Time);
                            xTest.EnergyMode = (EnergyMode)xTestSetup.EnergyTestMode;
                        }
                        catch(InvalidOperationException)
                        {
                            // Only InvalidOperationException becomes MissingEntityException,
                            // carrying the setup key and the one-based setup index. The
                            // ArgumentException that Enum.Parse raises for unknown text propagates
                            // unchanged.
                            throw new MissingEntityException<PhantomLoadTest>(
                                                              xTestLegacy.PhantomLoadSetup_Key,
                                                              xTestLegacy.TestIndex + 1);
                        }
                    }
                }
            }
        }
    }
}
