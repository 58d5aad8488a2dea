/*
 * Acts as the navigation hub: each Goto method resolves a sub view model from the locator, hands
 * it the current master test record and the list of modified PL setups, subscribes its release,
 * confirm or cancel events to SubViewModel_ReleaseFocus, and then gives it focus. The command
 * predicates depend on three things: the client's connection, the current focus and
 * MasterTestRecord, so they are re-queried whenever connection or focus changes. A connection
 * change ends any running session, clears focus and drops the record. The Notify methods compare a
 * modified entity id with the loaded record and, on a match, reload the site in the background.
 */
using Avalonia.Collections;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using Zaldefen.Avalonia.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Tests;
using ObveDex.Model;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.Test;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Lab;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster
{
    public partial class PowerMasterRemoteViewModel : Zaldefen.Mvvm.ViewModel.NavigableViewModel
    {
        //Fields--------------------------------------------------------------------------
        public readonly IRelayCommand gotoIntegratedSiteTestCommand;
        public readonly IRelayCommand gotoTestSummaryCommand;
        public readonly IRelayCommand gotoSelectSiteCommand;
        public readonly IRelayCommand gotoCalVerificationCommand;
        public readonly IRelayCommand gotoSettingsCommand;
        public readonly IRelayCommand gotoSiteTestSelectionCommand;

        private readonly IDialogService dialogService;
        private readonly IViewModelLocator vmLocator;
        private readonly IPm3302Client client;
        private OpenMasterTestRecord masterTestRecord;
        /// <summary>
        /// Ids of PL setups reported modified while a record was loaded. Repeated reports for one
        /// id add it again. The integrated and individual test view models receive this list
        /// through DirtyPlSetups.
        /// </summary>
        private readonly AvaloniaList<long> dirtyPlSetups = new AvaloniaList<long>();

        //Constructors--------------------------------------------------------------------
        public PowerMasterRemoteViewModel(IDialogService dialogService,
            IViewModelLocator vmLocator,
            IPm3302Client client)
        {
            this.client = client;
            this.vmLocator = vmLocator;
            this.dialogService = dialogService;

            // Reuses the command owned by AnalyzerStatusViewModel, so both views trigger the same
            // connect logic.
            ConnectAnalyzerCommand = vmLocator.ResolveViewModel<AnalyzerStatusViewModel>().ConnectAnalyzerCommand;
            // These predicates read client.IsConnected, focus and the record. The commands only
            // refresh their enabled state when NotifyCanExecuteChanged is raised, as in the
            // handlers below.
            gotoIntegratedSiteTestCommand = new AsyncRelayCommand(GotoIntegratedSiteTestAsync, CanGotoIntegratedSiteTest);
            gotoTestSummaryCommand = new RelayCommand(GotoTestSummary, CanGotoTestSummary);
            gotoSelectSiteCommand = new AsyncRelayCommand(GotoSiteNavigationAsync, CanGotoSiteNavigation);
            gotoSettingsCommand = new AsyncRelayCommand(GotoSettingsAsync, CanGotoSettings);
            gotoSiteTestSelectionCommand = new AsyncRelayCommand(GotoTestSelection, CanGotoTestSelection);
            gotoCalVerificationCommand = new RelayCommand(GotoCalibrationVerification, CanGotoCalibrationVerification);

            // On a disconnect, the running session is ended before the warning is shown. The
            // message task is started but only awaited at the end, so command refresh, focus
            // clearing and record reset happen while the dialog is open.
            client.ConnectionStatusChanged += async (_, connected) =>
            {
                Task messageTask = Task.CompletedTask;
                if (!connected)
                {
                    if (MasterTestSessionService.SessionIsRunning)
                    {
                        MasterTestSessionService.EndSession();
                    }
                    messageTask = this.dialogService.ShowMessage(Strings.Dlg_AnalyzerDisconnect, Strings.DlgTitle_Alert);
                }
                Trace.WriteLine($"Analyzer Connection status changed:  {connected}");
                ThreadingUtils.SafeInvoke(this, () =>
                {
                    gotoIntegratedSiteTestCommand.NotifyCanExecuteChanged();
                    gotoSelectSiteCommand.NotifyCanExecuteChanged();
                    gotoCalVerificationCommand.NotifyCanExecuteChanged();
                    gotoSettingsCommand.NotifyCanExecuteChanged();
                    gotoSiteTestSelectionCommand.NotifyCanExecuteChanged();
                });
                ClearFocus();
                // Both connect and disconnect drop the record. This disables test summary and test
                // selection, whose predicates require a non-null record.
                MasterTestRecord = null;
                await messageTask;
            };

            // Calibration verification and settings are only allowed with no focused sub view
            // model, so their state must follow every focus change.
            FocusChanged += (_, _) => ThreadingUtils.SafeInvoke(this, () =>
            {
                gotoCalVerificationCommand.NotifyCanExecuteChanged();
                gotoSettingsCommand.NotifyCanExecuteChanged();
            });

            RegisterCommandPropertyDependency("Focus", GotoCalVerificationCommand);

        }

        //Properties----------------------------------------------------------------------
        public ICommand ConnectAnalyzerCommand { get; }

        public ICommand GotoIntegratedSiteTestCommand
        {
            get { return gotoIntegratedSiteTestCommand; }
        }

        public ICommand GotoTestSummaryCommand
        {
            get { return gotoTestSummaryCommand; }
        }

        public ICommand GotoSelectSiteCommand
        {
            get { return gotoSelectSiteCommand; }
        }

        public ICommand GotoCalVerificationCommand
        {
            get { return gotoCalVerificationCommand; }
        }

        /// <summary>
        /// Has no value from the constructor; it is assigned from inside the assembly through the
        /// internal setter.
        /// </summary>
        public ICommand GotoHotscreenCommand { get; internal set; }

        public IRelayCommand GotoSiteTestSelectionCommand
        {
            get { return gotoSiteTestSelectionCommand; }
        }

        public ICommand GotoSettingsCommand
        {
            get { return gotoSettingsCommand; }
        }

        /// <summary>
        /// Exposes the list read-only; only NotifyPlSetupModified adds to it.
        /// </summary>
        public IReadOnlyCollection<long> DirtyPlSetups => dirtyPlSetups;

        public bool IsOldStyle
        {
            get { return Properties.Settings.Default.IsOldStyle; }
        }

        public static PowerMasterRemoteViewModel Instance { get; set; }

        /// <summary>
        /// The open test session's record, or null. A new value raises MasterTestRecordChanged and
        /// re-queries the two commands that need a record.
        /// </summary>
        public OpenMasterTestRecord MasterTestRecord
        {
            get => masterTestRecord;
            set
            {
                if (!SetProperty(ref masterTestRecord, value)) return;
                MasterTestRecordChanged?.Invoke(this, value);
                ThreadingUtils.SafeInvoke(this, () =>
                {
                    gotoTestSummaryCommand.NotifyCanExecuteChanged();
                    gotoSiteTestSelectionCommand.NotifyCanExecuteChanged();
                });
            }
        }

        //Events--------------------------------------------------------------------------
        public event EventHandler<MasterTestRecord> MasterTestRecordChanged;

        //Methods-------------------------------------------------------------------------
        public void NotifySiteModified(long id)
        {
            // With no record loaded, the left side evaluates to null and null == id is false, so
            // nothing happens. With a record loaded, Site itself is not null-checked.
            if (MasterTestRecord?.Site.Id == id)
            {
                ShowSiteChangeDialog();
            }
        }

        public void NotifyMeterModified(long id)
        {
            // Any missing link in the chain (no version, meter or asset) makes the comparison
            // false.
            if (MasterTestRecord?.SiteVersion?.Meter?.Asset?.Id == id)
            {
                ShowSiteChangeDialog();
            }
        }

        public void NotifyCtModified(long id)
        {
            // Checks every phase. It returns at the first match, so a transformer used on several
            // phases still raises only one dialog.
            foreach (PhaseIndex index in Enum.GetValues<PhaseIndex>())
            {
                if (MasterTestRecord?.SiteVersion?.CurrentTransformers[index]?.Asset?.Id == id)
                {
                    ShowSiteChangeDialog();
                    return;
                }
            }
        }

        public void NotifyPtModified(long id)
        {
            foreach (PhaseIndex index in Enum.GetValues<PhaseIndex>())
            {
                if (MasterTestRecord?.SiteVersion?.PotentialTransformers[index]?.Asset?.Id == id)
                {
                    ShowSiteChangeDialog();
                    return;
                }
            }
        }

        /// <summary>
        /// Integrated site test changes are deliberately not acted on.
        /// </summary>
        public void NotifyIstModified(long id)
        {
        }

        public void NotifyPlSetupModified(long id)
        {
            // Ignored when no record is loaded. The informational message is not awaited.
            if (MasterTestRecord is not null)
            {
                dirtyPlSetups.Add(id);
                _ = dialogService.ShowMessage(Strings.Str_PlSetupModified, Strings.DlgTitle_Info);
            }
        }

        /// <summary>
        /// Runs on the thread pool. After the user acknowledges the message, it builds a fresh
        /// session setup for the same site and copies technicians and comment. It then confirms
        /// without showing the setup view. The Confirmed handler is attached before Confirm, so the
        /// new record replaces MasterTestRecord. The setup view model is disposed when the lambda
        /// ends.
        /// </summary>
        private void ShowSiteChangeDialog()
        {
            _ = Task.Run(async () =>
            {
                await dialogService.ShowMessage(Strings.DlgMsg_SiteChangeReload, Strings.DlgTitle_Info, Strings.Btn_OK);
                var record = MasterTestRecord;
                if (record is null)
                {
                    return;
                }
                using SiteSessionSetupViewModel vm = vmLocator.ResolveViewModel<SiteSessionSetupViewModel>();
                vm.LoadSite(record.Site.Id);
                vm.TechName1 = record.Technician1;
                vm.TechName2 = record.Technician2;
                vm.Comment = record.Comment;
                vm.Confirmed += (_, rec) =>
                {
                    MasterTestRecord = rec;
                };
                vm.Confirm();
            });
        }

        public void GotoCalibrationVerification()
        {
            CalibrationVerificationViewModel vm = vmLocator.ResolveViewModel<CalibrationVerificationViewModel>();
            // Moving forward out of calibration verification returns focus to the hub.
            vm.NavigateForward += SubViewModel_ReleaseFocus;
            SetFocus(vm);
            // Raised after SetFocus, so listeners see the new focus already set.
            RaiseRequestFocus();
        }

        private bool CanGotoCalibrationVerification()
        {
            // Requires an empty focus, which is why focus changes re-query this command.
            return CheckNoFocus() && client.IsConnected;
        }

        public async Task GotoIntegratedSiteTestAsync()
        {
            using IDisposable dialog = dialogService.ShowTemporaryDialog(Strings.Dlg_LoadingIstSetup, string.Empty);
            IntegratedSiteTestViewModel vm = vmLocator.ResolveViewModel<IntegratedSiteTestViewModel>();
            vm.DirtyPlSetups = DirtyPlSetups;
            vm.MasterTestRecord = masterTestRecord;
            // Record changes are only accepted while this instance still holds focus, so an
            // abandoned view model cannot overwrite the current record.
            vm.MasterTestRecordChanged += (_, mtr) =>
            {
                if (CheckFocus(vm))
                {
                    MasterTestRecord = mtr;
                }
            };
            // The reset starts before focus is set and is awaited afterwards, so loading overlaps
            // the navigation.
            Task resetFocusTask = vm.ResetFocusAsync();
            vm.ReleaseFocus += SubViewModel_ReleaseFocus;
            SetFocus(vm);
            await resetFocusTask;
        }

        private bool CanGotoIntegratedSiteTest()
        {
            return client.IsConnected;
        }

        public void GotoTestSummary()
        {
            IntegratedSiteTestReportViewerViewModel vm = vmLocator.ResolveViewModel<IntegratedSiteTestReportViewerViewModel>();
            vm.SetMasterTestRecord(MasterTestRecord);
            vm.NavigateForward += SubViewModel_ReleaseFocus;
            SetFocus(vm);
        }

        private bool CanGotoTestSummary()
        {
            // The summary needs a record to display, so a disconnect, which clears the record,
            // disables this command.
            return client.IsConnected && MasterTestRecord is not null;
        }

        public async Task GotoSiteNavigationAsync()
        {
            SiteNavigationViewModel vm = vmLocator.ResolveViewModel<SiteNavigationViewModel>();
            Task resetTask = vm.ResetFocusAsync();
            // A session is started only if this view model is still focused, but the record is
            // assigned in either case.
            vm.MasterTestRecordChanged += (_, mtr) =>
            {
                if (CheckFocus(vm))
                {
                    MasterTestSessionService.StartSession(mtr);
                }
                MasterTestRecord = mtr;
            };
            vm.ReleaseFocus += SubViewModel_ReleaseFocus;
            SetFocus(vm);
            await resetTask;
        }

        private bool CanGotoSiteNavigation()
        {
            return client.IsConnected;
        }

        public async Task GotoSettingsAsync()
        {
            SettingsViewModel vm = vmLocator.ResolveViewModel<SettingsViewModel>();
            // Loading starts before focus is set and is awaited last. Both Confirmed and Canceled
            // return focus to the hub.
            Task loadTask = vm.LoadAsync();
            vm.Confirmed += SubViewModel_ReleaseFocus;
            vm.Canceled += SubViewModel_ReleaseFocus;
            SetFocus(vm);
            RaiseRequestFocus();
            await loadTask;
        }

        private bool CanGotoSettings()
        {
            // Mirrors CanGotoCalibrationVerification but tests Focus directly.
            return Focus is null && client.IsConnected;
        }

        public void GoToLabTest()
        {
            // If acquisition is running, GoHome does nothing, yet the lab test view model is still
            // focused. Cancel goes home again under the same rule.
            GoHome();
            LabAutoTestViewModel vm = vmLocator.ResolveViewModel<LabAutoTestViewModel>();
            vm.ReleaseFocus += SubViewModel_ReleaseFocus;
            vm.NavigateCancel += (_, _) =>
            {
                GoHome();
            };
            SetFocus(vm);
        }

        /// <summary>
        /// The body is synchronous. Awaiting a completed task only satisfies the async command
        /// signature.
        /// </summary>
        public async Task GotoTestSelection()
        {
            IndividualTestSelectionViewModel vm = vmLocator.ResolveViewModel<IndividualTestSelectionViewModel>();
            vm.DirtyPlSetups = DirtyPlSetups;
            // The test selection view model receives the same record and modified-setup list as
            // the integrated test.
            vm.MasterTestRecord = MasterTestRecord;
            vm.ReleaseFocus += SubViewModel_ReleaseFocus;
            SetFocus(vm);
            await Task.CompletedTask;
        }

        private bool CanGotoTestSelection()
        {
            return client.IsConnected && MasterTestRecord is not null;
        }

        /// <summary>
        /// Only clears focus when the sender is the focused view model, so late events from
        /// replaced view models are ignored.
        /// </summary>
        private void SubViewModel_ReleaseFocus(object? sender, EventArgs e)
        {
            if (CheckFocus(sender))
            {
                ClearFocus();
            }
        }

        public override void GoHome()
        {
            // Navigation home is suppressed while the client is acquiring data. This also blocks
            // the home calls in GoToLabTest.
            if (!client.IsRunningDataAquisition)
            {
                base.GoHome();
            }
        }
    }
}
