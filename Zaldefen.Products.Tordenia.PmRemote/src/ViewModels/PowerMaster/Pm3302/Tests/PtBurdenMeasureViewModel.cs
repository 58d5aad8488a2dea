/*
 * Measures the burden on each potential transformer phase. When a master test record is set,
 * phases are enabled from the site's PT primary labels. Each phase measurement sends that phase's
 * wire length and diameter to the provider and shows the result. If a record builder exists, it
 * also stores voltage, current, total burden, wire resistance, length and diameter for that phase.
 * GetRecordBuilder adds a PT burden entry for the current test session.
 */
using ObveDex.Data.Entities.Tests.TransformerTests;
using ptb = ObveDex.Data.Entities.Tests.TransformerTests.PtBurdenMeasure;
using Zaldefen.Common.Util;
using ObveDex.Model;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.EfCore;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public class PtBurdenMeasureViewModel : TransformerBurdenMeasureViewModel<ptb, ptb.Builder>
    {
        public PtBurdenMeasureViewModel() : this(Singleton<DummyTestDb>.Instance, Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
        { }

        public PtBurdenMeasureViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider, I3302TransformerBurdenMeasureProvider provider) : base(dbCtx, dialogProvider, provider)
        { }

        public override void SetMasterTestRecord(ObveDex.Data.Entities.Tests.OpenMasterTestRecord mtr)
        {
            // A phase counts as present when its PT primary label is not None; this runs before
            // the base call.
            hasPhase.Copy(mtr.SiteVersion.ServiceDescription.PtPrimaryLabels, x => x != MeteredPhase.None);
            base.SetMasterTestRecord(mtr);
        }
        
        protected override async Task DoTestAsync(PhaseIndex phaseIdx)
        {
            TestStatus = TestStatus.InProgress;
            // The request is issued before the phase display is cleared, so clearing the display
            // does not delay the measurement.
            var task = testProvider.StartPtBurdenMeasureAsync(phaseIdx, WireLengths[phaseIdx], WireDiameters[phaseIdx]);
            ResetPhase(phaseIdx);
            var result = await task;
            SetPhase(phaseIdx, result);

            // Without a builder the result is shown but not recorded.
            if (RecordBuilder != null) {
                RecordBuilder.Voltage[phaseIdx] = result.Voltage;
                RecordBuilder.Current[phaseIdx] = result.Current;
                RecordBuilder.Burden[phaseIdx] = result.TotalBurden;
                // The record stores the result's wire burden under WireResistance.
                RecordBuilder.WireResistance[phaseIdx] = result.WireBurden;
                RecordBuilder.WireLength[phaseIdx] = result.WireLength;
                RecordBuilder.WireDiameter[phaseIdx] = result.WireDiameter;
            }
            TestStatus = TestStatus.Complete;
        }

        protected override ptb.Builder GetRecordBuilder() => MasterTestRecord.AddPtBurdenMeasure(TestSessionId);
    }
}
