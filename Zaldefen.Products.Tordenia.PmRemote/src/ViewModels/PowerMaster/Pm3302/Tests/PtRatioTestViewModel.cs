/*
 * Runs a voltage-transformer ratio test through the test provider, either for one phase or, in
 * simultaneous mode, for all phases in one call. It shows the result in that phase's slot and
 * writes a ratio-test record with one detail row inside a database transaction.
 * SetMasterTestRecord must run before any test: it fills hasPhase from the site's primary labels,
 * which the base class turns into TestPhases, and it loads each phase's accuracy class for
 * display. SetSimultaneousModeFromProbes checks probe detection for those phases and keeps the
 * primary probes, so each saved record can name the probe used.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using CommunityToolkit.Mvvm.Input;
using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.EfCore;
using ObveDex.Model;
using Zaldefen.Mvvm.Services.Dialog;
using 
    Zaldefen.Products.Tordenia
      .PmRemote
        .Models
          .PowerMaster
            .Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using ObveDex.Data.Entities.Tests.TransformerTests;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using ObveDex.Mvvm.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public class PtRatioTestViewModel : TransformerTestViewModel<TransformerRatioTestPhaseResult>
    {
        /// <summary>
        /// The hardware side that performs the ratio measurement; it is set once in the
        /// constructor.
        /// </summary>
        private readonly I3302TransformerTestProvider testProvider;

        /// <summary>
        /// Holds the primary voltage probe for each phase and is filled only by
        /// SetSimultaneousModeFromProbes. Until then a phase's entry may be null, and the saved
        /// record then gets no probe name.
        /// </summary>
        private readonly ObservablePhaseValueSet<IProbeChannelDefinition> primaryProbes = new ObservablePhaseValueSet<IProbeChannelDefinition>();

        /// <summary>
        /// The parameterless constructor wires design-time dummies for the database, the dialogs
        /// and the client.
        /// </summary>
        public PtRatioTestViewModel()
            : this(Singleton<DummyTestDb>.Instance
                , Singleton<DummyDialogService>.Instance
                , Singleton<DummyPm3302Client>.Instance)
        {
        }

        public PtRatioTestViewModel(TordeniaDbContext dbCtx
            , IDialogService dialogProvider
            , I3302TransformerTestProvider provider)
            : base(dbCtx, dialogProvider)
        {
            this.testProvider = provider;
        }

        /// <summary>
        /// Simultaneous mode needs both the primary and the secondary voltage probe detected on
        /// every phase under test. Example: with phases 1 and 2 in TestPhases, and PvA, SvA and PvB
        /// detected but SvB not, valid ends false. With no phases the loop does not run, so valid
        /// stays true.
        /// </summary>
        public override bool SetSimultaneousModeFromProbes(IProbeChannelList probes)
        {
            bool valid = true;
            foreach (PhaseIndex phase in this.TestPhases)
            {
                switch (phase)
                {
                    case PhaseIndex.A:
                        valid &= probes.PvaStatus.Detected && probes.SvaStatus.Detected; break;
                    case PhaseIndex.B:
                        valid &= probes.PvbStatus.Detected && probes.SvbStatus.Detected; break;
                    case PhaseIndex.C:
                        valid &= probes.PvcStatus.Detected && probes.SvcStatus.Detected; break;
                }
            }
            // These are stored whatever the outcome, so sequential tests also record the primary
            // probe of the tested phase.
            this.primaryProbes.Phase1 = probes.PvaStatus;
            this.primaryProbes.Phase2 = probes.PvbStatus;
            this.primaryProbes.Phase3 = probes.PvcStatus;

            this.SimultaneousMode = valid;
            return valid;
        }

        public override void SetMasterTestRecord(OpenMasterTestRecord mtr)
        {
            // Must come before the base call, because the base builds TestPhases from hasPhase. A
            // phase whose primary label is MeteredPhase.None is therefore left out of testing.
            this.hasPhase.Copy(mtr.SiteVersion.ServiceDescription.PtPrimaryLabels, x => x != MeteredPhase.None);
            base.SetMasterTestRecord(mtr);
            // The value is null when the phase has no transformer asset.
            this.accuracyClasses.Phase1 = mtr.SiteVersion.PotentialTransformers.Phase1.Asset?.AccuracyClass;
            this.accuracyClasses.Phase2 = mtr.SiteVersion.PotentialTransformers.Phase2.Asset?.AccuracyClass;
            this.accuracyClasses.Phase3 = mtr.SiteVersion.PotentialTransformers.Phase3.Asset?.AccuracyClass;
        }

        protected override async Task DoTestAsync(PhaseIndex phaseIdx)
        {

            // The transaction spans the save below, so a failure anywhere after this point rolls
            // back every row added for this test.
            using (IDbContextTransaction transaction = this.dbCtx.Database.BeginTransaction())
            {
                try
                {
                    // The test is started before ResetPhase clears the phase's old result, so the
                    // display is cleared while the measurement runs. The result is shown before
                    // anything is saved.
                    this.TestStatus = TestStatus.InProgress;

                    // Start Test
                    Task<IPtRatioTestResults> testTask = this.testProvider.StartPtRatioTestAsync(phaseIdx);

                    // Reset Controls
                    this.ResetPhase(phaseIdx);

                    // Wait on results
                    IPtRatioTestResults data = await testTask;

                    // Display results
                    this.SetPhase(phaseIdx, data.Result);

                    // Save data

                    var testData = this.MasterTestRecord.AddPtRatioTest(this.TestSessionId);

                    // Flags is a combined set: each raised error becomes one localized line, and
                    // the lines are shown under a heading as a single warning. The warning is
                    // awaited and saving continues afterwards, so a flagged result is still
                    // stored.
                    if (data.Flags != I3302TransformerTestProvider.TransformerTestResult.OK)
                    {
                        string report = string.Join("\n", data.Flags.GetLocalizedErrors());
                        report = Strings.ErrStr_Trans + "\n" + report;

                        await this.dialogProvider.ShowMessage(report, Strings.DlgTitle_Warn);
                    }

                    testData.Phase = phaseIdx;

                    // A null probe entry leaves Asset null.
                    testData.PrimaryProbe.Asset = this.primaryProbes[phaseIdx]?.Name;

                    // The device's PhaseError is stored as the detail's PhaseShift.
                    PtRatioTestDetail detail = new PtRatioTestDetail
                    {
                        Primary = data.Result.Primary,
                        Secondary = data.Result.Secondary,
                        PhaseShift = data.Result.PhaseError,
                    };
                    testData.Details.Add(detail);
                    // Marks the detail explicitly as new so that SaveChanges inserts it.
                    this.dbCtx.Entry(detail).State = EntityState.Added;

                    // Build is called before SaveChanges, so whatever it sets on the record is
                    // saved in the same transaction.
                    testData.Build();
                    this.dbCtx.SaveChanges();

                    // The status becomes Complete only after a successful save. When this runs
                    // through TestPhaseAsync, the status is afterwards set back to what it was
                    // before the retest.
                    this.TestStatus = TestStatus.Complete;
                    transaction.Commit();
                }
                catch(Exception ex)
                {
                    // Rollback discards the rows, and the exception is wrapped and rethrown.
                    // TestStatus therefore never reaches Complete, and callers such as
                    // TestPhaseAsync see the failure.
                    transaction.Rollback();
                    throw new Exception("Somthing went wrong while running a PT Test.", ex);
                }
            
            }
        }
    }
}
