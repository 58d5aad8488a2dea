/*
 * Adds typed result slots and retest commands for each phase on top of the shared transformer-test
 * logic. Derived tests call ResetPhase when a measurement starts and SetPhase with its result. A
 * phase's retest command is enabled only when that slot holds a result and no test is in progress.
 * Retests go through TestPhaseAsync, and their exceptions are swallowed here; ResetValues clears
 * all three slots along with the base state.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Zaldefen.Common.Util;
using ObveDex.Data.Entities.Sites.Components;
using ObveDex.Data.Entities.Tests;
using ObveDex.Data.EfCore;
using ObveDex.Model;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.Data;
using Zaldefen.Products.Tordenia.PmRemote.Models;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote;
using ObveDex.Mvvm.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests
{
    /// <summary>
    /// T is the result type shown for each phase.
    /// </summary>
    public abstract class TransformerTestViewModel<T> : TransformerTestViewModel
    {
        #region Public Command Declarations

        /// <summary>
        /// One retest command per phase, bound by the view and read-only after construction.
        /// </summary>
        private readonly IRelayCommand retestCommand1;
        public System.Windows.Input.ICommand RetestCommand1
        {
            get { return this.retestCommand1; }
        }
        private readonly IRelayCommand retestCommand2;
        public System.Windows.Input.ICommand RetestCommand2
        {
            get { return this.retestCommand2; }
        }
        private readonly IRelayCommand retestCommand3;
        public System.Windows.Input.ICommand RetestCommand3
        {
            get { return this.retestCommand3; }
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Null, the default, means the phase has no result, which also disables its retest
        /// command.
        /// </summary>
        private T phaseResult1;
        public T PhaseResult1
        {
            get => this.phaseResult1;
            private set => this.SetProperty(ref this.phaseResult1, value);
        }

        private T phaseResult2;
        public T PhaseResult2
        {
            get => this.phaseResult2;
            private set => this.SetProperty(ref this.phaseResult2, value);
        }

        private T phaseResult3;
        public T PhaseResult3
        {
            get => this.phaseResult3;
            private set => this.SetProperty(ref this.phaseResult3, value);
        }

        /// <summary>
        /// Typed as object so each derived test can store its own accuracy-class type; an entry may
        /// be null.
        /// </summary>
        protected readonly ObservablePhaseValueSet<object> accuracyClasses = new ObservablePhaseValueSet<object>();
        public IReadOnlyPhaseValueSet<object> AccuracyClasses => this.accuracyClasses;

        #endregion

        #region Constructor

        public TransformerTestViewModel(TordeniaDbContext dbCtx, IDialogService dialogProvider)
            : base(dbCtx, dialogProvider)
        {
            // Errors are swallowed because TestPhaseAsync has already set TestStatus to Error
            // before rethrowing. CanExecute reads TestStatus and the phase result each time the
            // command is refreshed.
            retestCommand1 = new AsyncRelayCommand(
                async () =>
                {
                    try
                    {
                        await this.TestPhaseAsync(PhaseIndex.A);
                    }
                    catch
                    {
                        // Do nothing, error is shown in overlay.
                    }
                },
                () => (this.TestStatus != TestStatus.InProgress) && this.PhaseResult1 != null);
            retestCommand2 = new AsyncRelayCommand(
                async () =>
                {
                    try
                    {
                        await this.TestPhaseAsync(PhaseIndex.B);
                    }
                    catch
                    {
                        // Do nothing, error is shown in overlay.
                    }
                },
                () => (this.TestStatus != TestStatus.InProgress) && this.PhaseResult2 != null);
            retestCommand3 = new AsyncRelayCommand(
                async () =>
                {
                    try
                    {
                        await this.TestPhaseAsync(PhaseIndex.C);
                    }
                    catch
                    {
                        // Do nothing, error is shown in overlay.
                    }
                },
                () => (this.TestStatus != TestStatus.InProgress) && this.PhaseResult3 != null);

            // CanExecute is refreshed on every TestStatus change, and the status changes around
            // each test. A result set during a test therefore shows in the button state once the
            // status changes again.
            this.RegistercommandForRefreshOnTestStatusChange(this.retestCommand1);
            this.RegistercommandForRefreshOnTestStatusChange(this.retestCommand2);
            this.RegistercommandForRefreshOnTestStatusChange(this.retestCommand3);
        }

        #endregion

        /// <summary>
        /// Clearing the results also disables all three retest commands at their next refresh.
        /// </summary>
        public override void ResetValues()
        {
            base.ResetValues();
            this.PhaseResult1 = default;
            this.PhaseResult2 = default;
            this.PhaseResult3 = default;
        }

        /// <summary>
        /// Any index other than the three phases is ignored.
        /// </summary>
        protected void SetPhase(PhaseIndex phase, T data)
        {
            switch (phase)
            {
                case PhaseIndex.A:
                    this.PhaseResult1 = data; break;
                case PhaseIndex.B:
                    this.PhaseResult2 = data; break;
                case PhaseIndex.C:
                    this.PhaseResult3 = data; break;
            }
        }

        /// <summary>
        /// Clears the slot to default, which is null for a reference-type T.
        /// </summary>
        protected void ResetPhase(PhaseIndex phase)
        {
            this.SetPhase(phase, default);
        }

    }

}
