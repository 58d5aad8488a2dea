/*
 * Controls the meter's blink screen for pulse detection and turns pulse-detect update messages
 * into the inherited state flags. StartPulseDetectAsync clears the signal flags and starts the
 * blink screen. Both navigation overrides stop the blink screen before handing off to the base
 * class. isRunning records whether a stop is still owed at disposal. Updates arrive through the
 * weak-reference messenger, registered in the constructor, which holds this recipient only weakly.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;


using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using Zaldefen.Common.Util;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Avalonia.Services;

using Zaldefen.Products.Tordenia.PmRemote.Design.Services.PowerMaster;
using Zaldefen.Products.Tordenia.PmRemote.Models.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Messaging.Pm3302.Tests;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;

using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Pm3302.Tests.Supplemental
{
	/// <summary>
	/// View Model that implements basic operations for activating and tracking
	/// meter pulses, including detecting pulses and blink screen operations.
	/// This class extends the PulseDetectViewModel class.
	/// </summary>
	public class MeterPulseDetectViewModel : PulseDetectViewModel
	{
		///////////////////////////// FIELDS /////////////////////////////

		/// <summary>
		/// The meter test provider
		/// </summary>
		protected readonly I3302MeterTestProvider testProvider;

		/// <summary>
		/// Flag indicating whether the process is running
		/// </summary>
		private bool isRunning = false;

		//////////////////////// CONSTRUCTORS ////////////////////////////

		/// <summary>
		/// Design-Time Ctor
		/// </summary>
		public MeterPulseDetectViewModel()
			: this(Singleton<DummyPm3302Client>.Instance)
		{ }

		/// <summary>
		/// Run-Time Ctor
		///
		/// Specifies what happens when the detect pulse thread wakes up.
		/// </summary>
		/// <param name="testProvider"></param>
		public MeterPulseDetectViewModel(I3302MeterTestProvider testProvider)
		{
			this.testProvider = testProvider;

			// set up the event handler for the detect pulse thread
			// This event handler is for pulse detect updates from the detect pulse thread
			WeakReferenceMessenger.Default.Register<MeterPulseDetectUpdateMessage>
                ( this
                , (_,msg) => OnUpdateMessageRecieved(_, msg)
                );
		}

		/////////////////////////// METHODS //////////////////////////////

		/// <summary>
		/// Starts pulse detect by starting a blink screen, allowing
		/// pulses to be detected
		/// </summary>
		/// <returns>Task</returns>
		public async Task StartPulseDetectAsync()
		{
			// Cleared before starting so results from an earlier run don't carry over.
			ValidSignal = false;
			PulseDetected = false;
			try
			{
				await testProvider.StartBlinkyScreenAsync();
				// Set only after the start succeeds, so a failed start leaves isRunning false and
				// Dispose does not try to stop the blink screen.
				isRunning = true;
			}
			catch (Exception e)
			{
				// Start failures are traced and passed on, so the runner can offer a retry or cancel.
				Trace.TraceWarning($"{e.GetType()}:{e.Message}");
				throw;
			}
		}

		/// <summary>
		/// Stops pulse detect by stopping the blink screen,
		/// and forces navigation forward
		/// </summary>
		protected override async Task RequestNavigateForward()
		{
			try
			{
				await testProvider.StopBlinkyScreenAsync();
				// If stopping throws, the base navigation is skipped and isRunning stays true, so
				// Dispose will try the stop again.
				isRunning = false;

				await base.RequestNavigateForward();
			}
			catch (Exception e)
			{
				Trace.TraceWarning($"{e.GetType()}:{e.Message}");
			}
		}

		/// <summary>
		/// Stops pulse detect by stopping the blink screen,
		/// and forces navigation canceled
		/// </summary>
		protected override async Task RequestNavigateCancel()
		{
			try
			{
				await testProvider.StopBlinkyScreenAsync();
				// Same order as forward navigation: stop first, then cancel through the base class
				// only if the stop succeeded.
				isRunning = false;

				await base.RequestNavigateCancel();
			}
			catch (Exception e)
			{
				Trace.TraceWarning($"{e.GetType()}:{e.Message}");
			}
		}

		////////////////////////// CALLBACKS //////////////////////////////

		/// <summary>
		/// Callback for pulse detect update messages to signal data
		/// availability (valid or error)
		/// </summary>
		/// <param name="_"></param>
		/// <param name="msg"></param>
		private void OnUpdateMessageRecieved(Object? _, MeterPulseDetectUpdateMessage msg)
		{
			// A successful update marks the signal valid. PulseDetected is combined with OR, so
			// once a pulse is seen it stays set through later updates that report none.
			if (msg.Success)
			{
				ValidSignal = true;
				PulseDetected |= msg.PulseDetected;

				if (!msg.PulseDetected) return;
				// Pulsing is set here only when a pulse is reported and is never cleared in this
				// class.
				Pulsing = true;
				return;
			}

			// On failure the error flags and message are set, then the retry dialog's result is
			// waited on. Continue navigates forward and Back cancels; both stop the blink screen.
			ContinueableError = true;
			HasError = true;
			StatusMessage = msg.ErrorString;
			var retry = PopupWindowDialogService.Instance.ShowErrorWithRetry("Non-Fatal Error: " + msg.ErrorString,
				"Warning", "Continue", "Back", null);
			if (retry.Result) RequestNavigateForward().Wait();
			else RequestNavigateCancel().Wait();
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Stops synchronously only when the blink screen is still counted as running.
			if (isRunning) testProvider.StopBlinkyScreen();
		}
	}
}
