/*
 * Runs a current-transformer burden measurement on one phase through the test device and, when a
 * session record is open, copies that phase's measured values into the record's builder.
 * SetMasterTestRecord marks which phases exist from the service's CT primary labels before the
 * base class takes the record. DoTestAsync starts the device call, clears the phase display while
 * the call runs, then shows the result and stores it.
 */
using System.Threading.Tasks;

using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.Entities.Tests.TransformerTests;
using ObveDex.Data.EfCore;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using System;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Models;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests;

public class CtBurdenMeasureViewModel : TransformerBurdenMeasureViewModel<CtBurdenMeasure, CtBurdenMeasure.Builder>
{
    /// <summary>
    /// The parameterless constructor chains to the main one with the shared Singleton instances of
    /// DummyTestDb, DummyDialogService and DummyPm3302Client.
    /// </summary>
    public CtBurdenMeasureViewModel()
     : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
    {

    }

    public CtBurdenMeasureViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302TransformerBurdenMeasureProvider provider)
     : base(dbCtx, dialogProvider, provider)
    {

    }

    public override void SetMasterTestRecord(OpenMasterTestRecord mtr)
    {
        // A phase counts as present only when its CT primary label is non-zero. The flags are
        // copied before the base call, so they are already set when the base class handles the
        // record.
        hasPhase.Copy(mtr.SiteVersion.ServiceDescription.CtPrimaryLabels, x => x != 0);
        base.SetMasterTestRecord(mtr);
    }


    protected override async Task DoTestAsync(PhaseIndex phaseIdx)
    {
        TestStatus = TestStatus.InProgress;

        // The device call is started before ResetPhase, so the phase is cleared while the
        // measurement is in flight. Wire length and diameter are read for the tested phase only.
        var cliTask = testProvider.StartCtBurdenMeasureAsync(phaseIdx, WireLengths[phaseIdx], WireDiameters[phaseIdx]);
        ResetPhase(phaseIdx);

        var result = await cliTask;

        SetPhase(phaseIdx, result);


        //store test data if we're testing with a record association
        if (RecordBuilder is not null)
        {
            // Each builder array slot is indexed by the tested phase, so the values of other
            // phases stay as they were. Note the field mapping: TotalBurden goes into Burden, and
            // WireBurden goes into WireResistance.
            RecordBuilder.Voltage[phaseIdx] = result.Voltage;
            RecordBuilder.Current[phaseIdx] = result.Current;
            RecordBuilder.Burden[phaseIdx] = result.TotalBurden;
            RecordBuilder.WireResistance[phaseIdx] = result.WireBurden;
            RecordBuilder.WireLength[phaseIdx] = result.WireLength;
            RecordBuilder.WireDiameter[phaseIdx] = result.WireDiameter;
        }

        TestStatus = TestStatus.Complete;
    }

    /// <summary>
    /// The builder is created on the open master record under the current TestSessionId, so
    /// MasterTestRecord must already be set.
    /// </summary>
    protected override CtBurdenMeasure.Builder GetRecordBuilder()
        => MasterTestRecord.AddCtBurdenMeasure(TestSessionId);
}
