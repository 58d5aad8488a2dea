/*
 * Listens for UDP datagrams on Port in a background task and turns each into a device advert. The
 * bytes after the magic number are parsed as a NetworkDeviceAdvertisement and passed to AddDevice
 * if FilterDevice accepts them. StopSearch only clears the flag the loop checks.
 */
using Zaldefen.Common.IO;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Zaldefen.Common.Net.Discovery;

public class NetworkDiscoveryService : DiscoveryServiceBase<NetworkDeviceAdvertisement>, IDeviceSearchProvider<NetworkDeviceAdvertisement>
{

  public int Port { get; set; }

  private bool search = true;
  public NetworkDiscoveryService(IReadOnlyList<byte> magicNumber) : base(magicNumber) { }

  public override void StartSearch()
  {
    search = true;
    Task.Run(Run);
  }

  public override void StopSearch()
  {
    search = false;
  }

  private void Run()
  {
    using UdpClient service = new UdpClient(Port);
    // A two-second receive timeout lets the loop notice StopSearch even when no datagrams arrive.
    service.Client.ReceiveTimeout = 2000;
    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
    while (search)
    {
      try
      {

        using BinaryReader reader = new BinaryReader(new MemoryStream(service.Receive(ref remote)), Encoding.UTF8);
        int matchOffset = 0;
        // Skips bytes until the whole magic number has been seen in a row: with a three-byte magic
        // and a packet X, M0, M1, M2, the X leaves the count at 0 and the advert starts at byte 4.
        // A datagram without it ends in EndOfStreamException, traced below.
        while (matchOffset < MagicNumber.Count)
        {
          if (reader.ReadByte() == MagicNumber[matchOffset])
            matchOffset++;
          else
            matchOffset = 0;
        }
        NetworkDeviceAdvertisement advert = reader.ReadBinaryReadable<NetworkDeviceAdvertisement>();
        if (FilterDevice(advert))
          AddDevice(advert);

      }
      catch (SocketException ex)
      {
        // Timeouts just restart the loop; any other socket error propagates out of Run and ends
        // the search.
        if (ex.SocketErrorCode != SocketError.TimedOut)
          throw;
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.ToString());
      }
    }
    Trace.WriteLine("Finishing search");
  }

  protected override void LogAddedDevice(NetworkDeviceAdvertisement device)
  {
    Trace.WriteLine($"Detected device {device.SerialNumber} at IP {device.IpAddress}");
  }
}
