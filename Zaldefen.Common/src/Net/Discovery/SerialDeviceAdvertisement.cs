/*
 * A Windows-only advert recording the SerialPort it came from, settable only within this assembly.
 */
using System.IO.Ports;
using System.Runtime.Versioning;

namespace Zaldefen.Common.Net.Discovery;

[SupportedOSPlatform("windows")]
public class SerialDeviceAdvertisement : DeviceAdvertisement
{
  public SerialPort Port { get; internal set; }
}
