/*
 * Adds phantom load control on top of meter pulse detection. CheckWfgAsync stops any running
 * phantom load, initializes it from PhantomLoadSetup and then runs it, copying stabilization
 * status into StatusMessage along the way. Two flags, Initialized and LoadBoxRunning, record how
 * far that sequence got. Both flags gate forward navigation and pulse skipping, and each change
 * refreshes those commands, with navigation refreshed on the UI thread. Cancelling stops the
 * phantom load before the base cancel stops the blink screen.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

using Avalonia.Threading;

using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Input;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Avalonia.Services;
using Zaldefen.Avalonia.Util;
using ObveDex.Data.Entities.Tests.Setups;

using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;


namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
	/// <summary>
	/// View Model that implements initialization and pulse detect for a phantom load (PL) setup
	/// and navigation screens to the pulse detect dialog.
	/// The initialization encompasses how the 6100 WFG driven load box setup should occur.
	/// This class extends the MeterPusleDetectViewModel class
	/// </summary>
	public class PhantomLoadPulseDetectViewModel : MeterPulseDetectViewModel
	{
		/////////////////////////// FIELDS ///////////////////////////////

		/// <summary>
		/// 3302 Phantom-Load Provider
		/// </summary>
		private readonly I3302PhantomLoadProvider plProvider;

		/// <summary>
		/// Field for <see cref="PhantomLoadSetup"/>
		/// </summary>
		private PhantomLoadSetup? plSetup;

		/// <summary>
		/// Flag indicating the configuration has been validated
		/// </summary>
		private bool configurationValidated = false;

		/// <summary>
		/// Flag indicating the load box is initialized
		/// </summary>
		private bool loadBoxInitialized = false;

		/////////////////////////// PROPERTIES //////////////////////////

		/// <summary>
		/// Flag indicating whether the configuration is valid;  notifies property changed
		/// </summary>
		public Boolean Initialized
		{
			get => configurationValidated;
			protected set
			{
				if (SetProperty(ref configurationValidated, value))
				{
					// The setter can run on a background continuation, so the navigation refresh
					// is marshalled to the UI thread; the skip command is refreshed directly.
					ThreadingUtils.SafeInvoke(Dispatcher.UIThread, RefreshNavigationAbility);
					RefreshSkipPulseCommand();
				}
			}
		}

		/// <summary>
		/// Flag indicating the load box is running;  notifies property changed
		/// </summary>
		public Boolean LoadBoxRunning
		{
			get => loadBoxInitialized;
			protected set
			{
				if (SetProperty(ref loadBoxInitialized, value))
				{
					// Same refresh pair as Initialized, since both flags gate the same commands.
					ThreadingUtils.SafeInvoke(Dispatcher.UIThread, RefreshNavigationAbility);
					RefreshSkipPulseCommand();
				}
			}
		}


		/// <summary>
		/// Phantom Load Setup Parameters
		/// </summary>
		public PhantomLoadSetup? PhantomLoadSetup
		{
			get => plSetup;
			set => SetProperty(ref plSetup, value);
		}

		//////////////////////// CONSTRUCTORS ////////////////////////////

#pragma warning disable CS8618
		/// <summary>
		/// Design-Time Ctor
		/// </summary>
		public PhantomLoadPulseDetectViewModel()
			: this(Singleton<DummyPm3302Client>.Instance, Singleton<DummyPm3302Client>.Instance)
		{ }
#pragma warning restore CS8618

		/// <summary>
		/// Run-Time Ctor
		///
		/// Specifies what happens when the detect pulse thread wakes up.
		/// </summary>
		/// <param name="plProvider"></param>
		/// <param name="testProvider"></param>

		public PhantomLoadPulseDetectViewModel(I3302PhantomLoadProvider plProvider, I3302MeterTestProvider testProvider)
			: base(testProvider) => this.plProvider = plProvider;

		/////////////////////////// METHODS //////////////////////////////

		/// <summary>
		/// Initializes and checks the phantom load (WFG)
		/// </summary>
		/// <returns></returns>
		public async Task<Boolean> CheckWfgAsync()
		{
			// self-call to stop the phantom load
			// initialize the state and program
			var task = plProvider.StopPhantomLoadAsync();

			// initialize the phantom load
			HasError = false;
			// initialize the state flags;  insure event is on the UI thread
			Initialized = false;
			// The stop above is already in flight; every flag drops to false before it is awaited,
			// so forward and skip are disabled from the start of the check.
			ValidSignal = false;
			PulseDetected = false;
			LoadBoxRunning = false;

			// A named local handler is needed so the same delegate can be removed in the finally
			// block.
			void cbe(Object? src, WfgStabilizationUpdate msg) => StatusMessage = msg.Status;

			try
			{
				plProvider.WfgStatusUpdate += cbe;
				// The earlier stop is awaited inside the try, so its failure takes the same
				// cleanup path as the later steps.
				await task;
				await plProvider.InitPhantomLoadAsync(PhantomLoadSetup!);
				// Set between init and run, so a failure while running leaves Initialized true but
				// LoadBoxRunning false, and navigation stays disabled.
				Initialized = true;
				await plProvider.RunPhantomLoadAsync(PhantomLoadSetup!, 0);
				// Data polling is stopped only after the load box has started running.
				testProvider.StopDataPoll();
				LoadBoxRunning = true;
			}
			catch (Exception)
			{
				// Any failure triggers a second stop attempt. Its own error is swallowed so the
				// original exception is the one rethrown, after HasError is set.
				try
				{
					await plProvider.StopPhantomLoadAsync();
				}
				catch { /* ignored */ }
				HasError = true;
				throw;
			}
			finally
			{
				// Runs on every path, so the status handler never outlives this call.
				plProvider.WfgStatusUpdate -= cbe;
			}

			// HasError was reset at the start; on this path it is true only if a failed
			// pulse-detect update set it in the meantime. The runner goes on only on true.
			return !HasError;
		}

		/// <summary>
		/// Validates the context of the load box before forcing a pulse detected
		/// </summary>
		protected override Boolean CanNavigateForward() => base.CanNavigateForward() && Initialized && LoadBoxRunning;

		/// <summary>
		/// Validates the context of the load box before allowing a skip pulse
		/// </summary>
		protected override Boolean CanSkipPulsDetect() => base.CanSkipPulsDetect() && Initialized && LoadBoxRunning;

		/// <summary>
		/// Stop the Phantom Load before navigating back
		/// </summary>
		protected override async Task RequestNavigateCancel()
		{
			try
			{
				// stop the the Phantom Load
				await plProvider.StopPhantomLoadAsync();
			}
			catch (Exception e)
			{
				// A failure to stop the phantom load is only traced; the base cancel still runs
				// and stops the blink screen.
				Trace.TraceWarning($"{e.GetType()}:{e.Message}");
			}
			await base.RequestNavigateCancel();
		}
	}
}
