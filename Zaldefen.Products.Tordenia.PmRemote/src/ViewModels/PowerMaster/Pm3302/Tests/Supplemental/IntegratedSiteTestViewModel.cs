/*
 * Drives an integrated site test as a chain of screens: site selection, then setup, then each
 * enabled test in a fixed order, then a summary report. Each screen is a view model resolved from
 * the locator and shown with SetFocus. Its events are wired to handlers that first call
 * CheckFocus, so only the screen that currently holds focus can move the flow on. RunNextTestAsync
 * maps the step just finished to the method for the next step. Each test method either runs its
 * runner or, when its setup flag is off or the site isn't valid for it, calls RunNextTestAsync
 * with its own step to skip ahead. The master test record and test setup are shared state handed
 * to every runner, and changing the record clears the setup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

using Unity;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Avalonia.Design;
using Zaldefen.Avalonia.Util;
using ObveDex.Data.Entities.Tests;

using Zaldefen.Products.Tordenia.PmRemote.Design.Services;
using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.TestData.Reports;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Sites;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Runners;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Testing.RunSequences;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
	/// <summary>
	/// Integrated Site Testing
	/// 
	/// View Model that holds 
	/// 
	/// Integrated Site Test, Site Select (SiteNavigationViewModel),
	/// Site setup (IntegratedSiteTestSetupViewModel), and Report Screen
	/// (IntegratedSiteTestReportViewerViewModel) all live inside.
	/// 
	/// Order of Operations
	/// 
	///         Test Setup
	///         Test 1: Customer LOAD
	///         Test 2: Overall Test
	///         Test 3: CT TF
	///         Test 4: CT Burden
	///         Test 5: PT TF
	///         Test 6: PT Burden
	///         Test 7: Phantom Load
	///         Summary
	/// </summary>
	public class IntegratedSiteTestViewModel : NavigableViewModel
	{
		///////////////////////////// EVENTS /////////////////////////////

		/// <summary>
		/// Notifies the handler that the master test record has been changed
		/// </summary>
		public event EventHandler<OpenMasterTestRecord?>? MasterTestRecordChanged;

		///////////////////////////// FIELDS /////////////////////////////

		/// <summary>
		/// The list of dirty phantom load setup identifiers
		/// </summary>
		private IReadOnlyCollection<Int64>? dirtyPlSetups = null;

		/// <summary>
		/// View model locator for navigation to subordinate view models
		/// </summary>
		private readonly IViewModelLocator vmLocator;

		/// <summary>
		/// Dialog service for creating temporary or error dialogs
		/// </summary>
		private readonly IDialogService dialogService;

		/// <summary>
		/// 3302 Configuration Provider
		/// </summary>
		private readonly IPm3302Client configProvider;

		/// <summary>
		/// The master test record for the integrated test
		/// </summary>
		private OpenMasterTestRecord? masterTestRecord = null;

		/// <summary>
		/// The subordinate test setups
		/// </summary>
		private SiteTestParameters? testSetup = null;

		/// <summary>
		/// Testing step
		/// </summary>
		private int testIndex = (int)TestStep.NONE;

		///////////////////////// PROPERTIES /////////////////////////////

		/// <summary>
		/// Stores the current overall test record for an integrated site test.
		/// </summary>
		public OpenMasterTestRecord? MasterTestRecord
		{
			get => masterTestRecord;
			set
			{
				// SetProperty returns true only when the value actually changes, so assigning the
				// same record again neither clears the setup nor raises the event.
				if (SetProperty(ref masterTestRecord, value))
				{
#pragma warning disable CS4014	// go back to selection screen
					// Dropping the setup means parameters confirmed for the previous record are
					// not carried over to a newly chosen site; a new setup must be confirmed
					// before any test runs.
					TestSetup = null;
#pragma warning restore CS4014

					// Raised after the setup is cleared and with the new value, which may be null.
					MasterTestRecordChanged?.Invoke(this, masterTestRecord);
				}
			}
		}

		/// <summary>
		/// Gets or Sets the setup information;  notifies property changed
		/// </summary>
		public SiteTestParameters? TestSetup
		{
			get => testSetup;
			protected set => SetProperty(ref testSetup, value);
		}

		/// <summary>
		/// The list of dirty PhantomLoad setup identifiers;  Notifies property changed
		/// </summary>
		public IReadOnlyCollection<Int64>? DirtyPlSetups
		{
			get => dirtyPlSetups;
			set => SetProperty(ref dirtyPlSetups, value);
		}

		//////////////////////// CONSTRUCTORS ////////////////////////////

#pragma warning disable CS8618
		/// <summary>
		/// Design-Time CTOR
		/// </summary>
		[DesignConstructor]
		public IntegratedSiteTestViewModel()
			: this(Singleton<ResourceLocator>.Instance, Singleton<DummyDialogService>.Instance, Singleton<DummyPm3302Client>.Instance)
		{
			this.EnsureDesignMode();
		}
#pragma warning restore CS8618

		/// <summary>
		/// Run-Time Ctor
		/// </summary>
		/// <param name="vmLocator"></param>
		/// <param name="dialogService"></param>
		/// <param name="configProvider"></param>
		[InjectionConstructor]
		public IntegratedSiteTestViewModel(IViewModelLocator vmLocator,
		                                   IDialogService dialogService,
		                                   IPm3302Client configProvider)
		{
			this.vmLocator = vmLocator;
			this.dialogService = dialogService;
			this.configProvider = configProvider;
		}

		//////////////////////// MESSAGE HANDLERS ////////////////////////

		/// <summary>
		/// Resets Focus
		/// </summary>
		/// <returns></returns>
		public async Task ResetFocusAsync()
		{
			// Without a record the flow has to begin at site selection; with one it resumes at the
			// setup screen and skips choosing a site again.
			if (MasterTestRecord == null) await RunSelectSiteAsync();
			else
			{
				Debug.WriteLine("About to go To site setup screen.");
				await GotoSetupScreenAsync();
			}
		}

		/// <summary>
		/// Runs the next test if applicable,
		/// Tests Customer Load, Overall Test, CtRatio, CtBurden,
		/// PtRatio, PtBurden, Phantom Load, then shows the summary
		/// </summary>
		/// <param name="currentTest"> the test at time of function call, to determine the next test</param>
		private async Task RunNextTestAsync(TestStep currentTest)
		{
			// Each case names the step just finished and starts the one after it. For example,
			// after CUSTOMER_LOAD completes, RunOverallTestAsync runs; it immediately forwards
			// OVERALL, which reaches DoCtRatioTestAsync. OVERALL, CT_BURDEN and PT_BURDEN have no
			// screen of their own and pass straight through.
			switch (currentTest)
			{
				case TestStep.NONE:
					await RunCustomerLoadTestAsync();
					break;

				case TestStep.CUSTOMER_LOAD:
					await RunOverallTestAsync();
					break;

				case TestStep.OVERALL:
					await DoCtRatioTestAsync();
					break;

				case TestStep.CT_RATIO:
					await DoCtBurdenMeasureAsync();
					break;

				case TestStep.CT_BURDEN:
					await DoPtRatioTestAsync();
					break;

				case TestStep.PT_RATIO:
					await DoPtBurdenMeasureAsync();
					break;

				case TestStep.PT_BURDEN:
					await DoPhantomLoadAsync();
					break;

				case TestStep.PHANTOM_LOAD:
					GotoSummary();
					break;

				default:
					// A step without a mapping reports a trace failure and then raises a focus
					// request, so the flow does not stall without a screen.
					Trace.Fail($"Illegal test index:  {currentTest}");
					RaiseRequestFocus();
					break;
			}
		}

		/////////////////// SCREEN NAVIGATION HANDLERS ///////////////////

		/// <summary>
		/// Message Handler;  sets the focus screen to the site selection for
		/// the integrated site test report
		/// </summary>
		/// 
		/// <returns>Task</returns>
		public async Task RunSelectSiteAsync()
		{
			await GotoSiteSelectScreenAsync();
		}

		/// <summary>
		/// Navigates forwards to the site select window
		/// </summary>
		/// <returns></returns>
		private async Task GotoSiteSelectScreenAsync()
		{
			// A new selector is resolved and subscribed on every visit.
			var viewModel = vmLocator.ResolveViewModel<SiteNavigationViewModel>();
			viewModel.MasterTestRecordChanged += (_, e) =>
			{
				// A record from the selector is accepted only while that selector holds focus; the
				// setter then clears TestSetup and raises MasterTestRecordChanged.
				if (CheckFocus(viewModel)) MasterTestRecord = e;
			};

			viewModel.ReleaseFocus += SiteSelector_ReleaseFocus;

			// The selector's reset is started before it is given focus and awaited afterwards, so
			// its loading overlaps with showing it.
			var task = viewModel.ResetFocusAsync();
			SetFocus(viewModel);
			await task;
		}

		private async void SiteSelector_ReleaseFocus(object? sender, EventArgs e)
		{
			// If the selector gives up focus without a record having been chosen, the whole
			// integrated test releases focus; otherwise the flow continues to setup.
			if (MasterTestRecord == null) RaiseReleaseFocus();
			else await RunIstSetupAsync();
		}

		/// <summary>
		/// Message handler; Goes to setup screen to retrieve test parameters
		/// for Load Test (Npts, sec between pts),
		/// Location, etc
		/// </summary>
		/// 
		/// <returns>Task</returns>
		public async Task RunIstSetupAsync()
		{
			await GotoSetupScreenAsync();
		}

		private async Task GotoSetupScreenAsync()
		{
			// The loading dialog stays up while the setup screen is built and is disposed by the
			// using declaration when the method returns.
			using var dialog = dialogService.ShowTemporaryDialog(Strings.Dlg_LoadingIstSetup, String.Empty);

			// Resolution, wiring and SetFocus run on a thread-pool thread, not the caller's
			// thread.
			await Task.Run(
				() =>
				{
					var viewModel = vmLocator.ResolveViewModel<IntegratedSiteTestSetupViewModel>();
					viewModel.DirtyPlSetups = DirtyPlSetups;
					// Expects MasterTestRecord to be set, since its SiteVersion and Site seed the
					// setup screen; the record is handed over as well.
					viewModel.IsTransformerRated = MasterTestRecord.SiteVersion.ServiceDescription.IsTransformerRated;
					viewModel.TestSetups.Selection = MasterTestRecord.Site.Setup;
					viewModel.MasterTestRecord = MasterTestRecord;

					viewModel.Confirmed += SetupScreen_NavigateForward;
					viewModel.Canceled += SetupScreen_NavigateBackwards;

					SetFocus(viewModel);
				}
			);
		}

		private async void SetupScreen_NavigateForward(object? sender, SiteTestParameters e)
		{
			// Events from a setup screen that no longer holds focus are ignored.
			if (!CheckFocus(sender)) return;
			TestSetup = e;
			// Resetting to NONE makes RunNextTestAsync start at the customer load test on every
			// confirm, including a confirm after a cancelled run.
			testIndex = (int)TestStep.NONE;
			await RunNextTestAsync((TestStep)testIndex);
		}

		private void SetupScreen_NavigateBackwards(object? sender, EventArgs e)
		{
			if (!CheckFocus(sender)) return;
			// Cancelling at setup leaves the integrated test entirely instead of going back to
			// site selection.
			RaiseReleaseFocus();
		}

		//
		///////////////////////// TEST HANDLERS ////////////////////////
		//

		#region Test Screens

		/// <summary>
		/// Issues a Customer Load Test
		/// </summary>
		/// <returns>Task</returns>
		public async Task RunCustomerLoadTestAsync()
		{
			// Requires a confirmed setup. When the load test is off, forwarding CUSTOMER_LOAD
			// skips straight to the next step.
			if (TestSetup!.DoCustomerLoadTest)
			{
				if (TestSetup!.CustomerLoadTestSetup.DoDemandTest)
				{
					// The configuration fetch is started before the runner is built and awaited
					// only when its interval is needed, so the two overlap.
					var config = configProvider.Get3302ConfigurationAsync();

					var demand = vmLocator.ResolveViewModel<CustomerDemandTestRunner>();
					demand.IsIntegratedTest = true;
					demand.SetMasterTestRecord(MasterTestRecord);
					demand.CopyTestSettings(TestSetup.CustomerLoadTestSetup);
					// Override the default of 10 min.
					var meter = await config;
					// The meter's demand interval is taken as minutes; a value of 15 gives a
					// 15-minute interval.
					demand.IntervalTime = TimeSpan.FromMinutes(meter.DemandTestMeterInterval);
					await RunTest(demand, TestStep.CUSTOMER_LOAD);
				}
				else
				{
					var viewModel = vmLocator.ResolveViewModel<CustomerLoadTestRunner>();
					viewModel.IsIntegratedTest = true;
					viewModel.SetMasterTestRecord(MasterTestRecord);
					viewModel.CopyTestSettings(TestSetup.CustomerLoadTestSetup);

					await RunTest(viewModel, TestStep.CUSTOMER_LOAD);
				}
			}
			else await RunNextTestAsync(TestStep.CUSTOMER_LOAD);
		}

		/// <summary>
		/// Runs the overall test
		/// </summary>
		/// <returns>sync task</returns>
		public async Task RunOverallTestAsync()
		{
			// No screen is shown for this step; it passes OVERALL on, which leads to the CT ratio
			// test.
			await RunNextTestAsync(TestStep.OVERALL);
		}

		/// <summary>
		/// Runs the CT ratio test
		/// </summary>
		/// <returns>Task</returns>
		public async Task DoCtRatioTestAsync()
		{
			// Runs only if the setup enables it and CtRatioRunner accepts the site version;
			// otherwise the step is skipped.
			if (TestSetup!.DoCtRatioTest && CtRatioRunner.IsSiteValidForTest(MasterTestRecord?.SiteVersion))
			{
				var viewModel = vmLocator.ResolveViewModel<CtRatioRunner>();
				viewModel.IsIntegratedTest = true;
				viewModel.SetMasterTestRecord(MasterTestRecord);
				viewModel.Wraps = TestSetup.CtRatioTestSetup.Wraps;
				viewModel.TestMode = TestSetup.CtRatioTestSetup.TestMode;
				viewModel.MaxBurden = TestSetup.CtRatioTestSetup.MaxBurden;
				await RunTest(viewModel, TestStep.CT_RATIO);
			}
			else await RunNextTestAsync(TestStep.CT_RATIO);
		}

		/// <summary>
		/// Brings up the CT Burden Measurement View Model
		/// </summary>
		/// <returns>Task</returns>
		public async Task DoCtBurdenMeasureAsync()
		{
			// No screen is shown for this step; passing CT_BURDEN on leads to the PT ratio test.
			await RunNextTestAsync(TestStep.CT_BURDEN);
		}

		/// <summary>
		/// Performs the PT Ratio Test
		/// </summary>
		/// <returns>Task</returns>
		public async Task DoPtRatioTestAsync()
		{
			// Same gate as the CT ratio test, using PtRatioRunner's site check; no further setup
			// values are copied to this runner.
			if (TestSetup!.DoPtRatioTest && PtRatioRunner.IsSiteValidForTest(MasterTestRecord?.SiteVersion))
			{
				var viewModel = vmLocator.ResolveViewModel<PtRatioRunner>();
				viewModel.IsIntegratedTest = true;
				viewModel.SetMasterTestRecord(MasterTestRecord);
				await RunTest(viewModel, TestStep.PT_RATIO);
			}
			else await RunNextTestAsync(TestStep.PT_RATIO);
		}

		/// <summary>
		/// Performs the PT Burden Measurement Test
		/// </summary>
		/// <returns>Task</returns>
		public async Task DoPtBurdenMeasureAsync()
		{
			// No screen is shown for this step; passing PT_BURDEN on leads to the phantom load
			// test.
			await RunNextTestAsync(TestStep.PT_BURDEN);
		}

		/// <summary>
		/// Performs the Phantom Load test
		/// </summary>
		/// <returns>Task</returns>
		public async Task DoPhantomLoadAsync()
		{
			if (TestSetup!.DoPhantomLoadTest)
			{
				var viewModel = vmLocator.ResolveViewModel<PhantomLoadTestRunner>();
				viewModel.IsIntegratedTest = true;
				// The phantom load runner receives the customer load settings as well as its own
				// phantom load setup.
				viewModel.CopyTestSettings(TestSetup.CustomerLoadTestSetup);
				viewModel.SetMasterTestRecord(MasterTestRecord);
				viewModel.PhantomLoadSetup = TestSetup.PhantomLoadSetup;

				await RunTest(viewModel, TestStep.PHANTOM_LOAD);
			}
			else await RunNextTestAsync(TestStep.PHANTOM_LOAD);
		}

		/// <summary>
		/// Go to integrated site test report summary
		/// </summary>
		public void GotoSummary()
		{
			// Last screen of the flow; its NavigateForward ends the integrated test by releasing
			// focus.
			var viewModel = vmLocator.ResolveViewModel<IntegratedSiteTestReportViewerViewModel>();
			viewModel.SetMasterTestRecord(MasterTestRecord);
			viewModel.NavigateForward += Summary_ReleaseFocus;
			SetFocus(viewModel);
		}
		#endregion

		private void Summary_ReleaseFocus(object? sender, EventArgs e)
		{
			if (!CheckFocus(sender)) return;
			RaiseReleaseFocus();
		}

		#region Utility
		/// <summary>
		/// Basic canceling test flow
		/// </summary>
		private async Task CancelTestAsync()
		{
			// The message is started first, then focus is released before awaiting, so the flow is
			// left while the dialog is still open.
			var message = dialogService.ShowMessage(Strings.Dlg_UserTestCancel, Strings.DlgTitle_Info);
			RaiseReleaseFocus();
			await message;
		}

		private async void Focus_CancelTest(object? sender, EventArgs e)
		{
			if (!CheckFocus(sender)) return;
			// A cancel from a test runner returns to the setup screen rather than leaving, so
			// confirming again restarts from the customer load test.
			await GotoSetupScreenAsync();
		}

		private async Task RunTest(TestRunnerViewModel runner, TestStep current)
		{
			// The finished step is captured, so when this runner navigates forward the step after
			// it runs, but only while the runner still holds focus.
			runner.NavigateForward += async (_, __) => { if (CheckFocus(runner)) await RunNextTestAsync(current); };
			runner.NavigateCancel += Focus_CancelTest;

			SetFocus(runner);
			// The next test is started from the NavigateForward handler, not when this await
			// returns.
			await runner.RunTestSequence();
		}
		#endregion

		// Enumerates the Test progress steps
		private enum TestStep
		{
			/// <summary>
			/// testIndex holds these values as ints and is cast back in
			/// SetupScreen_NavigateForward, and RunNextTestAsync follows this same order.
			/// </summary>
			NONE, CUSTOMER_LOAD, OVERALL, CT_RATIO, CT_BURDEN, PT_RATIO, PT_BURDEN, PHANTOM_LOAD,
		}

	}
}
