/*
 * Lets the user pick a load box from the devices advertising themselves on the network. A locator
 * searches on port 9001 from construction onward, and each discovered device is added to Devices.
 * Confirming is allowed only once a device is selected; it returns that device and stops the
 * search, and disposal also stops it.
 */
using Avalonia.Data;

using CommunityToolkit.Mvvm.Input;

using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Pm335V;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.WFG {
	public class LoadBoxConnectorViewModel : SelectionViewModel<NetworkDeviceAdvertisement> {

		public ItemSelectViewModel<NetworkDeviceAdvertisement> Devices { get; } = new ItemSelectViewModel<NetworkDeviceAdvertisement>();

		readonly Pm335vNetLocator locator;

		public LoadBoxConnectorViewModel () {
			locator = new Pm335vNetLocator();
			locator.NewDeviceDiscovered += Locator_NewDeviceDiscovered;
			locator.Port = 9001;
			locator.StartSearch();

			Devices.SelectionChanged += Devices_SelectionChanged;
		}

		// update our confirm command
		void Devices_SelectionChanged ( object sender, NetworkDeviceAdvertisement e ) {
			RefreshConfirmCommand();
		}

		void Locator_NewDeviceDiscovered ( object sender, NetworkDeviceAdvertisement e ) {
			// Additions go through SafeInvoke rather than touching Devices directly from the
			// locator's event.
			this.SafeInvoke(( ) => {
				Devices.Add(e);
			});
		}

		protected override bool CanConfirm ( ) {
			return base.CanConfirm() && Devices.Selection != null;
		}

		protected override NetworkDeviceAdvertisement DoConfirm ( ) {
			locator.StopSearch();
			return Devices.Selection;
		}

		protected override void Dispose ( bool disposing ) {
			base.Dispose(disposing);
			if ( disposing ) {
				locator.StopSearch();
			}
		}
	}
}
