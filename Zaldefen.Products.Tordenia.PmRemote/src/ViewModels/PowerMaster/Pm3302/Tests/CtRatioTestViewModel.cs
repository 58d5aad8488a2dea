/*
 * Runs a CT ratio test on one phase and saves the result as a new record in the open session,
 * inside a database transaction. Probe detection decides simultaneous mode and records which
 * primary and secondary probe sits on each phase, so the saved record can name them. The master
 * record supplies the phase set and the per-phase CT accuracy classes. DoTestAsync starts the
 * device test, shows its result and warns about any reported error flags. It then writes one
 * detail row per ratio point and commits; any failure rolls the whole record back and is rethrown.
 */
using Microsoft.EntityFrameworkCore;

using OxyPlot;

using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.EfCore;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Model;
using ObveDex.Mvvm.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;

public class CtRatioTestViewModel : TransformerTestViewModel<IEnumerable<TransformerRatioTestPhaseResult>>
{
    private readonly I3302TransformerTestProvider testProvider;
    /// <summary>
    /// These are filled by SetSimultaneousModeFromProbes and read in DoTestAsync to name the probe
    /// assets. A phase with no entry leaves the asset name null.
    /// </summary>
    private readonly ObservablePhaseValueSet<IProbeChannelDefinition> primaryProbes = new();
    private readonly ObservablePhaseValueSet<IProbeChannelDefinition> secondaryProbes = new();

    private ICtRatioTestSetup setup;
    public ICtRatioTestSetup Setup
    {
        get => setup;
        set => this.SetProperty(ref setup, value);
    }
    public CtAccuracyClass DefaultAccuracyClass { get; }

    /// <summary>
    /// Design time initializer
    /// </summary>
    public CtRatioTestViewModel()
     : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
    {

    }

    public CtRatioTestViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302TransformerTestProvider provider)
    : base(dbCtx, dialogProvider)
    {
        this.testProvider = provider;

        // EF Core Find looks the class up by its key "0.3" and returns null when no such row
        // exists.
        DefaultAccuracyClass = dbCtx.CurrentTransformerAccuracyClasses.Find("0.3");
    }

    public override bool SetSimultaneousModeFromProbes(IProbeChannelList probes)
    {
        // The flag starts true and is ANDed once per tested phase. Simultaneous mode holds only if
        // both the primary and secondary probe are detected on every phase in TestPhases. For
        // example, with Phase1 and Phase2 tested and Pib undetected, the result is false. With no
        // tested phases it stays true.
        var simul = true;
        foreach (var p in TestPhases)
        {
            switch (p)
            {
                case PhaseIndex.A:
                    simul &= probes.PiaStatus.Detected && probes.SiaStatus.Detected;
                    break;
                case PhaseIndex.B:
                    simul &= probes.PibStatus.Detected && probes.SibStatus.Detected;
                    break;
                case PhaseIndex.C:
                    simul &= probes.PicStatus.Detected && probes.SicStatus.Detected;
                    break;
            }
        }

        // Probe statuses are stored for all three phases, whether or not each phase is tested.
        primaryProbes.Phase1 = probes.PiaStatus;
        primaryProbes.Phase2 = probes.PibStatus;
        primaryProbes.Phase3 = probes.PicStatus;

        secondaryProbes.Phase1 = probes.SiaStatus;
        secondaryProbes.Phase2 = probes.SibStatus;
        secondaryProbes.Phase3 = probes.SicStatus;
        

        SimultaneousMode = simul;
        return simul;
    }

    public override void SetMasterTestRecord(OpenMasterTestRecord mtr)
    {
        // A phase exists only when its CT primary label is non-zero, and this is set before the
        // base class handles the record.
        hasPhase.Copy(mtr.SiteVersion.ServiceDescription.CtPrimaryLabels, x => x != 0);
        base.SetMasterTestRecord(mtr);
        // The class ends up null when the phase has no transformer or the transformer has no asset.
        accuracyClasses.Phase1 = mtr.SiteVersion.CurrentTransformers.Phase1?.Asset?.AccuracyClass;
        accuracyClasses.Phase2 = mtr.SiteVersion.CurrentTransformers.Phase2?.Asset?.AccuracyClass;
        accuracyClasses.Phase3 = mtr.SiteVersion.CurrentTransformers.Phase3?.Asset?.AccuracyClass;
    }

    protected override async Task DoTestAsync(PhaseIndex phaseIdx)
    {
        // Record creation and SaveChanges share one transaction, so any failure before Commit
        // leaves nothing from this test in the database.
        using var transaction = dbCtx.Database.BeginTransaction();
        try
        {
            TestStatus = TestStatus.InProgress;

            // Setup must be assigned before a test runs. The device call starts before ResetPhase,
            // so the display clears while the test is in flight.
            var cliTask = testProvider.StartCtRatioTestAsync(phaseIdx, Setup.Wraps, Setup.TestMode, Setup.MaxBurden);
            ResetPhase(phaseIdx);


            var data = await cliTask;

            SetPhase(phaseIdx, data);

            // The record is added only after the device returns data, so a failed device call
            // creates no record.
            var testData = MasterTestRecord.AddCtRatioTest(TestSessionId);

            // The warning dialog is awaited, so saving waits until the user dismisses it. The
            // record is still saved when flags are set.
            if (data.Flags != I3302TransformerTestProvider.TransformerTestResult.OK)
            {
                //errors occurred, need to provide messages
                var messages = String.Join("\n", data.Flags.GetLocalizedErrors());
                messages = Strings.ErrStr_Trans + "\n" + messages;
                await dialogProvider.ShowMessage(messages, Strings.DlgTitle_Warn);
            }
           
            testData.Phase = phaseIdx;
            // The probe names come from the last SetSimultaneousModeFromProbes call, indexed by
            // the tested phase.
            testData.PrimaryProbe.Asset = primaryProbes[phaseIdx]?.Name;
            testData.SecondaryProbe.Asset = secondaryProbes[phaseIdx]?.Name;
            // One detail row is created per result point, mapping AddedBurden to Burden and
            // PhaseError to PhaseShift.
            foreach (var ratio in data)
            {
                var detail = new CtRatioTestDetail()
                {
                    Burden = ratio.AddedBurden,
                    Primary = ratio.Primary,
                    Secondary = ratio.Secondary,
                    PhaseShift = ratio.PhaseError,
                    Ohms = 0
                };
                testData.Details.Add(detail);
                // The detail is explicitly marked Added, so SaveChanges inserts it as a new row.
                dbCtx.Entry(detail).State = EntityState.Added;
            }

            // Build runs before SaveChanges, so whatever it finalizes on the record is included in
            // the save.
            testData.Build();
            dbCtx.SaveChanges();
           
            TestStatus = TestStatus.Complete;
            transaction.Commit();
        }
        catch (Exception ex)
        {
            // The rollback discards everything this test wrote before the exception is passed on
            // to the caller.
            transaction.Rollback();

            throw;
        }
    }
}
