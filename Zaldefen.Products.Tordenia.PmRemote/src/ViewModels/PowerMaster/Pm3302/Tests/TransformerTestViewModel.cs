/*
 * Shared logic for transformer tests that run per phase or on all phases together. It tracks which
 * phases exist, which phase is running and whether simultaneous mode is on; derived classes supply
 * DoTestAsync, which drives the device and stores results. RunTestAsync handles a full run: in
 * simultaneous mode a single DoTestAsync call covers all phases, otherwise stepping is left to
 * TestNextPhaseCommand. TestPhaseAsync runs one phase and, when not in simultaneous mode, first
 * asks the operator to move the probe. SetMasterTestRecord rebuilds TestPhases from hasPhase, so
 * derived classes set hasPhase before calling it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zaldefen.Common.Util;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using ObveDex.Data.EfCore;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Mvvm.Model;
using ObveDex.Model;
using Microsoft.EntityFrameworkCore;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    public abstract partial class TransformerTestViewModel : TestBaseViewModel
    {
        #region Public Command Declarations

        /// <summary>
        /// Redoes the whole test; its CanExecute is refreshed whenever TestStatus changes.
        /// </summary>
        private readonly IRelayCommand retestAllCommand;
        public System.Windows.Input.ICommand RetestAllCommand
        {
            get { return this.retestAllCommand; }
        }

        /// <summary>
        /// Assigned from outside. It must be set before a sequential run, because RunTestAsync
        /// calls NotifyCanExecuteChanged on it.
        /// </summary>
        private IRelayCommand testNextPhaseCommand;
        public IRelayCommand TestNextPhaseCommand
        {
            get => this.testNextPhaseCommand;
            set => this.SetProperty<IRelayCommand>(ref this.testNextPhaseCommand, value);
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// All phases start as present; SetMasterTestRecord in derived classes may clear some of
        /// them.
        /// </summary>
        protected readonly ObservablePhaseValueSet<bool> hasPhase = new ObservablePhaseValueSet<bool>
        {
            Phase1 = true,
            Phase2 = true,
            Phase3 = true
        };
        public IReadOnlyPhaseValueSet<bool> HasPhase => this.hasPhase;

        /// <summary>
        /// Per-phase busy flags for the view, set by RunTestAsync and TestPhaseAsync.
        /// </summary>
        protected readonly ObservablePhaseValueSet<bool> inProgress = new ObservablePhaseValueSet<bool>()
        {
            Phase1 = false,
            Phase2 = false,
            Phase3 = false
        };
        public IReadOnlyPhaseValueSet<bool> InProgress => this.inProgress;

        private bool simultaneousMode;
        public bool SimultaneousMode { get => simultaneousMode; set => SetProperty(ref simultaneousMode, value); }
        
        /// <summary>
        /// Empty until SetMasterTestRecord runs, so probe checks and simultaneous runs cover no
        /// phases before then.
        /// </summary>
        protected IReadOnlyList<PhaseIndex> TestPhases { get; private set; } = Array.Empty<PhaseIndex>();

        #endregion

        #region Constructor

        public TransformerTestViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider)
            : base(dbCtx, dialogProvider)
        {

            this.retestAllCommand = new AsyncRelayCommand(this.RedoTestAsync, this.CanRetest);
            this.testNextPhaseCommand = new AsyncRelayCommand(this.TestNextPhaseAsync, this.CanTestNextPhase);
            this.RegistercommandForRefreshOnTestStatusChange(this.testNextPhaseCommand);

            this.RegistercommandForRefreshOnTestStatusChange(this.retestAllCommand);
        }

        #endregion
        /// <summary>
        /// By default simultaneous mode is never allowed; overrides decide from the probes.
        /// </summary>
        public virtual bool SetSimultaneousModeFromProbes(IProbeChannelList probes)
        {
            // Primaries are not connected in this mode
            SimultaneousMode = false;
            return false;
        }

        protected abstract Task DoTestAsync(PhaseIndex phaseIdx);

        /// <summary>
        /// In simultaneous mode all present phases are flagged busy, and one DoTestAsync call with
        /// Phase1 stands for all of them. The flags are then cleared and a beep plays if audio
        /// feedback is enabled. If DoTestAsync throws, the flags stay set and the base run is
        /// skipped.
        /// </summary>
        protected override async Task RunTestAsync()
        {
            if(SimultaneousMode)
            {
                foreach (PhaseIndex phase in this.TestPhases)
                {
                    inProgress[phase] = true;
                }
                await DoTestAsync(PhaseIndex.A);
                // Phase A is measured; TestNextPhaseCommand goes on with the phases after it.
                nextPhase = TestPhases.Contains(PhaseIndex.A) ? 1 : 0;
                foreach (PhaseIndex phase in this.TestPhases)
                {
                    inProgress[phase] = false;
                }
                if (Properties.Settings.Default.AudioFeedbackEnabled)
                {
                    ResourceLocator.SoundManager.PlaySound(SoundType.Pulse_Beep);
                }
            }
            else
            {
                // In sequential mode phases run one at a time through TestNextPhaseCommand, whose
                // enabled state is refreshed here.
                this.TestNextPhaseCommand.NotifyCanExecuteChanged();
            }
            await base.RunTestAsync();
        }

        /// <summary>
        /// Example: hasPhase of true, false, true gives TestPhases of Phase1 and Phase3, kept in
        /// phase order.
        /// </summary>
        public override void SetMasterTestRecord(ObveDex.Data.Entities.Tests.OpenMasterTestRecord mtr)
        {
            base.SetMasterTestRecord(mtr);
            List<PhaseIndex> phases = new List<PhaseIndex>();
            if(hasPhase.Phase1)
            {
                phases.Add(PhaseIndex.A);
            }
            if (hasPhase.Phase2)
            {
                phases.Add(PhaseIndex.B);
            }
            if (hasPhase.Phase3)
            {
                phases.Add(PhaseIndex.C);
            }
            TestPhases = phases;
        }

        public override void ResetValues()
        {
            base.ResetValues();
            nextPhase = 0;
        }

        /// <summary>
        /// Runs one phase outside a full run, for retests. On success the status held before the
        /// call is restored, so a retest does not leave the status at InProgress or Complete.
        /// </summary>
        public async Task TestPhaseAsync(PhaseIndex phaseIdx)
        {
            try
            {
                var ogStatus = this.TestStatus;
                // Setting InProgress disables the retest commands while the phase runs.
                this.TestStatus = TestStatus.InProgress;
                //Get operator to connect probe if not simultaneous
                if (!SimultaneousMode)
                {
                    // The message is awaited, so the test starts only after that call completes.
                    await dialogProvider.ShowMessage(FormatStrings.Dlg_PtCtMoveProbe.FormatWith(PowerPhaseUtilities.GetPhaseName(phaseIdx, StandardsBody.ANSI)), Strings.DlgTitle_Alert);
                }
                inProgress[phaseIdx] = true;
                //Override in derived class running provider and adding records to db
                await DoTestAsync(phaseIdx);
                if (Properties.Settings.Default.AudioFeedbackEnabled)
                {
                    ResourceLocator.SoundManager.PlaySound(SoundType.Pulse_Beep);
                }
                this.TestStatus = ogStatus;
            }
            catch 
            {
                // On failure the status becomes Error and the exception passes on to the caller.
                // The busy flag is cleared in finally either way.
                this.TestStatus = TestStatus.Error; 
                throw;
            }
            finally
            {
                inProgress[phaseIdx] = false;
            }
        }

        private bool CanRetest()
        {
            // Retest-all is offered only when TestStatus holds its default value and simultaneous
            // mode is off.
            return this.TestStatus == default(TestStatus) && !this.SimultaneousMode;
        }
    }

}
