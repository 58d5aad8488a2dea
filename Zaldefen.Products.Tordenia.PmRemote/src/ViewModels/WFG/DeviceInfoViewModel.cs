/*
 * Edits a load box's identity details and uploads firmware to it through an admin client. Reset
 * reads the device's details into the bindable properties. Save writes this object back as
 * IDeviceDetails, then calls Reset so the view shows what the device now holds. Both run under an
 * indeterminate progress display and lock on the client, so neither talks to it while the other
 * does. The firmware command picks a file, asks for confirmation, uploads on a worker thread and
 * then reports the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;

using Avalonia.Controls;

using CommunityToolkit.Mvvm.Input;

using Tordenia.Products.LoadBox;

using Zaldefen.Avalonia.Services;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Mvvm.Services.Dialog;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Model;
using ObveDex.Products.LoadBox.Pm335V;
using Zaldefen.Products.Tordenia.PmRemote.Services;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.WFG {
	public class DeviceInfoViewModel : SettingsViewModel, IDeviceDetails {

		readonly ILoadBoxAdminClient client;

		/// <summary>
		/// The application's dialog service (the main window's), as the other PmRemote screens use.
		/// </summary>
		readonly IDialogService dialogService = ResourceLocator.StaticResolve<IDialogService>();

		public event EventHandler Canceled;

		public ICommand SetMfgDateTodayCommand { get; }
		public ICommand UploadFirmwareCommand { get; }

		private string serialNumber;

		/// <summary>
		/// The accepted length is 1 to 31 characters.
		/// </summary>
		[MinLength(1)]
		[MaxLength(31)]
		public string SerialNumber {
			get => serialNumber;
			set => SetProperty(ref serialNumber, value);
		}

		[MinLength(1)]
		[MaxLength(15)]
		public ItemSelectViewModel<string> Model { get; } = new ItemSelectViewModel<string> {
			"335V",
			"<UNSET>"
		};

		/// <summary>
		/// Through the interface, the model is whichever string item is selected, such as "335V" or
		/// "&lt;UNSET&gt;".
		/// </summary>
		string IDeviceDetails.Model => Model.Selection;

		private DateTime manufactureDate;
		public DateTime ManufactureDate {
			get => manufactureDate;
			set => SetProperty(ref manufactureDate, value);
		}

		private Version softwareVersion;
		public Version SoftwareVersion {
			get => softwareVersion;
			// Callers can only read this; only Reset fills it from the device.
			private set => SetProperty(ref softwareVersion, value);
		}

		private DateTime softwareDate;
		public DateTime SoftwareDate {
			get => softwareDate;
			private set => SetProperty(ref softwareDate, value);
		}

		public DeviceInfoViewModel () {
			// Starts at the current time including the time of day, whereas SetMfgDateToday sets
			// midnight of today.
			manufactureDate = DateTime.Now;

			SetMfgDateTodayCommand = new RelayCommand(SetMfgDateToday);
			UploadFirmwareCommand = new AsyncRelayCommand(UploadDeviceFirmwareAsync);
		}

		/// <summary>
		/// Chains to the parameterless constructor, so the commands and the starting date are set
		/// up here too.
		/// </summary>
		public DeviceInfoViewModel (ILoadBoxAdminClient client): this() {
			this.client = client;
		}

		public void SetMfgDateToday () {
			ManufactureDate = DateTime.Today;
		}

		public override void Reset () {
			using ( dialogService.ShowIndeterminateProgress("Refreshing device information...") ) {
				IDeviceDetails info;
				lock ( client ) {
					info = client.GetDeviceInfo();
				}

				SerialNumber = info.SerialNumber;
				Model.Selection = info.Model;
				ManufactureDate = info.ManufactureDate;
				SoftwareVersion = info.SoftwareVersion;
				SoftwareDate = info.SoftwareDate;
			}
		}

		public override void Save () {
			using ( dialogService.ShowIndeterminateProgress("Updating device information...") ) {
				lock ( client ) {
					// Hands this object over as the details to write, so the device gets the
					// values as they are currently shown, including the selected model.
					client.SetDeviceInfo(this);
				}
				Reset();
			}
		}

		static readonly List<FileDialogFilter> fileTypes = new List<FileDialogFilter>() {
			new FileDialogFilter() { Name = "Binary File", Extensions = { "bin" } },
			new FileDialogFilter() { Name = "All Files", Extensions = { "*" } }
		};

		public async Task UploadDeviceFirmwareAsync () {
			var fileSelector = new OpenFileDialog {
				Filters = fileTypes
			};

			var imageFile = await fileSelector.GetSingleFileAsync();
			// A null result counts as no file chosen, and the method ends without raising
			// Canceled.
			if ( imageFile == null ) {
				return;
			}

			try {
				bool proceed = await dialogService.ShowMessage(
					"Are you sure you wish to continue?",
					"Title", "Yes", "No");

				if ( !proceed ) {
					return;
				}
			}
			catch ( Exception e ) {
				Trace.WriteLine(e.Message);
			}

			bool uploadOK;
			using ( dialogService.ShowIndeterminateProgress("Uploading new firmware...") ) {
				uploadOK = await Task.Run(( ) => client.UploadDeviceFirmware(imageFile));
			}

			if ( uploadOK ) {
				await dialogService.ShowMessage(
					"Update successful.\nDevice will restart in 10 seconds.", "Title");
			}
			else {
				await dialogService.ShowMessage(
					"Device update failed.\nPlease retry checking serial log.", "Title");
			}

			// Raised after every upload attempt, whether the upload reported success or failure.
			Canceled?.Invoke(this, new EventArgs());
		}

	}
}
