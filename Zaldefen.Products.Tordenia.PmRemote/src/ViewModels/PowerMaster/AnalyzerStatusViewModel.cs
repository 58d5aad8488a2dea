/*
 * Shows the connected analyzer's identity and the battery state of the analyzer and its load box,
 * and offers connect, disconnect, hot-screen and database-sync commands. When the client's
 * connection changes, the identity fields are refreshed, ConnectionStatusChanged is re-raised,
 * battery state is cleared, and a one-shot timer is armed or stopped. Each timer tick reads
 * battery status, fills the battery properties and status strings, then re-arms the timer while
 * the client stays connected. IsConnected and IsRunningDataAquisition are registered against every
 * command whose predicate reads them.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using Avalonia.Media;

using CommunityToolkit.Mvvm.Input;

using Zaldefen.Avalonia.Services;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using Zaldefen.Products.Tordenia.PmRemote.Services;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Client.Model;
using Zaldefen.Products.Tordenia.PmRemote.Services.PowerMaster.Pm3302;
using Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster.Connection;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.PowerMaster {
	public class AnalyzerStatusViewModel: ViewModelBase, IBatteryStatusBlock {

		/// <summary>
		/// The delay before the first poll after a connection; later polls wait
		/// batteryPollInterval.
		/// </summary>
		private static readonly TimeSpan batteryPollIntervalStart = TimeSpan.FromSeconds(1);
		private static readonly TimeSpan batteryPollInterval = TimeSpan.FromSeconds(10);

		/// <summary>
		/// Always created and re-armed with an infinite period, so each poll schedules the next one
		/// itself; the callback runs on a thread-pool thread.
		/// </summary>
		private readonly Timer batteryPoller;

		private readonly EventHandler<bool> connectionStatusPollHandler;

		#region commands
		readonly IRelayCommand connectAnalyzerCommand;
		private readonly IRelayCommand disconnectAnalyzerCommand;
		private readonly IRelayCommand emergencyDisonnectAnalyzerCommand;
		private readonly IRelayCommand viewHotscreenCommand;
		private readonly IRelayCommand syncAnalyzerDatabaseCommand;

		public ICommand ConnectAnalyzerCommand => connectAnalyzerCommand;
		public ICommand DisconnectAnalyzerCommand => disconnectAnalyzerCommand;
		public ICommand EmergencyDisconnectAnalyzerCommand => emergencyDisonnectAnalyzerCommand;
		public ICommand ViewHotscreenCommand => viewHotscreenCommand;
		public ICommand SyncAnalyzerDatabaseCommand => syncAnalyzerDatabaseCommand;
		#endregion

		#region event doo-dads
		public event EventHandler<bool> ConnectionStatusChanged;
		public event EventHandler RequestShowAnalyzerHotScreen;
		#endregion

		#region data sockets
		readonly IPm3302Client client;
		readonly IDialogService dialogService;
		readonly ResourceLocator resourceLocator;

		private bool isConnected;
		public bool IsConnected {
			get => isConnected;
			set => SetProperty(ref isConnected, value);
		}

		private string serialNumber = string.Empty;
		public string SerialNumber {
			get => serialNumber;
			set => SetProperty(ref serialNumber, value);
		}

		private Version softwareVersion;
		public Version SoftwareVersion {
			get => softwareVersion;
			set => SetProperty(ref softwareVersion, value);
		}

		private DateTimeOffset? lastCalibration;
		public DateTimeOffset? LastCalibration {
			get => lastCalibration;
			set => SetProperty(ref lastCalibration, value);
		}

		private string analyzerStatStr = "";
		public string AnalyzerStatusString {
			get => analyzerStatStr;
			set => SetProperty(ref analyzerStatStr, value);
		}

		private string loadBoxStatStr = "";
		public string LoadBoxStatusString {
			get => loadBoxStatStr;
			set => SetProperty(ref loadBoxStatStr, value);
		}

		/// <summary>
		/// Has no backing field, and its change notification comes only from the client's
		/// DataAquisitionRunningChanged handler.
		/// </summary>
		public bool IsRunningDataAquisition => client?.IsRunningDataAquisition ?? false;

		private bool isCharging;
		public bool IsCharging {
			get => isCharging;
			set => SetProperty(ref isCharging, value);
		}

		private bool batteryFault;
		public bool BatteryFault {
			get => batteryFault;
			set => SetProperty(ref batteryFault, value);
		}

		private double? batteryChargePercent;
		public double? BatteryChargePercent {
			get => batteryChargePercent;
			set => SetProperty(ref batteryChargePercent, value);
		}

		private bool? loadBoxIsCharging;
		public bool? LoadBoxIsCharging {
			get => loadBoxIsCharging;
			set => SetProperty(ref loadBoxIsCharging, value);
		}

		private double? loadBoxBatteryChargePercent;
		public double? LoadBoxBatteryChargePercent {
			get => loadBoxBatteryChargePercent;
			set {
				// the client will sometimes report a 0% battery charge even if the battery
				// is actually charged, so ignore a 0% reading that follows a higher one.
				if ( !(value == 0 && loadBoxBatteryChargePercent > 3) ) {
					// Worked example: if the stored charge is 80, a new reading of 0 is dropped
					// and 80 stays; if it is 2, the 0 is stored. A null always passes because null
					// == 0 is false, which lets ResetBatteryStatus clear it.
					SetProperty(ref loadBoxBatteryChargePercent, value);
				}
			}
		}
		#endregion

		public AnalyzerStatusViewModel ( IPm3302Client client, IDialogService dialogService, ResourceLocator resourceLocator) {
			this.client = client;
			this.dialogService = dialogService;
			this.resourceLocator = resourceLocator;

			// Subscribed before the lambda below, so on each change the identity fields and the
			// outward event are updated before the timer and battery state are handled.
			client.ConnectionStatusChanged += Client_ConnectionStatusChanged;
			// Loads the identity straight away in case the client is already connected.
			RefreshData();

			connectionStatusPollHandler = ( _, connected ) => {
				OnPropertyChanged(nameof(IsConnected));
				// A connection schedules a poll after one second; a disconnection stops the timer
				// by setting an infinite due time.
				batteryPoller.Change(connected ? batteryPollIntervalStart : Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
				ResetBatteryStatus();
			};
			client.ConnectionStatusChanged += connectionStatusPollHandler;
			client.DataAquisitionRunningChanged += Client_DataAquisitionRunningChanged;

			connectAnalyzerCommand = new AsyncRelayCommand(ConnectAnalyzer, CanConnectAnalyzer);
			disconnectAnalyzerCommand = new RelayCommand(DisconnectAnalyzer, CanDisconnectAnalyzer);
			// Unlike the regular disconnect, this one only needs a connection and stays enabled
			// while data acquisition is running.
			emergencyDisonnectAnalyzerCommand = new RelayCommand(DisconnectAnalyzer, ( ) => IsConnected);

			viewHotscreenCommand = new RelayCommand(ViewHotscreen, CanViewHotscreen);

			syncAnalyzerDatabaseCommand = new AsyncRelayCommand(SyncAnalyzerDatabaseAsync, CanSyncAnalyzerDatabase);

			RegisterCommandPropertyDependency(nameof(IsConnected), connectAnalyzerCommand);
			RegisterCommandPropertyDependency(nameof(IsConnected), disconnectAnalyzerCommand);
			RegisterCommandPropertyDependency(nameof(IsConnected), emergencyDisonnectAnalyzerCommand);
			RegisterCommandPropertyDependency(nameof(IsConnected), viewHotscreenCommand);
			RegisterCommandPropertyDependency(nameof(IsConnected), syncAnalyzerDatabaseCommand);

			RegisterCommandPropertyDependency(nameof(IsRunningDataAquisition), connectAnalyzerCommand);
			RegisterCommandPropertyDependency(nameof(IsRunningDataAquisition), disconnectAnalyzerCommand);
			RegisterCommandPropertyDependency(nameof(IsRunningDataAquisition), viewHotscreenCommand);
			RegisterCommandPropertyDependency(nameof(IsRunningDataAquisition), syncAnalyzerDatabaseCommand);

			batteryPoller = new Timer(
				PollBatteryStatus,
				null, client.IsConnected ? batteryPollIntervalStart : Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
		}


		private bool CanConnectAnalyzer ( ) {
			return !IsConnected;
		}

		private void ResetBatteryStatus ( ) {
			IsCharging = false;
			BatteryFault = false;
			BatteryChargePercent = null;
			// The load box charging flag is reset to false rather than null, while both charge
			// percentages become null.
			LoadBoxIsCharging = false;
			LoadBoxBatteryChargePercent = null;
		}

		private void Client_DataAquisitionRunningChanged ( object sender, bool e ) {
			OnPropertyChanged(nameof(IsRunningDataAquisition));
		}

		private void Client_ConnectionStatusChanged ( object sender, bool e ) {
			RefreshData();
			ConnectionStatusChanged?.Invoke(this, e);
		}

		private void RefreshData ( ) {
			IsConnected = client.IsConnected;
			if ( IsConnected ) {
				SerialNumber = client.SerialNumber;
				SoftwareVersion = client.SoftwareVersion;
				LastCalibration = client.LastCalibration;
				return;
			}

			SerialNumber = string.Empty;
			SoftwareVersion = null;
			LastCalibration = null;
        }

		public async Task ConnectAnalyzer () {
            // The scan starts before the dialog opens, so it runs while the dialog is shown. It is
            // awaited only after the dialog closes, so any exception from the scan surfaces here.
            var vm = resourceLocator.ResolveViewModel<ConnectorViewModel>();
            // start a search for connected analyzers.
            var connections = vm.DetectAnalyzersAsync();

            // present a modal dialog.
            await dialogService.ShowDialog(vm);

            // wait for the analyzer scan to complete
            await connections;
		}

		public bool CanDisconnectAnalyzer ( ) {
			return client.IsConnected && !client.IsRunningDataAquisition;
		}

		public void DisconnectAnalyzer ( ) {
			// The status strings are cleared here because the connection handler resets only the
			// battery fields.
			AnalyzerStatusString = "";
			LoadBoxStatusString = "";
			client.Close();
		}

		public bool CanViewHotscreen ( ) {
			return client.IsConnected && !client.IsRunningDataAquisition;
		}

		public void ViewHotscreen ( ) {
			RequestShowAnalyzerHotScreen(this, EventArgs.Empty);
		}

		private void PollBatteryStatus ( object obj ) {
			try {
				var status = client.GetBatteryStatus();

				IsCharging = status.IsCharging;
				BatteryChargePercent = status.BatteryChargePercent;
				LoadBoxBatteryChargePercent = status.LoadBoxBatteryChargePercent;

				// Example: serial "A1" at 87.4% gives "A1 - 87%", because N0 rounds to no
				// decimals.
				AnalyzerStatusString = SerialNumber + " - " + BatteryChargePercent.Value.ToString("N0") + "%";
				// Gives an empty string when the load box charge is null, for example after a
				// reset.
				LoadBoxStatusString = LoadBoxBatteryChargePercent.HasValue ? 
					"335(V) - " + LoadBoxBatteryChargePercent.Value.ToString("N0") + "%" : 
					"";
			}
			catch ( ObjectDisposedException ) {
			}
			catch ( Exception e ) {
				// Any other failure is traced and clears all battery fields; an
				// ObjectDisposedException is ignored without a trace.
				Trace.TraceError(e.Message);
				ResetBatteryStatus();
			}

			try {
				// Re-arms the timer even after a failed read, as long as the client still reports
				// a connection. An ObjectDisposedException here means the timer was disposed, and
				// polling ends.
				batteryPoller.Change(client.IsConnected ? batteryPollInterval : Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
			}
			catch ( ObjectDisposedException ) {
			}
			catch ( Exception e ) {
				Trace.TraceError(e.Message);
			}
		}

		protected override void Dispose ( bool disposing ) {
			base.Dispose(disposing);
			if ( disposing ) {
				// Stops polling. A tick that is already running may still reach the re-arm step,
				// where the resulting ObjectDisposedException is ignored.
				client.ConnectionStatusChanged -= Client_ConnectionStatusChanged;
				client.ConnectionStatusChanged -= connectionStatusPollHandler;
				client.DataAquisitionRunningChanged -= Client_DataAquisitionRunningChanged;
				batteryPoller.Dispose();
			}
		}

		public bool CanSyncAnalyzerDatabase ( ) => client.IsConnected && !client.IsRunningDataAquisition;

        private async Task SyncAnalyzerDatabaseAsync()
        {
        }
	}
}
