/*
 * Offers the devices found by network discovery on port 9001 for the user to pick one, and returns
 * the chosen advertisement on confirm. Search starts in the constructor, and each discovered
 * device is added to Devices. Confirm is allowed only when the base condition holds and a device
 * is selected; every selection change refreshes that check. Search stops when the user confirms
 * and again on dispose.
 */
using Zaldefen.Avalonia.Util;
using Zaldefen.Common.Net.Discovery;
using Zaldefen.Mvvm.ViewModel;
using ObveDex.Products.LoadBox.Pm335V;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels;

public class LoadBoxConnectorViewModel : SelectionViewModel<NetworkDeviceAdvertisement>
{
    public ItemSelectViewModel<NetworkDeviceAdvertisement> Devices { get; } = new();

    private readonly Pm335vNetLocator locator;

    public LoadBoxConnectorViewModel()
    {
        locator = new()
        {
            Port = 9001
        };
        locator.NewDeviceDiscovered += Locator_NewDeviceDiscovered;
        locator.StartSearch();

        Devices.SelectionChanged += Devices_SelectionChanged;
    }

    private void Devices_SelectionChanged(object? sender, NetworkDeviceAdvertisement e) =>
        RefreshConfirmCommand();

    private void Locator_NewDeviceDiscovered(object? sender, NetworkDeviceAdvertisement e)
    {
        this.SafeInvoke(() => Devices.Add(e));
    }

    protected override bool CanConfirm()
        => base.CanConfirm() && Devices.Selection is not null;

    protected override NetworkDeviceAdvertisement DoConfirm()
    {
        // Search stops before returning so no more devices are added after the choice is made.
        locator.StopSearch();

        return Devices.Selection!;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

        // Search is stopped only when disposing from code, not from a finalizer.
        if (disposing)
            locator.StopSearch();
    }
}
