/*
 * Runs one overall energy test from setup to saved result. SetMasterTestRecord must be called
 * first: it fills the voltage, current and per-phase labels from the site's service description,
 * and RunTestAsync later reads MasterTestRecord. RunTestAsync adds an overall record and fills it
 * from the test parameters and the stored measure-mode settings. It then subscribes a local
 * handler to the provider's update event, starts the test and waits on a reset event that the
 * handler sets. The handler and the method share two things, the record and the wait handle; once
 * the final update has set the handle, the record is built and saved.
 */
using Zaldefen.Common.Data;
using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Sites;
using ObveDex.Data.Entities.Sites.Services;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Math;
using ObveDex.Model;
using ObveDex.Data.Entities.Tests.MeterTests;
using System;
using System.Threading;
using System.Threading.Tasks;
using static Zaldefen.Products.Tordenia.PmRemote.Properties.Resources;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    /// <summary>
    /// Presents options and manages states for an overall energy measurement for a revenue
    /// meter on a PowerMaster Pm3302 meter testing system.
    /// </summary>
    public class OverallTestViewModel : MeterTestViewModel
    {
        #region Fields
        // ----------------------------------------

        private readonly I3302MeterTestProvider meterTestProvider;

        #endregion
        #region Constructors
        // ----------------------------------------


        /// <summary>
        /// Initializes a new instance of the <see cref="OverallTestViewModel"/> class.
        /// </summary>
        public OverallTestViewModel() : this(Singleton<DummyTestDb>.Instance,
            Singleton<DummyDialogService>.Instance,
            Singleton<DummyPm3302Client>.Instance) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OverallTestViewModel"/> class.
        /// </summary>
        /// <param name="dbCtx">Context for access to the test database.</param>
        /// <param name="dialogProvider">An <see cref="IDialogService"/> implementation.</param>
        /// <param name="meterTestProvider">An interface to the meter/test system.</param>
        public OverallTestViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302MeterTestProvider meterTestProvider)
			   : base(dbCtx, dialogProvider)
        {
            this.meterTestProvider = meterTestProvider;
        }

        #endregion

        /********************************/

        #region Public Methods
        // ----------------------------------------


        /// <inheritdoc cref="MeterTestViewModel.SetMasterTestRecord(OpenMasterTestRecord)"/>
        public override void SetMasterTestRecord(OpenMasterTestRecord mtr)
        {
            base.SetMasterTestRecord(mtr);
            // get the service descriptor by reference distinct from testing input settings
            var sd = mtr.SiteVersion.ServiceDescription;
            //
            // Setup the element groups with results in measured quantities (V & A)
            voltageLabels.Copy(sd.PtSecondaryLabels, PhaseDesignator.GetSecondaryVoltage);
            // Voltage groups use the PT secondary labels and current groups use the CT primary
            // labels, so results are shown in the quantities actually measured.
            currentLabels.Copy(sd.CtPrimaryLabels, PhaseDesignator.GetPrimaryCurrent);
            //
            // Setup sample phase labels
            if (sd.CtPrimaryLabels.Phase1 != MeteredPhase.None) phaseLabels.I1 = sd.CtPrimaryLabels.Phase1.GetAnsiCurrentLabel(true);
            // A phase whose metered phase is none keeps whatever label it already had, so
            // unmetered phases are never relabelled.
            if (sd.CtPrimaryLabels.Phase2 != MeteredPhase.None) phaseLabels.I2 = sd.CtPrimaryLabels.Phase2.GetAnsiCurrentLabel(true);
            if (sd.CtPrimaryLabels.Phase3 != MeteredPhase.None) phaseLabels.I3 = sd.CtPrimaryLabels.Phase3.GetAnsiCurrentLabel(true);
            // Voltage labels are only assigned when the PT primary phase is metered, but the label
            // text comes from the matching PT secondary phase.
            if (sd.PtPrimaryLabels.Phase1 != MeteredPhase.None) phaseLabels.V1 = sd.PtSecondaryLabels.Phase1.GetAnsiVoltageLabel(false);
            if (sd.PtPrimaryLabels.Phase2 != MeteredPhase.None) phaseLabels.V2 = sd.PtSecondaryLabels.Phase2.GetAnsiVoltageLabel(false);
            if (sd.PtPrimaryLabels.Phase3 != MeteredPhase.None) phaseLabels.V3 = sd.PtSecondaryLabels.Phase3.GetAnsiVoltageLabel(false);
        }


        #endregion
        #region Tests
        // ----------------------------------------

		/// <inheritdoc cref="MeterTestViewModel.RunTestAsync"/>
        protected override async Task RunTestAsync()
        {
            TestStatus = TestStatus.InProgress;
            // The measurement modes below are read from the stored settings when the test starts,
            // so later changes to those settings do not alter this record.
            var record = MasterTestRecord.AddOverall();
            record.Kt = TestParameters.Kt;
            record.EnergyMode = TestParameters.EnergyTestMode;
            record.VMode = Settings.Default.MeasureModeV;
            record.IMode = Settings.Default.MeasureModeI;
            record.PFMode = Settings.Default.MeasureModePF;
            record.WattMode = Settings.Default.MeasureModeP;
            record.VaMode = Settings.Default.MeasureModeS;
            record.VarMode = Settings.Default.MeasureModeQ;
            record.VarSysMode = Settings.Default.MeasureModeQsys;
            record.TestTime = TestParameters.TestTime;
            record.UseInternalPulser = TestParameters.UseInternalPulser;

            // The event starts unsignaled and is disposed when the method returns, which is after
            // the finally block has unsubscribed the handler.
            using var testWaitHandle = new ManualResetEvent(false);
            // Runs on whatever thread raises MeterDataUpdate. Every update overwrites the record's
            // values, so the record always holds the latest readings.
            void ReceiveUpdate(object src, RegistrationDataUpdateMessage msg)
            {
                UpdateRegistrationValues(msg.Content);
                msg.Content.CopyToRecord(record);
                // These system totals are assigned after CopyToRecord, so they are the values the
                // record keeps for these properties.
                record.WattHours = msg.Content.WhSystem;
                record.VaHours = msg.Content.VahSystem;
                record.VarHours = msg.Content.VarhSystem;
                // complete the test when the message tells us we're done
                if (msg.IsFinal)
                {
                    // The finish time is the local clock at the moment the final message is
                    // handled, not a time supplied by the meter.
                    record.Finished = DateTimeOffset.Now;
                    TimeRemaining = TimeSpan.Zero;
                    testWaitHandle.Set();
                }
            }
            try
            {
                // The handler is subscribed before the test starts so that no early updates are
                // missed.
                meterTestProvider.MeterDataUpdate += ReceiveUpdate;
                await meterTestProvider.StartOverallTestAsync(TestParameters.Kt, TestParameters);
                // WaitOne blocks a thread-pool thread instead of the caller's thread. There is no
                // timeout, so this await completes only after an update with IsFinal has been
                // handled.
                await Task.Run(testWaitHandle.WaitOne);
                // Build runs only after the final readings are in the record, and SaveChangesAsync
                // then persists the record through the shared context.
                record.Build();
                await dbCtx.SaveChangesAsync();
                TestStatus = TestStatus.Complete;
            }
            catch (Exception ex)
            {
                // A failure while starting the test, building the record or saving it ends here;
                // it is traced and the status is set to Error.
                System.Diagnostics.Trace.TraceError($"{ex.GetType()}:  {ex.Message}");
                TestStatus = TestStatus.Error;
            }
            finally
            {
                // Runs on every path, so the provider stops calling the handler before the wait
                // handle is disposed.
                meterTestProvider.MeterDataUpdate -= ReceiveUpdate;
            }
        }
        #endregion
    }
}
