/*
 * Declares starting and stopping a device search, with the found devices and an event raised for
 * each new discovery.
 */
using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Net.Discovery;

public interface IDeviceSearchProvider<T> where T : DeviceAdvertisement
{
    IReadOnlyCollection<T> Devices { get; }

    void StartSearch();
    void StopSearch();

    event EventHandler<T> NewDeviceDiscovered;
}
