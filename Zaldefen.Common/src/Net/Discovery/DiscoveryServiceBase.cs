/*
 * Keeps the set of devices a search has found and raises NewDeviceDiscovered the first time each
 * one appears; derived classes implement StartSearch and StopSearch and feed results through
 * AddDevice.
 */
using System.Diagnostics;

namespace Zaldefen.Common.Net.Discovery;

public abstract class DiscoveryServiceBase<T> : IDeviceSearchProvider<T>
  where T : DeviceAdvertisement
{
  private readonly HashSet<T> devices = new HashSet<T>();
  /// <summary>
  /// Returns a copy taken under the lock, so callers can enumerate while a search thread keeps
  /// adding.
  /// </summary>
  public IReadOnlyCollection<T> Devices { get { lock (devices) { return new List<T>(devices); } } }
  public event EventHandler<T> NewDeviceDiscovered;

  public IReadOnlyList<byte> MagicNumber { get; }

  public DiscoveryServiceBase(IReadOnlyList<byte> magicNumber)
  {
    MagicNumber = magicNumber;
  }

  public abstract void StartSearch();
  public abstract void StopSearch();

  protected virtual bool FilterDevice(T device) => true;

  protected void AddDevice(T device)
  {
    bool added;
    lock (devices)
    {
      added = devices.Add(device);
    }
    // Duplicates, judged by the advert's Equals, are dropped silently; logging and the event run
    // outside the lock.
    if (added)
    {
      LogAddedDevice(device);
      NewDeviceDiscovered?.Invoke(this, device);
    }
  }

  [Conditional("TRACE")]
  protected virtual void LogAddedDevice(T device)
  {
    Trace.WriteLine("Detected new device " + device.SerialNumber, "DiscoveryServiceBase");
  }
}
